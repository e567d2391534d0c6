using UnityEngine;
namespace Data
{
    /// <summary>
    /// Trigger zone on the conveyor that flips injector input flags in Info.Elements when an
    /// injector enters or leaves.
    /// </summary>
    public class InjectorZoneA : MonoBehaviour
    {
        /*碰到输送带*/

        private void OnTriggerEnter(Collider other)
        {
            // XOR with true inverts ContactEnabled and ContactEnabledAlt, so each flag reflects
            // contact only while entries and exits stay paired.
            bool change = true;
            // The element count is read once before the loop, so Elements must have at least this
            // many entries.
            int num = Info.instructions.Count;
            // Any object tagged "Injector" flips all twelve injector inputs at once, whatever its
            // name.
            if (other.tag == "Injector")//包括所有注塑机
            {
                for (int i = 0; i < num; i++)//遍历主控制动作和通辑块
                {
                    if (Info.Elements[i].name != null)
                    {
                        if (Info.Elements[i].name.Equals("X3A"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].ContactEnabledAlt = Info.Elements[i].ContactEnabledAlt ^ change;
                        }
                        else if (Info.Elements[i].name.Equals("X3B"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].ContactEnabledAlt = Info.Elements[i].ContactEnabledAlt ^ change;
                        }
                        else if (Info.Elements[i].name.Equals("X3D"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].ContactEnabledAlt = Info.Elements[i].ContactEnabledAlt ^ change;
                        }
                        else if (Info.Elements[i].name.Equals("X3E"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].ContactEnabledAlt = Info.Elements[i].ContactEnabledAlt ^ change;
                        }
                        else if (Info.Elements[i].name.Equals("X40"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].ContactEnabledAlt = Info.Elements[i].ContactEnabledAlt ^ change;
                        }
                        else if (Info.Elements[i].name.Equals("X41"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].ContactEnabledAlt = Info.Elements[i].ContactEnabledAlt ^ change;
                        }
                        else if (Info.Elements[i].name.Equals("X43"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].ContactEnabledAlt = Info.Elements[i].ContactEnabledAlt ^ change;
                        }
                        else if (Info.Elements[i].name.Equals("X44"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].ContactEnabledAlt = Info.Elements[i].ContactEnabledAlt ^ change;
                        }
                        else if (Info.Elements[i].name.Equals("X46"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].ContactEnabledAlt = Info.Elements[i].ContactEnabledAlt ^ change;
                        }
                        else if (Info.Elements[i].name.Equals("X47"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].ContactEnabledAlt = Info.Elements[i].ContactEnabledAlt ^ change;
                        }
                        else if (Info.Elements[i].name.Equals("X49"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].ContactEnabledAlt = Info.Elements[i].ContactEnabledAlt ^ change;
                        }
                        else if (Info.Elements[i].name.Equals("X4A"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].ContactEnabledAlt = Info.Elements[i].ContactEnabledAlt ^ change;
                        }
                    }
                }
            }
            // Each named injector flips its own pair of inputs: 1 → X3A/X3B, 2 → X3D/X3E, 3 →
            // X40/X41, 4 → X43/X44, 5 → X46/X47, 6 → X49/X4A.
            if (other.name == "Injector1")//相同注塑机1
            {
                for (int i = 0; i < Info.instructions.Count; i++)//遍历主控制动作和通辑块
                {
                    if (Info.Elements[i].name != null)
                    {
                        if (Info.Elements[i].name.Equals("X3A"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].ContactEnabledAlt = Info.Elements[i].ContactEnabledAlt ^ change;
                        }
                        if (Info.Elements[i].name.Equals("X3B"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].ContactEnabledAlt = Info.Elements[i].ContactEnabledAlt ^ change;
                        }
                    }
                }
            }
            if (other.name == "Injector2")//注塑机2
            {
                for (int i = 0; i < Info.instructions.Count; i++)//遍历主控制动作和通辑块
                {
                    if (Info.Elements[i].name != null)
                    {
                        if (Info.Elements[i].name.Equals("X3D"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].ContactEnabledAlt = Info.Elements[i].ContactEnabledAlt ^ change;
                        }
                        if (Info.Elements[i].name.Equals("X3E"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].ContactEnabledAlt = Info.Elements[i].ContactEnabledAlt ^ change;
                        }
                    }
                }
            }
            if (other.name == "Injector3")//注塑机3
            {
                for (int i = 0; i < Info.instructions.Count; i++)//遍历主控制动作和通辑块
                {
                    if (Info.Elements[i].name != null)
                    {
                        if (Info.Elements[i].name.Equals("X40"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].ContactEnabledAlt = Info.Elements[i].ContactEnabledAlt ^ change;
                        }
                        if (Info.Elements[i].name.Equals("X41"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].ContactEnabledAlt = Info.Elements[i].ContactEnabledAlt ^ change;
                        }
                    }
                }
            }
            if (other.name == "Injector4")
            {
                for (int i = 0; i < Info.instructions.Count; i++)//遍历主控制动作和通辑块
                {
                    if (Info.Elements[i].name != null)
                    {
                        if (Info.Elements[i].name.Equals("X43"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].ContactEnabledAlt = Info.Elements[i].ContactEnabledAlt ^ change;
                        }
                        if (Info.Elements[i].name.Equals("X44"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].ContactEnabledAlt = Info.Elements[i].ContactEnabledAlt ^ change;
                        }
                    }
                }
            }
            if (other.name == "Injector5")
            {
                for (int i = 0; i < Info.instructions.Count; i++)//遍历主控制动作和通辑块
                {
                    if (Info.Elements[i].name != null)
                    {
                        if (Info.Elements[i].name.Equals("X46"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].ContactEnabledAlt = Info.Elements[i].ContactEnabledAlt ^ change;
                        }
                        if (Info.Elements[i].name.Equals("X47"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].ContactEnabledAlt = Info.Elements[i].ContactEnabledAlt ^ change;
                        }
                    }
                }
            }
            if (other.name == "Injector6")
            {
                for (int i = 0; i < Info.instructions.Count; i++)//遍历主控制动作和通辑块
                {
                    if (Info.Elements[i].name != null)
                    {
                        if (Info.Elements[i].name.Equals("X49"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].ContactEnabledAlt = Info.Elements[i].ContactEnabledAlt ^ change;
                        }
                        if (Info.Elements[i].name.Equals("X4A"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].ContactEnabledAlt = Info.Elements[i].ContactEnabledAlt ^ change;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Exits have no tag branch, so the tag-based flips made on entry are never undone here.
        /// </summary>
        private void OnTriggerExit(Collider other)
        {
            bool change = true;
            if (other.name == "Injector1")//相同注塑机1
            {
                for (int i = 0; i < Info.instructions.Count; i++)//遍历主控制动作和通辑块
                {
                    if (Info.Elements[i].name != null)
                    {
                        if (Info.Elements[i].name.Equals("X3A"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].ContactEnabledAlt = Info.Elements[i].ContactEnabledAlt ^ change;
                        }
                        if (Info.Elements[i].name.Equals("X3B"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].ContactEnabledAlt = Info.Elements[i].ContactEnabledAlt ^ change;
                        }
                    }
                }
            }
            if (other.name == "Injector2")//注塑机2
            {
                for (int i = 0; i < Info.instructions.Count; i++)//遍历主控制动作和通辑块
                {
                    if (Info.Elements[i].name != null)
                    {
                        if (Info.Elements[i].name.Equals("X3D"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].ContactEnabledAlt = Info.Elements[i].ContactEnabledAlt ^ change;
                        }
                        if (Info.Elements[i].name.Equals("X3E"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].ContactEnabledAlt = Info.Elements[i].ContactEnabledAlt ^ change;
                        }
                    }
                }
            }
            if (other.name == "Injector3")//注塑机3
            {
                for (int i = 0; i < Info.instructions.Count; i++)//遍历主控制动作和通辑块
                {
                    if (Info.Elements[i].name != null)
                    {
                        if (Info.Elements[i].name.Equals("X40"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].ContactEnabledAlt = Info.Elements[i].ContactEnabledAlt ^ change;
                        }
                        if (Info.Elements[i].name.Equals("X41"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].ContactEnabledAlt = Info.Elements[i].ContactEnabledAlt ^ change;
                        }
                    }
                }
            }
            if (other.name == "Injector4")
            {
                for (int i = 0; i < Info.instructions.Count; i++)//遍历主控制动作和通辑块
                {
                    if (Info.Elements[i].name != null)
                    {
                        if (Info.Elements[i].name.Equals("X43"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].ContactEnabledAlt = Info.Elements[i].ContactEnabledAlt ^ change;
                        }
                        if (Info.Elements[i].name.Equals("X44"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].ContactEnabledAlt = Info.Elements[i].ContactEnabledAlt ^ change;
                        }
                    }
                }
            }
            if (other.name == "Injector5")
            {
                for (int i = 0; i < Info.instructions.Count; i++)//遍历主控制动作和通辑块
                {
                    if (Info.Elements[i].name != null)
                    {
                        if (Info.Elements[i].name.Equals("X46"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].ContactEnabledAlt = Info.Elements[i].ContactEnabledAlt ^ change;
                        }
                        if (Info.Elements[i].name.Equals("X47"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].ContactEnabledAlt = Info.Elements[i].ContactEnabledAlt ^ change;
                        }
                    }
                }
            }
            if (other.name == "Injector6")
            {
                for (int i = 0; i < Info.instructions.Count; i++)//遍历主控制动作和通辑块
                {
                    if (Info.Elements[i].name != null)
                    {
                        if (Info.Elements[i].name.Equals("X49"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].ContactEnabledAlt = Info.Elements[i].ContactEnabledAlt ^ change;
                        }
                        if (Info.Elements[i].name.Equals("X4A"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].ContactEnabledAlt = Info.Elements[i].ContactEnabledAlt ^ change;
                        }
                    }
                }
            }
        }
    }
}
