/*
 * Covers scene behaviour across the Login, Boot2, BottleStand and Model scenes. This includes
 * buttons that request scene changes, Escape handlers, the help panel, both videos, canvas
 * scaling, text trimming, belt keys and how ladder outputs and the bottle's triggers move the
 * model. Each test loads a scene with Engine.Load, finds objects by name through Object and calls
 * component methods with SendMessage. It then reads engine state such as SceneManager.loading,
 * Input, Animator parameters, transforms and colours. Model tests build the scene and program
 * together with the Model helper and step the program with Scan, so output-driven effects appear
 * only after a Scan.
 */
using Data;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Ladder;

public class SceneTests
{
    /// <summary>
    /// Returns the squared distance between the two positions. It is only ever compared with
    /// another Gap, so the square root is not needed.
    /// </summary>
    static float Gap(GameObject a, GameObject b)
    {
        Vector3 d = a.transform.position - b.transform.position;
        return d.x * d.x + d.y * d.y + d.z * d.z;
    }

    [Fact]
    public void ButtonsLoadScenesAndEscapeQuits()
    {
        // Each row lists the scene to load, the object, the message sent to it and the scene that
        // message must request.
        string[,] buttons =
        {
            { "Login", "Loginscript", "OnStartGame", "Boot2" },
            { "Boot2", "DJ", "FillingSence", "Model" },
            { "Boot2", "DJ", "BottleStandScene", "BottleStand" },
            { "BottleStand", "BottleStand", "Boot2Scene", "Boot2" },
            { "Model", "ControlPanel1", "Return", "Boot2" },
        };
        for (int i = 0; i < buttons.GetLength(0); i++)
        {
            Engine.Load(buttons[i, 0]);
            Object(buttons[i, 1]).SendMessage(buttons[i, 2]);
            Assert.Equal(buttons[i, 3], SceneManager.loading);
        }
        // Boot2 holds DJ, and Model holds both control panels. isRun is set before each Escape, so
        // the check after the loop shows that the last one, on ControlPanel, leaves the simulation
        // stopped.
        foreach (string panel in new[] { "DJ", "ControlPanel1", "ControlPanel" })
        {
            Engine.Load(panel == "DJ" ? "Boot2" : "Model");
            Application.quitRequested = false;
            Simulation.isRun = true;
            Object(panel).SendMessage("Escape");
            Assert.True(Application.quitRequested);
        }
        Assert.False(Simulation.isRun);
        // The quit flag is cleared so it does not carry into later tests.
        Application.quitRequested = false;
    }

    [Fact]
    public void HelpPanelShowsHidesAndFollowsThePointer()
    {
        Engine.Load("Boot2");
        GameObject dj = Object("DJ");
        Assert.False(dj.activeSelf);
        dj.SendMessage("OnShow");
        Assert.True(dj.activeSelf);
        dj.SendMessage("OnOK");
        Assert.False(dj.activeSelf);
        // Pressing at (100,100) and dragging through (130,90) to (140,95) must leave the panel at
        // (40,-5). That is the pointer's total movement since PointDown, 140-100 and 95-100, with
        // the panel starting from the origin.
        Input.mousePosition = new Vector3(100, 100, 0);
        dj.SendMessage("PointDown");
        Input.mousePosition = new Vector3(130, 90, 0);
        dj.SendMessage("Drag");
        Input.mousePosition = new Vector3(140, 95, 0);
        dj.SendMessage("Drag");
        Assert.Equal(new Vector3(40, -5, 0), dj.transform.position);
    }

    [Fact]
    public void IntroVideoPlaysPausesAndStops()
    {
        Engine.Load("Boot2");
        GameObject panel = Object("Video_RawImage");
        MovieTexture movie = (MovieTexture)panel.GetComponent<RawImage>().texture;
        AudioSource audio = panel.GetComponent<AudioSource>();
        // Pause acts on the movie and its audio together and toggles: the first call pauses, the
        // second resumes. After a third Pause, Stop clears both states and hides the panel. A
        // fresh Play and one Pause then pause again, so the toggle does not carry state across
        // Stop.
        panel.SendMessage("Play");
        Assert.True(panel.activeSelf && movie.isPlaying && audio.isPlaying);
        Assert.Same(movie.audioClip, audio.clip);
        panel.SendMessage("Pause");
        Assert.True(movie.isPaused && audio.isPaused);
        panel.SendMessage("Pause");
        Assert.True(movie.isPlaying && audio.isPlaying);
        panel.SendMessage("Pause");
        panel.SendMessage("Stop");
        Assert.False(panel.activeSelf || movie.isPlaying || movie.isPaused || audio.isPlaying || audio.isPaused);
        panel.SendMessage("Play");
        panel.SendMessage("Pause");
        Assert.True(movie.isPaused && audio.isPaused);
    }

