using System.Threading;
using Data;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Info and Simulation are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Fills Info as Test.OnGUI does from a program file (the column titles first, END last) and
/// scans it one pass at a time, as Simulation.SimulationRun does.
/// </summary>
static class Ladder
{
    /// <summary>
    /// Waits, two seconds at most, until a running scan has ended its pass.
    /// </summary>
    public static void Settle()
    {
        for (int t = -1, i = 0; t != Simulation.times && i < 40; i++, Thread.Sleep(50))
        {
            t = Simulation.times;
        }
    }

    public static void Reset()
    {
        Simulation.isRun = false;
        Settle();
        Test.ArrayData.Clear();
        Info.stepnum.Clear();
        Info.instructions.Clear();
        Info.Elements.Clear();
        Info.Presets.Clear();
        Info.LDtype.Clear();
        Info.difference.Clear();
        Info.bottleSwitch = 1;
    }

    /// <summary>
    /// Lines such as "LD X1", "ANB" or "OUT T0 K5".
    /// </summary>
    public static void Load(params string[] lines)
    {
        Reset();
        Add("步号", "指令", "软元件", "-1");
        for (int i = 0; i < lines.Length; i++)
        {
            string[] words = lines[i].Split(' ');
            Add(i.ToString(), words[0], words.Length > 1 ? words[1] : "", words.Length > 2 ? words[2].Substring(1) : "-1");
        }
        Add(lines.Length.ToString(), "END", "", "-1");
        Simulation.oldChild = new bool[Info.Elements.Count];
        Simulation.times = 0;
        new Simulation.Analysis().ReGetFamilyEnd();
    }

    static void Add(string step, string instruction, string device, string preset)
    {
        Info.stepnum.Add(step);
        Info.instructions.Add(instruction);
        Info.Elements.Add((LadderElement)device);
        Info.Presets.Add(preset);
    }

    public static void Scan()
    {
        Simulation.Analysis analysis = new Simulation.Analysis();
        for (int i = 0; !Info.instructions[i].Equals("END"); i++)
        {
            analysis.Step(i);
            Simulation.times++;
        }
    }

    /// <summary>
    /// A device is on when its contacts are closed, as LD reads it.
    /// </summary>
    public static bool On(string name)
    {
        return Info.Elements.Find(e => e.name == name).ContactEnabled;
    }

    /// <summary>
    /// Turns an input on or off as the sensors do, on every element of that name.
    /// </summary>
    public static void Set(string name, bool on)
    {
        foreach (LadderElement e in Info.Elements)
        {
            if (e.name == name && e.ContactEnabled != on)
            {
                e.ContactEnabled ^= true;
                e.InverseContactEnabled ^= true;
            }
        }
    }

    /// <summary>
    /// The Model scene with a program shown in its table.
    /// </summary>
    public static void Model(params string[] lines)
    {
        Engine.Load("Model");
        Load(lines);
        GameObject.Find("EmptyObject").GetComponent<TableCreate>().DisPlay();
    }

    /// <summary>
    /// The colour of the device cell in the row of instruction i.
    /// </summary>
    public static Color Cell(int i)
    {
        return GameObject.Find("Canvas/Panel/Table").transform.GetChild(i - 1).Find("Cell2").GetComponent<Text>().color;
    }

    public static GameObject Object(string name)
    {
        return GameObject.scene.Find(o => o.name == name);
    }

    public static Collider Collider(string name)
    {
        return Object(name).GetComponent<Collider>();
    }
}
