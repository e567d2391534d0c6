/*
 * Mirrors injector contacts into Info.Elements by flipping the ContactEnabled and
 * InverseContactEnabled flags of named inputs when a collider enters or leaves this trigger.
 * Injector1 to Injector6 each own one pair: X3A/X3B, X3D/X3E, X40/X41, X43/X44, X46/X47 and
 * X49/X4A. Any other object with the "Injector" tag covers the union of those pairs. Entry and
 * exit flip the same inputs, so the flags return to their earlier values after a matched pair.
 * Every flip scans the first Info.instructions.Count entries of Info.Elements, so Elements must be
 * at least that long.
 */
using UnityEngine;
namespace Data
{
    public class InjectorZoneA : MonoBehaviour
    {
        /// <summary>
        /// The injectors that flip only their own pair of inputs.
        /// </summary>
        static readonly string[] named = { "Injector1", "Injector2", "Injector3", "Injector4", "Injector5", "Injector6" };
        /*碰到输送带*/

        private void OnTriggerEnter(Collider other)
        {
            // XOR with true inverts ContactEnabled and InverseContactEnabled, so each flag reflects
            // contact only while entries and exits stay paired.
            bool change = true;
            // Read once for the tag branch. The per-injector loops below read
            // Info.instructions.Count again, which gives the same value because nothing in this
            // method resizes it.
            int num = Info.instructions.Count;
            // An object tagged "Injector" that is not one of the named injectors below flips all
            // twelve injector inputs at once; a named one flips only its own pair.
            if (other.tag == "Injector" && System.Array.IndexOf(named, other.name) < 0)//包括所有注塑机
            {
                // The else-if chain flips each matching element once per pass. If several elements
                // share one of these names, each of them is flipped.
                for (int i = 0; i < num; i++)//遍历主控制动作和通辑块
                {
                    // Unnamed entries are skipped, because calling Equals on a null name would
                    // throw a NullReferenceException.
                    if (Info.Elements[i].name != null)
                    {
                        if (Info.Elements[i].name.Equals("X3A"))
                        {
                            // For example, flags of false/true before contact become true/false on
                            // entry and false/true again on exit. Flags that start equal stay
                            // equal, since both flip together.
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            // InverseContactEnabled is flipped by itself and is not computed from
                            // ContactEnabled, so each flag keeps its own history.
                            Info.Elements[i].InverseContactEnabled = Info.Elements[i].InverseContactEnabled ^ change;
                        }
                        else if (Info.Elements[i].name.Equals("X3B"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].InverseContactEnabled = Info.Elements[i].InverseContactEnabled ^ change;
                        }
                        else if (Info.Elements[i].name.Equals("X3D"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].InverseContactEnabled = Info.Elements[i].InverseContactEnabled ^ change;
                        }
                        else if (Info.Elements[i].name.Equals("X3E"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].InverseContactEnabled = Info.Elements[i].InverseContactEnabled ^ change;
                        }
                        else if (Info.Elements[i].name.Equals("X40"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].InverseContactEnabled = Info.Elements[i].InverseContactEnabled ^ change;
                        }
                        else if (Info.Elements[i].name.Equals("X41"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].InverseContactEnabled = Info.Elements[i].InverseContactEnabled ^ change;
                        }
                        else if (Info.Elements[i].name.Equals("X43"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].InverseContactEnabled = Info.Elements[i].InverseContactEnabled ^ change;
                        }
                        else if (Info.Elements[i].name.Equals("X44"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].InverseContactEnabled = Info.Elements[i].InverseContactEnabled ^ change;
                        }
                        else if (Info.Elements[i].name.Equals("X46"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].InverseContactEnabled = Info.Elements[i].InverseContactEnabled ^ change;
                        }
                        else if (Info.Elements[i].name.Equals("X47"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].InverseContactEnabled = Info.Elements[i].InverseContactEnabled ^ change;
                        }
                        else if (Info.Elements[i].name.Equals("X49"))
                        {
                            // The order of elements in Info.Elements does not change the result;
                            // only the name decides which entries flip.
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].InverseContactEnabled = Info.Elements[i].InverseContactEnabled ^ change;
                        }
                        else if (Info.Elements[i].name.Equals("X4A"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].InverseContactEnabled = Info.Elements[i].InverseContactEnabled ^ change;
                        }
                    }
                }
            }
            // The named-list check above keeps these six out of the tag branch whatever their tag,
            // so Injector1 flips X3A and X3B once rather than twice. The == comparison is exact
            // and case-sensitive.
            if (other.name == "Injector1")//相同注塑机1
            {
                for (int i = 0; i < Info.instructions.Count; i++)//遍历主控制动作和通辑块
                {
                    if (Info.Elements[i].name != null)
                    {
                        // Uses separate ifs instead of else-if. A name can equal only one string,
                        // so the effect matches the tag branch.
                        if (Info.Elements[i].name.Equals("X3A"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].InverseContactEnabled = Info.Elements[i].InverseContactEnabled ^ change;
                        }
                        if (Info.Elements[i].name.Equals("X3B"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].InverseContactEnabled = Info.Elements[i].InverseContactEnabled ^ change;
                        }
                    }
                }
            }
            // Injector2 owns X3D and X3E; apart from the tag branch, no other block here touches
            // them.
            if (other.name == "Injector2")//注塑机2
            {
                for (int i = 0; i < Info.instructions.Count; i++)//遍历主控制动作和通辑块
                {
                    if (Info.Elements[i].name != null)
                    {
                        if (Info.Elements[i].name.Equals("X3D"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].InverseContactEnabled = Info.Elements[i].InverseContactEnabled ^ change;
                        }
                        if (Info.Elements[i].name.Equals("X3E"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].InverseContactEnabled = Info.Elements[i].InverseContactEnabled ^ change;
                        }
                    }
                }
            }
            // Injector3 owns X40 and X41.
            if (other.name == "Injector3")//注塑机3
            {
                for (int i = 0; i < Info.instructions.Count; i++)//遍历主控制动作和通辑块
                {
                    if (Info.Elements[i].name != null)
                    {
                        if (Info.Elements[i].name.Equals("X40"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].InverseContactEnabled = Info.Elements[i].InverseContactEnabled ^ change;
                        }
                        if (Info.Elements[i].name.Equals("X41"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].InverseContactEnabled = Info.Elements[i].InverseContactEnabled ^ change;
                        }
                    }
                }
            }
            // Injector4 owns X43 and X44. For example, if both have ContactEnabled false before
            // contact, entry sets both to true.
            if (other.name == "Injector4")
            {
                for (int i = 0; i < Info.instructions.Count; i++)//遍历主控制动作和通辑块
                {
                    if (Info.Elements[i].name != null)
                    {
                        if (Info.Elements[i].name.Equals("X43"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].InverseContactEnabled = Info.Elements[i].InverseContactEnabled ^ change;
                        }
                        if (Info.Elements[i].name.Equals("X44"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].InverseContactEnabled = Info.Elements[i].InverseContactEnabled ^ change;
                        }
                    }
                }
            }
            // Injector5 owns X46 and X47.
            if (other.name == "Injector5")
            {
                for (int i = 0; i < Info.instructions.Count; i++)//遍历主控制动作和通辑块
                {
                    if (Info.Elements[i].name != null)
                    {
                        if (Info.Elements[i].name.Equals("X46"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].InverseContactEnabled = Info.Elements[i].InverseContactEnabled ^ change;
                        }
                        if (Info.Elements[i].name.Equals("X47"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].InverseContactEnabled = Info.Elements[i].InverseContactEnabled ^ change;
                        }
                    }
                }
            }
            // Injector6 owns X49 and X4A, the last pair in the set that the tag branch flips.
            if (other.name == "Injector6")
            {
                for (int i = 0; i < Info.instructions.Count; i++)//遍历主控制动作和通辑块
                {
                    if (Info.Elements[i].name != null)
                    {
                        if (Info.Elements[i].name.Equals("X49"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].InverseContactEnabled = Info.Elements[i].InverseContactEnabled ^ change;
                        }
                        if (Info.Elements[i].name.Equals("X4A"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].InverseContactEnabled = Info.Elements[i].InverseContactEnabled ^ change;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Flips the same inputs as OnTriggerEnter, so each returns to its state before contact.
        /// </summary>
        private void OnTriggerExit(Collider other)
        {
            // Used by the per-injector blocks below. The tag branch gets its own flip value inside
            // OnTriggerEnter.
            bool change = true;
            // The tag and name are read again at exit time, so the exit undoes the entry only if
            // both are the same as they were at entry.
            if (other.tag == "Injector" && System.Array.IndexOf(named, other.name) < 0)//包括所有注塑机
            {
                // For such an object entering flips only the twelve inputs, so a second run undoes it.
                OnTriggerEnter(other);
            }
            // Each named block here matches its entry counterpart exactly, so two flips leave X3A
            // and X3B as they were before contact, for example false, then true, then false.
            if (other.name == "Injector1")//相同注塑机1
            {
                // The bound is read on every iteration. The loop only writes flags, so it does not
                // change.
                for (int i = 0; i < Info.instructions.Count; i++)//遍历主控制动作和通辑块
                {
                    if (Info.Elements[i].name != null)
                    {
                        if (Info.Elements[i].name.Equals("X3A"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].InverseContactEnabled = Info.Elements[i].InverseContactEnabled ^ change;
                        }
                        if (Info.Elements[i].name.Equals("X3B"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].InverseContactEnabled = Info.Elements[i].InverseContactEnabled ^ change;
                        }
                    }
                }
            }
            // Restores X3D and X3E, which Injector2's entry flipped.
            if (other.name == "Injector2")//注塑机2
            {
                for (int i = 0; i < Info.instructions.Count; i++)//遍历主控制动作和通辑块
                {
                    if (Info.Elements[i].name != null)
                    {
                        if (Info.Elements[i].name.Equals("X3D"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].InverseContactEnabled = Info.Elements[i].InverseContactEnabled ^ change;
                        }
                        if (Info.Elements[i].name.Equals("X3E"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].InverseContactEnabled = Info.Elements[i].InverseContactEnabled ^ change;
                        }
                    }
                }
            }
            // Restores X40 and X41, which Injector3's entry flipped.
            if (other.name == "Injector3")//注塑机3
            {
                for (int i = 0; i < Info.instructions.Count; i++)//遍历主控制动作和通辑块
                {
                    if (Info.Elements[i].name != null)
                    {
                        if (Info.Elements[i].name.Equals("X40"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].InverseContactEnabled = Info.Elements[i].InverseContactEnabled ^ change;
                        }
                        if (Info.Elements[i].name.Equals("X41"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].InverseContactEnabled = Info.Elements[i].InverseContactEnabled ^ change;
                        }
                    }
                }
            }
            // Restores X43 and X44, which Injector4's entry flipped.
            if (other.name == "Injector4")
            {
                for (int i = 0; i < Info.instructions.Count; i++)//遍历主控制动作和通辑块
                {
                    if (Info.Elements[i].name != null)
                    {
                        if (Info.Elements[i].name.Equals("X43"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].InverseContactEnabled = Info.Elements[i].InverseContactEnabled ^ change;
                        }
                        if (Info.Elements[i].name.Equals("X44"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].InverseContactEnabled = Info.Elements[i].InverseContactEnabled ^ change;
                        }
                    }
                }
            }
            // Restores X46 and X47, which Injector5's entry flipped.
            if (other.name == "Injector5")
            {
                for (int i = 0; i < Info.instructions.Count; i++)//遍历主控制动作和通辑块
                {
                    if (Info.Elements[i].name != null)
                    {
                        if (Info.Elements[i].name.Equals("X46"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].InverseContactEnabled = Info.Elements[i].InverseContactEnabled ^ change;
                        }
                        if (Info.Elements[i].name.Equals("X47"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].InverseContactEnabled = Info.Elements[i].InverseContactEnabled ^ change;
                        }
                    }
                }
            }
            // Restores X49 and X4A, which Injector6's entry flipped.
            if (other.name == "Injector6")
            {
                for (int i = 0; i < Info.instructions.Count; i++)//遍历主控制动作和通辑块
                {
                    if (Info.Elements[i].name != null)
                    {
                        if (Info.Elements[i].name.Equals("X49"))
                        {
                            Info.Elements[i].ContactEnabled = Info.Elements[i].ContactEnabled ^ change;
                            Info.Elements[i].InverseContactEnabled = Info.Elements[i].InverseContactEnabled ^ change;
                        }
                        if (Info.Elements[i].name.Equals("X4A"))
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
