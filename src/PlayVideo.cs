/*
 * Plays a MovieTexture on this RawImage, with its audio played through the required AudioSource,
 * and shows the object named "Video_RawImage" only from Play until Stop. Start hides that object
 * and sets the texture to loop. Pause alternates between pausing and resuming both, tracked by
 * Switch.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(AudioSource))]
public class PlayVideo : MonoBehaviour
{
    public MovieTexture movTexture;
    AudioSource audio;

    GameObject Video_RawImage;
    /// <summary>
    /// True only after a Pause that paused. The next Pause resumes playback and clears it.
    /// </summary>
    bool Switch = false;
    public void Awake()
    {
        Video_RawImage = GameObject.Find("Video_RawImage");
    }
    // Use this for initialization
    void Start()
    {
        Video_RawImage.SetActive(false);
        GetComponent<RawImage>().texture = movTexture;
        audio = GetComponent<AudioSource>();
        audio.clip = movTexture.audioClip;
        movTexture.loop = true;
    }
    public void Play()
    {
        Video_RawImage.SetActive(true);
        movTexture.Play();
        audio.Play();
        Debug.Log("影片播放了");
    }
    public void Pause()
    {
        if (!Switch)
        {
            movTexture.Pause();
            audio.Pause();
            Switch = Switch ^ true;
        }
        else
        {
            movTexture.Play();
            audio.Play();
            Switch = Switch ^ true;
        }

    }
    /// <summary>
    /// Stop clears Switch, so the next Pause after a new Play pauses.
    /// </summary>
    public void Stop()
    {
        movTexture.Stop();
        audio.Stop();
        Switch = false;
        Video_RawImage.SetActive(false);
    }
}
