/*
 * Shows or hides the object named "DJ" (hidden at Start), drags this UI element with the pointer,
 * loads the "Model" or "BottleStand" scene, or quits. PointDown must come before Drag, because it
 * seeds the static pointer and element positions that every Appear instance shares.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Appear : MonoBehaviour
{
    #region 说明书使用
    private GameObject DJ;
    public static Vector3 MouseDownPosition;
    public static Vector3 pos;
    public void Awake()
    {
        DJ = GameObject.Find("DJ");
    }
    // Use this for initialization
    void Start()
    {
        DJ.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void PointDown()
    {
        MouseDownPosition = Input.mousePosition;
        pos = transform.GetComponent<RectTransform>().position;
    }
    public void Drag()
    {
        // Adds only the movement since the last call. For example, a pointer x of 100, then 110,
        // then 125 shifts the element by 10, then by 15.
        Vector3 Dragvec3 = Input.mousePosition - MouseDownPosition;
        MouseDownPosition = Input.mousePosition;
        pos = pos + Dragvec3;
        transform.GetComponent<RectTransform>().position = pos;
    }
    public void OnShow()
    {
        DJ.SetActive(true);
    }
    public void OnOK()
    {
        DJ.SetActive(false);
    }
    #endregion

    #region 场景切换
    public void FillingSence()
    {
        SceneManager.LoadScene("Model");
    }
    public void BottleStandScene()
    {
        SceneManager.LoadScene("BottleStand");
    }
    #endregion



    public void Escape()
    {
        Application.Quit();
    }
}