    [Fact]
    public void BackgroundVideoPlaysLoopingWithSound()
    {
        Engine.Load("Boot2");
        GameObject background = Object("Background");
        MovieTexture movie = (MovieTexture)background.GetComponent<RawImage>().texture;
        AudioSource audio = background.GetComponent<AudioSource>();
        // The background is already playing and looping with sound as soon as Boot2 loads, with no
        // message sent. The intro video panel stays hidden meanwhile.
        Assert.True(movie.isPlaying && movie.loop && audio.isPlaying);
        Assert.Same(movie.audioClip, audio.clip);
        Assert.False(Object("Video_RawImage").activeSelf);
    }

    [Fact]
    public void CanvasMatchesWidthOnNarrowScreensAndHeightOnWideOnes()
    {
        // At 800x600, aspect about 1.33, the scaler matches width (0). At 1920x1080, aspect about
        // 1.78, it matches height (1), so the switch lies between these two aspects.
        Screen.width = 800;
        Screen.height = 600;
        Engine.Load("Boot2");
        Assert.Equal(0f, Object("Canvas").GetComponent<CanvasScaler>().matchWidthOrHeight);
        Screen.width = 1920;
        Screen.height = 1080;
        Engine.Load("Boot2");
        Assert.Equal(1f, Object("Canvas").GetComponent<CanvasScaler>().matchWidthOrHeight);
    }

    [Fact]
    public void SolveTextCutsLongTexts()
    {
        Engine.Load("Boot2");
        GameObject title = Object("Title");
        Text text = title.GetComponent<Text>();
        // With namelenth 5, the 11-character "Bottle line" becomes its first five characters plus
        // an ellipsis. The 3-character "PLC" fits and is left unchanged.
        title.GetComponent<SolveText>().namelenth = 5;
        text.text = "Bottle line";
        title.SendMessage("Update");
        Assert.Equal("Bottl…", text.text);
        text.text = "PLC";
        title.SendMessage("Update");
        Assert.Equal("PLC", text.text);
    }

    [Fact]
    public void BeltKeysSetItsSpeed()
    {
        Engine.Load("Model");
        Reset();
        GameObject model = Object("model");
        Animator belt = model.GetComponent<Animator>();
        // Input.keys holds the keys reported for one Update, so it is cleared between keys to test
        // A, S and D each alone, then cleared before Stop so no key acts during it.
        Input.keys.Add(KeyCode.A);
        model.SendMessage("Update");
        Assert.Equal(0.3f, belt.speed);
        Assert.True(belt.parameters["Run"]);
        Input.keys.Clear();
        Input.keys.Add(KeyCode.S);
        model.SendMessage("Update");
        Assert.Equal(2f, belt.speed);
        Assert.True(belt.parameters["Trigger"]);
        Input.keys.Clear();
        Input.keys.Add(KeyCode.D);
        model.SendMessage("Update");
        Assert.Equal(0f, belt.speed);
        Assert.True(belt.parameters["Run"]);
        Input.keys.Clear();
        model.SendMessage("Stop");
        Assert.False(belt.parameters["Run"]);
    }

    [Fact]
    public void OutputsDriveBeltLampsHandleBottleAndTable()
    {
        // Y52 is on only while X1 is off, and Y6E and Y5F follow X1. The first scan checks the
        // moving belt, Lamp1 and one bottle step from the origin to z 0.01. The second, with X1
        // on, stops the belt and moves the handle closer to PlaceTarget.
        Model("LDI X1", "OUT Y52", "LD X1", "OUT Y6E", "OUT Y5F");
        GameObject bottle = Object("Bottle");
        Animator belt = Object("model").GetComponent<Animator>();
        Scan();
        bottle.SendMessage("FixedUpdate");
        Assert.Equal(0.3f, belt.speed);
        Assert.Equal(Color.green, Object("Lamp1").GetComponent<Image>().color);
        Assert.Equal(new Vector3(0, 0, 0.01f), bottle.transform.position);
        Assert.Equal(Color.green, Cell(2));
        Assert.Equal(Color.white, Object("Lamp2").GetComponent<Image>().color);
        Set("X1", true);
        Scan();
        float gap = Gap(Object("Handle"), Object("PlaceTarget"));
        bottle.SendMessage("FixedUpdate");
        Assert.Equal(0f, belt.speed);
        Assert.False(belt.parameters["Run"]);
        Assert.True(Gap(Object("Handle"), Object("PlaceTarget")) < gap);
        Assert.Equal(Color.green, Object("Lamp2").GetComponent<Image>().color);
        Assert.Equal(Color.green, Cell(4));
        Assert.Equal(Color.green, Cell(5));
    }

