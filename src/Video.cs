/*
 * Plays a looping movie texture on this object's RawImage and its soundtrack through the attached
 * AudioSource, after hiding the object looked up by name in Awake.
 */
using UnityEngine;
using UnityEngine.UI;
[RequireComponent(typeof(AudioSource))]
public class Video : MonoBehaviour
{
    public MovieTexture movTexture;
    AudioSource audio;
    GameObject Videos;
    public  void Awake()
    {
        Videos = GameObject.Find("Video_RawImage");
    }
    void Start()
    {
        Videos.SetActive(false);
        GetComponent<RawImage>().texture = movTexture;
        audio = GetComponent<AudioSource>();
        // The AudioSource guaranteed by RequireComponent plays the movie's own sound clip.
        audio.clip = movTexture.audioClip;
        movTexture.loop = true;
        movTexture.Play();
        audio.Play();
        Debug.Log("影片播放了");
    }
    void Update()
    {
    }




}
