using UnityEngine;
using UnityEngine.UI;
//文本显示长度
public class SolveText : MonoBehaviour
{
    //文本显示的外部属性，然后输入的值必须为正整数
    public int namelenth;
    // Update is called once per frame
    void Update()
    {
        //调用当前组件的调用方法函数
        Setnamelength(namelenth);
    }
    // <summary>
    //调用函数
    // </summary>
    // <param name="i"></param>
    public void Setnamelength(int i)
    {
        //获取当前脚本组件的Text值
        string str = gameObject.GetComponent<Text>().text;
        //如果组件中Text组件的length大于 显示值 i，反正其他情况，则运行else语句
        if (gameObject.GetComponent<Text>().text.Length > i)
        {
            //组件中Text组件的的文本信息从0截取到i,并进行显示
            gameObject.GetComponent<Text>().text = str.Substring(0, i) + "…";
        }
        else
        {
            // When the text already fits, nothing is changed.
            return;
        }
    }
}