    [Fact]
    public void SensorsStopTheBeltSetStagesScoreAndContacts()
    {
        Model("LDI X1", "OUT Y52", "LD X2F", "OUT Y1", "LD X4D", "OUT Y2");
        GameObject bottle = Object("Bottle");
        Scan();
        // Entering Tri_X2F stops the belt, sets the bottle's stage to 2 and drops Y52 at once,
        // before any scan. The X2F contact itself is seen by the program only on the next Scan,
        // which is why Y1 is checked after one.
        bottle.SendMessage("OnTriggerEnter", Collider("Tri_X2F"));
        Assert.False(Object("model").GetComponent<Animator>().parameters["Run"]);
        Assert.Equal(2, Info.bottleSwitch);
        Assert.False(On("Y52"));
        Scan();
        Assert.True(On("Y1"));
        bottle.SendMessage("OnTriggerExit", Collider("Tri_X2F"));
        Scan();
        Assert.False(On("Y1"));
        // Box071 moves the stage to 3, where one FixedUpdate carries the bottle 0.01 in negative
        // x. Tri_X4D then writes the score of 10 in red and closes X4D for the next scan.
        bottle.SendMessage("OnTriggerEnter", Collider("Box071"));
        Assert.Equal(3, Info.bottleSwitch);
        bottle.SendMessage("FixedUpdate");
        Assert.Equal(-0.01f, bottle.transform.position.x);
        bottle.SendMessage("OnTriggerEnter", Collider("Tri_X4D"));
        Assert.Equal("分数为：<color=#ff0000ff>10</color>", Object("ScoreText").GetComponent<Text>().text);
        Scan();
        Assert.True(On("Y2"));
        bottle.SendMessage("OnTriggerExit", Collider("Tri_X4D"));
        Scan();
        Assert.False(On("Y2"));
    }

    [Fact]
    public void StageTriggersCarryTheBottleAndDisksTurn()
    {
        // Model with no instructions loads the scene with an empty program. Each target's own
        // collider sets the stage to 5, 6, 7 and 8 in turn, and one FixedUpdate must bring the
        // bottle nearer that target. The stage reads 9 after the last FixedUpdate, and by then
        // each disk has turned in its own direction.
        Model();
        GameObject bottle = Object("Bottle");
        string[] targets = { "Pillar3_3", "SD1_2_3", "SD2_1_3", "Tri7" };
        for (int stage = 5; stage <= 8; stage++)
        {
            GameObject target = Object(targets[stage - 5]);
            bottle.SendMessage("OnTriggerEnter", target.GetComponent<Collider>());
            Assert.Equal(stage, Info.bottleSwitch);
            float gap = Gap(bottle, target);
            bottle.SendMessage("FixedUpdate");
            Assert.True(Gap(bottle, target) < gap);
        }
        Assert.Equal(9, Info.bottleSwitch);
        Assert.True(Object("BigDisk").transform.rotation.z > 0);
        Assert.True(Object("SmallDisk1").transform.rotation.z < 0);
        Assert.True(Object("SmallDisk2").transform.rotation.z > 0);
    }

    [Fact]
    public void EachInjectorInZoneATurnsItsOwnPairOnAndOff()
    {
        // Inputs come in pairs, one pair per injector: InjectorN owns entries 2(N-1) and 2(N-1)+1,
        // hence j / 2 == i. For example Injector3, i = 2, owns X40 and X41.
        string[] inputs = { "X3A", "X3B", "X3D", "X3E", "X40", "X41", "X43", "X44", "X46", "X47", "X49", "X4A" };
        Engine.Load("Model");
        Load(System.Array.ConvertAll(inputs, x => "LD " + x));
        GameObject zone = Object("InjectorZoneA");
        // Tagged "Injector" too, a named injector still turns only its own pair on.
        foreach (string tag in new[] { "Untagged", "Injector" })
        {
            for (int i = 0; i < 6; i++)
            {
                Object("Injector" + (i + 1)).tag = tag;
                zone.SendMessage("OnTriggerEnter", Collider("Injector" + (i + 1)));
                for (int j = 0; j < inputs.Length; j++)
                {
                    Assert.Equal(j / 2 == i, On(inputs[j]));
                }
                zone.SendMessage("OnTriggerExit", Collider("Injector" + (i + 1)));
                // With On as the predicate, this asserts that none of the twelve inputs stays on
                // after the exit.
                Assert.DoesNotContain(inputs, On);
            }
        }
        // Any other object tagged "Injector" stands for them all.
        GameObject all = new GameObject("Injectors", typeof(Collider));
        all.tag = "Injector";
        zone.SendMessage("OnTriggerEnter", all.GetComponent<Collider>());
        Assert.All(inputs, x => Assert.True(On(x)));
        zone.SendMessage("OnTriggerExit", all.GetComponent<Collider>());
        Assert.DoesNotContain(inputs, On);
    }
}
