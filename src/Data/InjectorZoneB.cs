/*
 * Flips one input per injector when Injector1 to Injector6 enter or leave this trigger: X3C, X3F,
 * X42, X45, X48 and X4B, in that order. Entry and exit flip the same ContactEnabled and
 * InverseContactEnabled pair by XOR with true, so a matched entry and exit restore both flags.
 * Only these six exact names are handled; tags are not checked. Each flip scans the first
 * Info.instructions.Count entries of Info.Elements.
 */
using UnityEngine;
namespace Data
{
    public class InjectorZoneB : MonoBehaviour
    {
        /*碰到出料口触发器*/
        void OnTriggerEnter(Collider other)
        {
            // XOR with true inverts a flag. For example, ContactEnabled false becomes true on
            // entry and false again on exit.
            bool change = true;
            // Exact, case-sensitive name match. Any other collider leaves every flag unchanged.
            if (other.name == "Injector1")
            {
                for (int i = 0; i < Info.instructions.Count; i++)//遍历主控制动作和通辑块
                {
                    // Unnamed entries are skipped, because Equals on a null name would throw.
                    if (Info.Elements[i].name != null)
                    {
                        if (Info.Elements[i].name.Equals("X3C"))
                        {
                            // If several elements are named X3C, each of them is flipped.
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].InverseContactEnabled = Info.Elements[i].InverseContactEnabled ^ change;
                        }
                    }
                }
            }
            // Injector2 owns X3F alone.
            if (other.name == "Injector2")
            {
                for (int i = 0; i < Info.instructions.Count; i++)//遍历主控制动作和通辑块
                {
                    if (Info.Elements[i].name != null)
                    {
                        if (Info.Elements[i].name.Equals("X3F"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].InverseContactEnabled = Info.Elements[i].InverseContactEnabled ^ change;
                        }
                    }
                }
            }
            // Injector3 owns X42 alone.
            if (other.name == "Injector3")
            {
                for (int i = 0; i < Info.instructions.Count; i++)//遍历主控制动作和通辑块
                {
                    if (Info.Elements[i].name != null)
                    {
                        if (Info.Elements[i].name.Equals("X42"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].InverseContactEnabled = Info.Elements[i].InverseContactEnabled ^ change;
                        }
                    }
                }
            }
            // Injector4 owns X45 alone.
            if (other.name == "Injector4")
            {
                for (int i = 0; i < Info.instructions.Count; i++)//遍历主控制动作和通辑块
                {
                    if (Info.Elements[i].name != null)
                    {
                        if (Info.Elements[i].name.Equals("X45"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].InverseContactEnabled = Info.Elements[i].InverseContactEnabled ^ change;
                        }
                    }
                }
            }
            // Injector5 owns X48 alone.
            if (other.name == "Injector5")
            {
                for (int i = 0; i < Info.instructions.Count; i++)//遍历主控制动作和通辑块
                {
                    if (Info.Elements[i].name != null)
                    {
                        if (Info.Elements[i].name.Equals("X48"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].InverseContactEnabled = Info.Elements[i].InverseContactEnabled ^ change;
                        }
                    }
                }
            }
            // Injector6 owns X4B alone, which completes the six single inputs of this zone.
            if (other.name == "Injector6")
            {
                for (int i = 0; i < Info.instructions.Count; i++)//遍历主控制动作和通辑块
                {
                    if (Info.Elements[i].name != null)
                    {
                        if (Info.Elements[i].name.Equals("X4B"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].InverseContactEnabled = Info.Elements[i].InverseContactEnabled ^ change;
                        }
                    }
                }
            }

        }
        /// <summary>
        /// Repeats OnTriggerEnter's flips exactly, so each input returns to its state before
        /// contact as long as the collider's name has not changed.
        /// </summary>
        void OnTriggerExit(Collider other)
        {
            bool change = true;
            // Restores X3C after Injector1 leaves.
            if (other.name == "Injector1")
            {
                for (int i = 0; i < Info.instructions.Count; i++)//遍历主控制动作和通辑块
                {
                    if (Info.Elements[i].name != null)
                    {
                        if (Info.Elements[i].name.Equals("X3C"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].InverseContactEnabled = Info.Elements[i].InverseContactEnabled ^ change;
                        }
                    }
                }
            }
            // Restores X3F after Injector2 leaves.
            if (other.name == "Injector2")
            {
                for (int i = 0; i < Info.instructions.Count; i++)//遍历主控制动作和通辑块
                {
                    if (Info.Elements[i].name != null)
                    {
                        if (Info.Elements[i].name.Equals("X3F"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].InverseContactEnabled = Info.Elements[i].InverseContactEnabled ^ change;
                        }
                    }
                }
            }
            // Restores X42 after Injector3 leaves.
            if (other.name == "Injector3")
            {
                for (int i = 0; i < Info.instructions.Count; i++)//遍历主控制动作和通辑块
                {
                    if (Info.Elements[i].name != null)
                    {
                        if (Info.Elements[i].name.Equals("X42"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].InverseContactEnabled = Info.Elements[i].InverseContactEnabled ^ change;
                        }
                    }
                }
            }
            // Restores X45 after Injector4 leaves.
            if (other.name == "Injector4")
            {
                for (int i = 0; i < Info.instructions.Count; i++)//遍历主控制动作和通辑块
                {
                    if (Info.Elements[i].name != null)
                    {
                        if (Info.Elements[i].name.Equals("X45"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].InverseContactEnabled = Info.Elements[i].InverseContactEnabled ^ change;
                        }
                    }
                }
            }
            // Restores X48 after Injector5 leaves.
            if (other.name == "Injector5")
            {
                for (int i = 0; i < Info.instructions.Count; i++)//遍历主控制动作和通辑块
                {
                    if (Info.Elements[i].name != null)
                    {
                        if (Info.Elements[i].name.Equals("X48"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].InverseContactEnabled = Info.Elements[i].InverseContactEnabled ^ change;
                        }
                    }
                }
            }
            // Restores X4B after Injector6 leaves.
            if (other.name == "Injector6")
            {
                for (int i = 0; i < Info.instructions.Count; i++)//遍历主控制动作和通辑块
                {
                    if (Info.Elements[i].name != null)
                    {
                        if (Info.Elements[i].name.Equals("X4B"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].InverseContactEnabled = Info.Elements[i].InverseContactEnabled ^ change;
                        }
                    }
                }
            }
        }
    }
}
