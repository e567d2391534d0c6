// Plays the Unity engine's part for the game's scripts, on the stand-in in stubs/UnityEngine: it
// builds the objects of each scene that the scripts find by name or that a scene would wire (no
// art), sends the engine's messages, and turns each line of standard input into what a player or
// the physics does. It is not Unity: nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Data;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Engine
{
    /// <summary>
    /// Name of the scene last loaded; only Show reads it, for its first line.
    /// </summary>
    static string loaded;
    /// <summary>
    /// Each object's position as Load built it, keyed by its Transform; Show prints a position only
    /// when it differs from this. Objects made later, such as copies from Instantiate, have no
    /// entry, so their position is never printed.
    /// </summary>
    static readonly Dictionary<Transform, Vector3> placed = new Dictionary<Transform, Vector3>();

    public static void Main()
    {
        // The folder that holds Resources/, as Unity's Assets folder: src/ of this checkout.
        Application.dataPath = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../src"));
        // The Login scene gets Awake and Start before the first line of input is read.
        Load("Login");
        string line;
        // The quit flag is checked before each line is read, so after a script calls
        // Application.Quit the command in progress finishes and no further line is read.
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            // Empty entries are dropped, so repeated spaces do not matter; a blank line gives no
            // words, FirstOrDefault gives null, and the line is skipped.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            switch (words.FirstOrDefault())
            {
                case null:
                    break;
                case "call":
                    // "call Test.OnGUI" splits into type name and method name; the type is looked
                    // up by name in the assembly that holds Test.
                    string[] call = words[1].Split('.');
                    Type type = typeof(Test).Assembly.GetTypes().First(t => t.Name == call[0]);
                    // The first scene object carrying that component gets the message, active or
                    // not, and every script on that object with such a method runs it; then one
                    // frame runs.
                    GameObject.scene.First(o => o.GetComponent(type) != null).SendMessage(call[1]);
                    Frame();
                    break;
                case "click":
                    // Everything after the first space is the label, so "click Start run" gives
                    // "Start run"; GUI.Button reports it during this frame's OnGUI, and Frame
                    // clears it afterwards.
                    GUI.clicked = line.Substring(line.IndexOf(' ') + 1).Trim();
                    Frame();
                    break;
                case "key":
                    // The key is down only for the frame that follows, because Frame empties the
                    // set after OnGUI.
                    Input.keys.Add(Enum.Parse<KeyCode>(words[1]));
                    Frame();
                    break;
                case "mouse":
                    // Only sets the position, with no frame, so scripts see it on the next command
                    // that runs one.
                    Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
                    break;
                case "enter":
                case "exit":
                    string message = words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit";
                    // "enter A B" sends OnTriggerEnter to object A with B's Collider; Find reaches
                    // only active objects, by name or by path.
                    GameObject.Find(words[1]).SendMessage(message, GameObject.Find(words[2]).GetComponent<Collider>());
                    Frame();
                    break;
                case "frames":
                    // Runs n frames and stops early if a script quits; a scene asked for is loaded
                    // at the end of whichever frame asked for it.
                    for (int i = int.Parse(words[1]); i > 0 && !Application.quitRequested; i--)
                    {
                        Frame();
                    }
                    break;
                case "screen":
                    // Like mouse, this runs no frame.
                    Screen.width = int.Parse(words[1]);
                    Screen.height = int.Parse(words[2]);
                    break;
                case "show":
                    Show();
                    break;
                default:
                    Console.WriteLine("unknown command: " + line);
                    break;
            }
        }
    }

    /// <summary>
    /// Builds the scene, then sends Awake to every active object, then Start.
    /// </summary>
    public static void Load(string sceneName)
    {
        // Cleared before Build, so a LoadScene made in Awake or Start is kept and loaded at the
        // end of the next frame.
        SceneManager.loading = null;
        loaded = sceneName;
        // The old scene's objects are dropped from the list, not sent any message.
        GameObject.scene.Clear();
        Build(sceneName);
        // Recorded after building and before Awake, so anything a script moves in Awake or Start
        // counts as moved.
        placed.Clear();
        foreach (GameObject o in GameObject.scene)
        {
            placed[o.transform] = o.transform.position;
        }
        // Every active object gets Awake before any object gets Start; an object that an Awake
        // deactivates gets no Start.
        Send("Awake");
        Send("Start");
    }

    /// <summary>
    /// One frame of 20 ms: FixedUpdate, Update, then OnGUI; a scene that LoadScene asked for is
    /// loaded at its end.
    /// </summary>
    public static void Frame()
    {
        Send("FixedUpdate");
        Send("Update");
        Send("OnGUI");
        // Cleared only after OnGUI, so Update and OnGUI in the same frame both see the key and the
        // click.
        Input.keys.Clear();
        GUI.clicked = null;
        // 20 ms matches the fixed 0.02 s step that SmoothDamp assumes.
        Thread.Sleep(20);
        // The load waits until all three messages of this frame have gone to the old scene.
        if (SceneManager.loading != null)
        {
            Load(SceneManager.loading);
        }
    }

    static void Send(string message)
    {
        // The copy lets scripts create or destroy objects during the pass. New objects wait for
        // the next message, and an object destroyed earlier in the pass still gets this one,
        // because it keeps its activeSelf.
        foreach (GameObject o in GameObject.scene.ToArray())
        {
            // Skips an object that is inactive or has any inactive ancestor.
            if (o.activeInHierarchy)
            {
                o.SendMessage(message);
            }
        }
    }

    static void Build(string sceneName)
    {
        switch (sceneName)
        {
            case "Login":
                new GameObject("Loginscript", typeof(Loginscript));
                break;
            case "Boot2":
                GameObject canvas = new GameObject("Canvas", typeof(RectTransform), typeof(CanvasScaler), typeof(SenceAdjust));
                Child(canvas, "DJ", typeof(Appear));
                // Each script gets its own fresh MovieTexture in place of a movie asset; nothing
                // is loaded from disk.
                Child(canvas, "Video_RawImage", typeof(RawImage), typeof(AudioSource), typeof(PlayVideo)).GetComponent<PlayVideo>().movTexture = new MovieTexture();
                Child(canvas, "Background", typeof(RawImage), typeof(Video)).GetComponent<Video>().movTexture = new MovieTexture();
                GameObject title = Child(canvas, "Title", typeof(Text), typeof(SolveText));
                title.GetComponent<Text>().text = "PLC bottle line: filling, capping and labelling";
                title.GetComponent<SolveText>().namelenth = 14;
                break;
            case "Model":
                // Row and its three Text cells are built first and only as a template.
                GameObject row = new GameObject("Row", typeof(RectTransform));
                for (int i = 0; i < 3; i++)
                {
                    Child(row, "Cell" + i, typeof(Text));
                }
                // The row is a prefab: an asset, not an object of the scene.
                GameObject.scene.Clear();
                new GameObject("EmptyObject", typeof(Test)).AddComponent<TableCreate>().Row_Prefab = row;
                // Gives the path Canvas/Panel/Table that Find looks up.
                GameObject panel = Child(new GameObject("Canvas", typeof(RectTransform)), "Panel");
                Child(panel, "Table");
                new GameObject("model", typeof(Animator), typeof(Belt));
                GameObject bottle = Put("Bottle", 0, 0, 0, typeof(Collider), typeof(AnimatorSpeed));
                AnimatorSpeed speed = bottle.GetComponent<AnimatorSpeed>();
                speed.Bottle = bottle;
                speed.Handle = Put("Handle", 1, 0, 2).transform;
                speed.PlaceTarget = Put("PlaceTarget", 0.2f, 0, 2).transform;
                speed.X4DTrigger = Put("X4DTrigger", -1, 0, 2).transform;
                speed.SpareTarget = Put("SpareTarget", -1, 0, 3).transform;
                speed.BigDisk = Put("BigDisk", -3, 0, 4);
                speed.SmallDisk1 = Put("SmallDisk1", -4, 0, 5);
                speed.SmallDisk2 = Put("SmallDisk2", -2, 0, 5);
                speed.Lamp1 = Child(panel, "Lamp1", typeof(Image)).GetComponent<Image>();
                speed.Lamp2 = Child(panel, "Lamp2", typeof(Image)).GetComponent<Image>();
                speed.ScoreText = Child(panel, "ScoreText", typeof(Text)).GetComponent<Text>();
                // Five named triggers, then two per i: i = 4 adds "Pillar4_3" and "SD2_1_3". That
                // makes 17 in all.
                List<string> triggers = new List<string> { "Tri_Bottle", "Tri_X2F", "Box071", "Tri_X4D", "Tri7" };
                for (int i = 1; i <= 6; i++)
                {
                    triggers.Add("Pillar" + i + "_3");
                    triggers.Add(i <= 3 ? "SD1_" + i + "_3" : "SD2_" + (i - 3) + "_3");
                    // The injectors have a Collider but no position, so they all sit at the
                    // origin.
                    new GameObject("Injector" + i, typeof(Collider));
                }
                for (int i = 0; i < triggers.Count; i++)
                {
                    // Each trigger gets its own point: index 0 (Tri_Bottle) at (0, 0, 1), index 16
                    // at (-8, 0, 5).
                    Put(triggers[i], -0.5f * i, 0, 1 + 0.25f * i, typeof(Collider));
                }
                new GameObject("InjectorZoneA", typeof(Collider), typeof(InjectorZoneA));
                new GameObject("InjectorZoneB", typeof(Collider), typeof(InjectorZoneB));
                new GameObject("ControlPanel", typeof(ControlPanel));
                new GameObject("ControlPanel1", typeof(ControlPanel1));
                break;
            case "BottleStand":
                new GameObject("BottleStand", typeof(BottleStand));
                break;
        }
    }

    static GameObject Child(GameObject parent, string name, params Type[] components)
    {
        // Every child gets a RectTransform, and the GameObject constructor then uses it as the
        // transform. It is parented after construction, so it is already in the scene list.
        GameObject child = new GameObject(name, components.Append(typeof(RectTransform)).ToArray());
        child.transform.SetParent(parent.transform);
        return child;
    }

    /// <summary>
    /// Plain-Transform objects, placed before Load records their starting positions.
    /// </summary>
    static GameObject Put(string name, float x, float y, float z, params Type[] components)
    {
        GameObject o = new GameObject(name, components);
        o.transform.position = new Vector3(x, y, z);
        return o;
    }

    /// <summary>
    /// Prints the scene: each object, whether it is active, and what the scripts set on it.
    /// </summary>
    static void Show()
    {
        Console.WriteLine("scene " + loaded);
        foreach (GameObject o in GameObject.scene.ToArray())
        {
            List<string> seen = new List<string>();
            Vector3 start;
            // Compared exactly, so any float drift counts as a move.
            if (placed.TryGetValue(o.transform, out start) && !start.Equals(o.transform.position))
            {
                seen.Add("at " + o.transform.position);
            }
            Text text = o.GetComponent<Text>();
            // Graphic also matches Text, Image and RawImage; its colour is printed only when it is
            // no longer the default white.
            Graphic graphic = o.GetComponent<Graphic>();
            RawImage image = o.GetComponent<RawImage>();
            AudioSource audio = o.GetComponent<AudioSource>();
            Animator animator = o.GetComponent<Animator>();
            CanvasScaler scaler = o.GetComponent<CanvasScaler>();
            if (text != null)
            {
                seen.Add("text \"" + text.text + "\"");
            }
            if (graphic != null && !graphic.color.Equals(Color.white))
            {
                seen.Add("colour " + graphic.color);
            }
            if (image != null && image.texture is MovieTexture movie)
            {
                seen.Add(State("video", movie.isPlaying, movie.isPaused, movie.loop));
            }
            if (audio != null)
            {
                seen.Add(State("sound", audio.isPlaying, audio.isPaused, audio.loop));
            }
            if (animator != null)
            {
                // Parameters appear in the animator dictionary's order, for example "speed 1
                // run=True".
                seen.Add("speed " + animator.speed + string.Concat(animator.parameters.Select(p => " " + p.Key + "=" + p.Value)));
            }
            if (scaler != null)
            {
                seen.Add("match " + scaler.matchWidthOrHeight);
            }
            string path = o.name;
            // Walks up to the root, so the path reads from the root down, as in
            // "Canvas/Panel/Table", the form Find accepts.
            for (Transform t = o.transform.parent; t != null; t = t.parent)
            {
                path = t.name + "/" + path;
            }
            // Uses activeSelf, so a child hidden only by an inactive parent is not marked
            // inactive.
            Console.WriteLine("  " + path + (o.activeSelf ? "" : " (inactive)") + (seen.Count > 0 ? ": " : "") + string.Join(", ", seen));
        }
    }

    static string State(string what, bool playing, bool paused, bool loop)
    {
        // Playing wins over paused: State("sound", false, true, true) gives "sound paused
        // looping".
        return what + (playing ? " playing" : paused ? " paused" : " stopped") + (loop ? " looping" : "");
    }
}
