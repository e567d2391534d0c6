using UnityEngine;
using UnityEngine.UI;
namespace Data
{
    /// <summary>
    /// Builds one UI row per instruction and recolours the element cell when that element becomes
    /// active.
    /// </summary>
    public class TableCreate : MonoBehaviour
    {
        /// <summary>
        /// Sized by DisPlay to the program shown, one slot per instruction. Index 0 is never filled.
        /// </summary>
        static GameObject[] rows = new GameObject[10];

        public GameObject Row_Prefab;
        /// <summary>
        /// This is evaluated when the component is created, so it reflects the count at that
        /// moment.
        /// </summary>
        private int m = Info.instructions.Count;

        // Use this for initialization
        public void Awake()
        {

        }

        public void DisPlay()
        {
            // Starts at 1, which skips entry 0. Rows are parented under "Canvas/Panel/Table" with
            // unit scale so that the layout sizes them. The rows of a program shown before go.
            foreach (GameObject row in rows)
            {
                if (row != null)
                {
                    Destroy(row);
                }
            }
            rows = new GameObject[Info.instructions.Count];
            for (int i = 1; i < Info.instructions.Count; i++)
            {
                GameObject Canvas = GameObject.Find("Canvas/Panel/Table");
                rows[i] = GameObject.Instantiate(Row_Prefab, Canvas.transform.position, Canvas.transform.rotation);
                rows[i].transform.SetParent(Canvas.transform);
                rows[i].transform.localScale = Vector3.one;
                rows[i].transform.Find("Cell0").GetComponent<Text>().text = Info.stepnum[i];
                rows[i].transform.Find("Cell1").GetComponent<Text>().text = Info.instructions[i];
                rows[i].transform.Find("Cell2").GetComponent<Text>().text = Info.Elements[i].name;
            }
        }
        /// <summary>
        /// Requires DisPlay to have run first. The row at i must exist, or the lookup throws.
        /// </summary>
        public static void ChangeColor(int i)
        {
            string s = rows[i].transform.GetChild(2).GetComponent<Text>().text;
            Debug.Log("数列" + s);
            rows[i].transform.GetChild(2).GetComponent<Text>().color = Color.green;
            Debug.Log("执行了变色");
        }
    }
}
