/*
 * Sets the CanvasScaler once at Start. Screens with a ratio below the 960×640 design ratio of 1.5
 * match width, and all others match height.
 */
using UnityEngine;
using UnityEngine.UI;
//版本自适应
public class SenceAdjust : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        float DesWidth = 960;//开发的分辨率
        float DesHeight = 640;
        float canWidth = 0;
        float canHeight = 0;
        float matchValue = 0;
        canWidth = Screen.width;
        canHeight = Screen.height;
        float DesScale = DesWidth / DesHeight;
        float ScreenScale = canWidth / canHeight;
        // For example, 1280×1024 gives 1.25, so matchValue becomes 1.2 and width is matched.
        // 1920×1080 gives about 1.78, so matchValue stays 0 and height is matched.
        if (ScreenScale < DesScale)//横平分辨率适配,防止缺边
        {
            matchValue = DesScale / ScreenScale;
        }
        CanvasScaler scaler = transform.GetComponent<CanvasScaler>();
        if (matchValue == 0)
        {
            scaler.matchWidthOrHeight = 1f;
        }
        else
        {
            scaler.matchWidthOrHeight = 0f;

        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
