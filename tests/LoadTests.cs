/*
 * Tests the program-loading path from file to running scan. Each test writes a listing into a
 * fresh temporary asset folder and points COMDLG32_FILE at it, or at nothing. It then clicks the
 * load button through OnGUI and checks the table rows, presets, the copy under Resources and the
 * outputs the scan drives. Tests that get the scan running clear Simulation.isRun before they end.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Data;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Ladder;

public class LoadTests
{
    // The dialog's stand-in reads the process's real environment, which
    // Environment.SetEnvironmentVariable does not reach on Linux.
    [DllImport("libc")]
    static extern int setenv(string name, string value, int overwrite);
    [DllImport("libc")]
    static extern int unsetenv(string name);

    /// <summary>
    /// Three header lines come before twelve data rows, one tab-separated quoted row per step. The
    /// row with an empty step number carries K5, the operand of OUT T0 on the row above, which is
    /// why Info.Presets[2] reads "5".
    /// </summary>
    const string Program = "\"test\"\n\"PLC信息:\"\t\"FX3U\"\n\"步号\"\t\"行间语句\"\t\"指令\"\t\"软元件\"\n"
        + "\"0\"\t\"\"\t\"LDI\"\t\"X1\"\n\"1\"\t\"\"\t\"OUT\"\t\"T0\"\n\"\"\t\"\"\t\"\"\t\"K5\"\n"
        + "\"4\"\t\"\"\t\"LD\"\t\"X2\"\n\"5\"\t\"\"\t\"OR\"\t\"X3\"\n\"6\"\t\"\"\t\"ANI\"\t\"X4\"\n"
        + "\"7\"\t\"\"\t\"OUT\"\t\"Y1\"\n\"8\"\t\"\"\t\"LD\"\t\"X5\"\n\"9\"\t\"\"\t\"SET\"\t\"M2\"\n"
        + "\"10\"\t\"\"\t\"LDI\"\t\"X6\"\n\"11\"\t\"\"\t\"OUT\"\t\"M1\"\n\"12\"\t\"\"\t\"END\"\t\"\"\n";

    /// <summary>
    /// Each call makes a new uniquely named folder under the temp path, with a Resources subfolder
    /// already in place. This way no test sees program files or copies left by another.
    /// </summary>
    static string Assets()
    {
        string folder = Path.Combine(Path.GetTempPath(), "assets-" + Guid.NewGuid());
        Directory.CreateDirectory(Path.Combine(folder, "Resources"));
        return folder;
    }

    /// <summary>
    /// Application.dataPath is redirected before the file is written, so the listing and the
    /// loader's Resources/a.txt copy share one folder. Overwrite 1 replaces any path an earlier
    /// test left in the variable.
    /// </summary>
    static void Choose(string program)
    {
        Application.dataPath = Assets();
        string file = Path.Combine(Application.dataPath, "program.txt");
        File.WriteAllText(file, program);
        setenv("COMDLG32_FILE", file, 1);
    }

    /// <summary>
    /// GUI.clicked names the button label that reports a click during this single OnGUI pass on
    /// EmptyObject.
    /// </summary>
    static void Click()
    {
        GUI.clicked = "读取文件";
        GameObject.Find("EmptyObject").SendMessage("OnGUI");
    }

    [Fact]
    public void ClickLoadsTheChosenProgramIntoTableAndScan()
    {
        Engine.Load("Model");
        Reset();
        Choose(Program);
        Click();
        // Rebuilds the expected rows from the listing itself. It skips the three header lines,
        // drops the empty piece after the final newline, strips the quotes and splits on tabs,
        // giving four columns per row.
        string[][] lines = Program.Split('\n').Skip(3).Where(l => l.Length > 0).Select(l => l.Replace("\"", "").Split('\t')).ToArray();
        Assert.Equal(lines.Length, GameObject.scene.Count(o => o.name == "Row(Clone)"));
        Transform table = GameObject.Find("Canvas/Panel/Table").transform;
        for (int i = 0; i < lines.Length; i++)
        {
            // Cell0 to Cell2 must show listing columns 0, 2 and 3, so column 1 is not displayed. A
            // null text counts as empty, which matches the blank step number of the K5 row.
            Assert.Equal(new[] { lines[i][0], lines[i][2], lines[i][3] }, new[] { 0, 1, 2 }.Select(c => table.GetChild(i).Find("Cell" + c).GetComponent<Text>().text ?? ""));
        }
        Assert.Equal("5", Info.Presets[2]);
        Assert.Equal(Program, File.ReadAllText(Path.Combine(Application.dataPath, "Resources/a.txt")));
        // The scan runs apart from the test, so this polls up to 100 times at 20 ms, about two
        // seconds, for M1. LDI X6 turns M1 on while X6 is off.
        for (int i = 0; i < 100 && !On("M1"); i++)
        {
            Thread.Sleep(20);
        }
        Assert.True(On("M1"));
        GameObject.Find("Bottle").SendMessage("FixedUpdate");
        Assert.Equal(Color.green, Cell(11));
        // A second load, while the first program runs, replaces it in the table and the scan.
        Choose("\"test\"\n\"PLC信息:\"\t\"FX3U\"\n\"步号\"\t\"行间语句\"\t\"指令\"\t\"软元件\"\n"
            + "\"0\"\t\"\"\t\"LDI\"\t\"X7\"\n\"1\"\t\"\"\t\"OUT\"\t\"Y7\"\n\"2\"\t\"\"\t\"END\"\t\"\"\n");
        Click();
        // The header's column title is kept as the first entry, so three steps give four entries.
        Assert.Equal(new[] { "指令", "LDI", "OUT", "END" }, Info.instructions);
        Assert.Equal(3, GameObject.scene.Count(o => o.name == "Row(Clone)"));
        for (int i = 0; i < 100 && !On("Y7"); i++)
        {
            Thread.Sleep(20);
        }
        Assert.True(On("Y7"));
        Simulation.isRun = false;
    }

    [Fact]
    public void ClickSizesTheBlockMemoryForOrbAfterAStopBeforeAnyLoad()
    {
        Engine.Load("Model");
        Reset();
        // What ControlPanel.Stop leaves when it touches Simulation before any program is loaded.
        Simulation.oldChild = new bool[0];
        Simulation.oldMother = new bool[0];
        // X3A AND X3B and X3D AND X3E form two blocks joined by ORB. With only the first pair set,
        // Y52 turns on only if the block memory is sized for this program despite the empty arrays
        // above.
        Choose("\"test\"\n\"PLC信息:\"\t\"FX3U\"\n\"步号\"\t\"行间语句\"\t\"指令\"\t\"软元件\"\n"
            + "\"0\"\t\"\"\t\"LD\"\t\"X3A\"\n\"1\"\t\"\"\t\"AND\"\t\"X3B\"\n\"2\"\t\"\"\t\"LD\"\t\"X3D\"\n"
            + "\"3\"\t\"\"\t\"AND\"\t\"X3E\"\n\"4\"\t\"\"\t\"ORB\"\t\"\"\n\"5\"\t\"\"\t\"OUT\"\t\"Y52\"\n\"6\"\t\"\"\t\"END\"\t\"\"\n");
        Click();
        Set("X3A", true);
        Set("X3B", true);
        for (int i = 0; i < 100 && !On("Y52"); i++)
        {
            Thread.Sleep(20);
        }
        Assert.True(On("Y52"));
        Simulation.isRun = false;
    }

    [Fact]
    public void CancelLoadsNothing()
    {
        Engine.Load("Model");
        Reset();
        Application.dataPath = Assets();
        // Two cancelled loads run in turn, one with no variable at all and one naming a file that
        // does not exist. Neither may fill the instructions, add rows or start the scan.
        unsetenv("COMDLG32_FILE");
        Click();
        setenv("COMDLG32_FILE", Path.Combine(Application.dataPath, "missing.txt"), 1);
        Click();
        Assert.Empty(Info.instructions);
        Assert.DoesNotContain(GameObject.scene, o => o.name == "Row(Clone)");
        Assert.False(Simulation.isRun);
    }
}
