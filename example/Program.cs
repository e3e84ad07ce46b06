// The host's part, in place of the engine's player: it builds each scene and prefab in code (there are no
// scene files; sprites and sounds are blank placeholders, objects with a name), starts scene "01" and plays
// it from commands typed on standard input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Each command line is handled through Run, which drives Engine frame by frame and returns text
/// only for show and unknown commands.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Start();
        string line;
        // The condition is checked before each read. Once a command sets
        // Application.quitRequested, the rest of the input is never read. At the end of input,
        // ReadLine gives null and the loop ends.
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
            Console.Write(Run(line));
    }

    // Registers the scenes and prefabs, loads "01" and plays its first frame.
    public static void Start()
    {
        // Each scene name maps to the method that builds its objects in code. The tests check
        // these links for the menu's mode buttons: yuanliangkaishi loads "21_2B", juebuyuanliang
        // "11_putong", wenyiyouxi_01 "31" and Byouxi_01 "41".
        SceneManager.builders["01"] = Menu;
        SceneManager.builders["test"] = Loading;
        SceneManager.builders["11_putong"] = Dodge;
        SceneManager.builders["21_2B"] = Catch;
        SceneManager.builders["31"] = Stack;
        SceneManager.builders["41"] = Match;
        // Prefabs are built and registered before the first scene loads, so they exist before any
        // code in that scene runs.
        Prefabs();
        // These are static and outlive a scene. A game over leaves timeScale at 0 and Exit sets
        // quitRequested, so each Start resets both, or the next run would begin paused or stop at
        // once.
        Time.timeScale = 1;
        Application.quitRequested = false;
        Engine.Load("01");
        Engine.Frame();
    }

    /// <summary>
    /// The line is split on single spaces. The first word picks the command, and rest is everything
    /// after it, trimmed, so click and show accept names with spaces such as "Main Camera".
    /// Commands that read words[1] or later throw IndexOutOfRangeException when those words are
    /// missing.
    /// </summary>
    public static string Run(string line)
    {
        var words = line.Split(' ');
        var rest = line.Substring(words[0].Length).Trim();
        switch (words[0])
        {
            // A fixed seed makes the random drops repeat, which the tests rely on for exact
            // scores. int.Parse throws on text that is not an integer.
            case "seed":
                UnityEngine.Random.InitState(int.Parse(rest));
                break;
            // Plays the given seconds as 0.02-second frames with no input held.
            case "wait":
                Play(words[1]);
                break;
            // The click counts only when a button of that name exists, is enabled and is active in
            // the hierarchy; its onClick is then handed to Engine.Frame. Otherwise a plain frame
            // still passes, so clicking a hidden or missing button costs one frame and does
            // nothing.
            case "click":
                var button = Find(rest)?.GetComponent<Button>();
                if (button != null && button.enabled && button.gameObject.activeInHierarchy) Engine.Frame(button.onClick.Invoke);
                else Engine.Frame();
                break;
            // The key is held only for the frames Play runs, then every key is released. For
            // example, "key LeftArrow 1" holds LeftArrow for 50 frames.
            case "key":
                Input.keys.Add(Enum.Parse<KeyCode>(words[1]));
                Play(words[2]);
                Input.keys.Clear();
                break;
            // The touch is held at screen point (x, y) for the given time and released afterwards,
            // while mousePosition keeps its last value. For example, "touch 1000 360 0.5" holds
            // (1000, 360) for 25 frames.
            case "touch":
                Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
                Input.mouseHeld = true;
                Play(words[3]);
                Input.mouseHeld = false;
                break;
            // Only the x scale changes. This compiles because localScale is a field of Transform,
            // so its x is assigned in place. The name is words[1] alone, so a name with a space
            // cannot be scaled, and an unknown name throws NullReferenceException.
            case "scale":
                Find(words[1]).transform.localScale.x = Number(words[2]);
                break;
            // With no name, this shows the scene summary. With a name, it shows that object, or
            // "no such object" when Find gives null.
            case "show":
                return rest == "" ? Show() : Show(Find(rest));
            // An unknown command is reported in the output instead of throwing, and no frame
            // passes.
            default:
                return "unknown command: " + line + "\n";
        }
        // Every command but show and an unknown one writes nothing.
        return "";
    }

    // The object of that name, the one active in hierarchy first.
    public static GameObject Find(string name) =>
        Engine.objects.Where(o => o.name == name).OrderBy(o => !o.activeInHierarchy).FirstOrDefault();

    /// <summary>
    /// The invariant culture makes "0.02" parse with a dot whatever the machine's locale.
    /// </summary>
    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    /// <summary>
    /// Seconds are rounded to a count of 0.02-second frames: "wait 0.3" gives 15 frames and "wait
    /// 1.5" gives 75. A count that rounds to zero or less plays no frame, and the loop stops early
    /// once quitting is requested.
    /// </summary>
    static void Play(string seconds)
    {
        for (int i = (int)Math.Round(Number(seconds) / 0.02); i > 0 && !Application.quitRequested; i--)
            Engine.Frame();
    }

    /// <summary>
    /// The summary lists the scene and timeScale, then "name: text" for each active Text in
    /// Engine.objects order, then the active objects whose names start with "Panel". The tests
    /// match this exact layout, for example "panels:\n" when no panel is open.
    /// </summary>
    static string Show()
    {
        var active = Engine.objects.Where(o => o.activeInHierarchy).ToList();
        return $"scene {SceneManager.loadedScene} timeScale {Time.timeScale}\n"
            + string.Concat(active.Select(o => o.GetComponent<Text>()).Where(t => t != null).Select(t => $"{t.name}: {t.text}\n"))
            + "panels:" + string.Concat(active.Where(o => o.name.StartsWith("Panel")).Select(o => " " + o.name)) + "\n";
    }

    /// <summary>
    /// An object is described whether it is active or not.
    /// </summary>
    static string Show(GameObject o)
    {
        if (o == null) return "no such object\n";
        var audio = o.GetComponent<AudioSource>();
        // A SpriteRenderer with no sprite falls through to the Image's sprite, so the Slience
        // button, which has only an Image, still shows its sprite.
        var sprite = o.GetComponent<SpriteRenderer>()?.sprite ?? o.GetComponent<Image>()?.sprite;
        // Only direct children are counted, and by activeSelf. A child hidden only because o
        // itself is inactive still counts.
        var children = Enumerable.Range(0, o.transform.childCount).Count(i => o.transform.GetChild(i).gameObject.activeSelf);
        return $"{o.name}: active {o.activeSelf} position {o.transform.position} scale {o.transform.localScale} sprite {sprite}"
            + (audio == null ? "" : $" audio {audio.clip} playing {audio.isPlaying} mute {audio.mute}")
            + $" children {children}\n";
    }

    /// <summary>
    /// The parent is set before the position, so x and y are world coordinates. The position setter
    /// turns them into the parent's local space.
    /// </summary>
    static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0)
    {
        var o = new GameObject(name);
        o.transform.parent = parent;
        o.transform.position = new Vector3(x, y, 0);
        return o;
    }

    static Text Label(string name, GameObject parent) => Obj(name, parent.transform).AddComponent<Text>();

    /// <summary>
    /// One button can carry several handlers, run in the order given, as DownButton does in Stack.
    /// </summary>
    static Button Btn(string name, GameObject parent, params Action[] onClick)
    {
        var button = Obj(name, parent.transform).AddComponent<Button>();
        foreach (var call in onClick) button.onClick.AddListener(call);
        return button;
    }

    /// <summary>
    /// Panels start hidden. The summary lists a panel only while it and its parents are active.
    /// </summary>
    static GameObject Panel(string name, GameObject parent)
    {
        var panel = Obj(name, parent.transform);
        panel.SetActive(false);
        return panel;
    }

    // A solid box as wide as given, one unit high.
    static GameObject Block(string name, float x, float y, float width)
    {
        var block = Obj(name, null, x, y);
        block.transform.localScale = new Vector3(width, 1, 1);
        // The box is solid, not a trigger, so a falling Rigidbody lands on its top during
        // Physics.Step.
        block.AddComponent<BoxCollider>();
        return block;
    }

    /// <summary>
    /// Every scene gets its own camera with music already playing. The MainCamera tag lets
    /// Camera.main find it, and the tests read its clip and mute through "show Main Camera".
    /// </summary>
    static GameObject MainCamera()
    {
        var camera = Obj("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        var music = camera.AddComponent<AudioSource>();
        music.clip = new AudioClip("music");
        music.Play();
        camera.AddComponent<AudioManager>();
        return camera;
    }

    // The Canvas with the click sound and the button handlers.
    static ButtonClick Canvas()
    {
        var canvas = Obj("Canvas");
        canvas.AddComponent<AudioSource>();
        var click = canvas.AddComponent<ButtonClick>();
        // ButtonClick keeps the canvas, and the helpers below hang every panel and button on it.
        click.Canvas = canvas;
        click.audioClip = new AudioClip("click");
        return click;
    }

    // The Pool, and the Stop button with its Panel_Stop (jixu, Back).
    static Button Pause(ButtonClick click)
    {
        // Every mode scene gets a Pool object here, and the tests take hats from Pool.Instance.
        new GameObject("Pool").AddComponent<Pool>();
        click.Panel_Stop = Panel("Panel_Stop", click.Canvas);
        Btn("jixu", click.Panel_Stop, click.jixu);
        Btn("Back", click.Panel_Stop, click.Back);
        // Stop sits on the canvas, not in its panel, so it stays visible while playing. It is
        // returned so Stack can keep it in click.btn.
        return Btn("Stop", click.Canvas, click.Stop);
    }

    // Panel_Over with its Again and Back buttons.
    static GameObject Over(ButtonClick click, string again, Action onAgain)
    {
        // Each mode names its Again button differently (Again, Again_2, Again_3, Again_4) so a
        // click command reaches the right handler. This Back shares its name with the one in
        // Panel_Stop, and Find prefers whichever is active.
        var panel = Panel("Panel_Over", click.Canvas);
        Btn(again, panel, onAgain);
        Btn("Back", panel, click.Back);
        return panel;
    }

    /// <summary>
    /// Five menu buttons sit on the canvas, and four of them open hidden panels. Each panel's close
    /// button is wired to the matching ButtonClick handler, which the first test opens and closes
    /// in turn.
    /// </summary>
    static void Menu()
    {
        MainCamera();
        var click = Canvas();
        var canvas = click.Canvas;
        Btn("putongyouxi_01", canvas, click.putongyouxi_01);
        Btn("BangZhu", canvas, click.BangZhu);
        Btn("ZhiZuo", canvas, click.ZhiZuo);
        Btn("ZuiGao", canvas, click.ZuiGao);
        Btn("Exit", canvas, click.Exit);
        // The Slience object is its own button. Its Image starts on shengyin1, and its onClick
        // calls Slience, which the tests see swap to shengyin2 and mute the music.
        var sound = Obj("Slience", canvas.transform).AddComponent<SlienceAudio>();
        sound.btn = sound.gameObject;
        sound.shengyin1 = new Sprite("shengyin1");
        sound.shengyin2 = new Sprite("shengyin2");
        sound.gameObject.AddComponent<Image>().sprite = sound.shengyin1;
        sound.gameObject.AddComponent<Button>().onClick.AddListener(sound.Slience);
        click.Panel_xuanguan = Panel("Panel_xuanguan", canvas);
        Btn("yuanliangkaishi", click.Panel_xuanguan, click.yuanliangkaishi);
        Btn("juebuyuanliang", click.Panel_xuanguan, click.juebuyuanliang);
        Btn("wenyiyouxi_01", click.Panel_xuanguan, click.wenyiyouxi_01);
        Btn("Byouxi_01", click.Panel_xuanguan, click.Byouxi_01);
        Btn("Close_XZ", click.Panel_xuanguan, click.Close_XZ);
        click.Panel_shuoming = Panel("Panel_shuoming", canvas);
        Btn("Close_ZZ", click.Panel_shuoming, click.Close_ZZ);
        click.Panel_zhizuo = Panel("Panel_zhizuo", canvas);
        Btn("Close_Zzuo", click.Panel_zhizuo, click.Close_Zzuo);
        click.Panel_zuigao = Panel("Panel_zuigao", canvas);
        // Paiming writes into s1 to s5. With saved bests 3, 20, 5 and 40, the tests expect these
        // four numbers in s1 to s4 and 284 in s5.
        var rank = Obj("Paiming", click.Panel_zuigao.transform).AddComponent<Paiming>();
        rank.s1 = Label("s1", rank.gameObject);
        rank.s2 = Label("s2", rank.gameObject);
        rank.s3 = Label("s3", rank.gameObject);
        rank.s4 = Label("s4", rank.gameObject);
        rank.s5 = Label("s5", rank.gameObject);
        Btn("Close_ZG", click.Panel_zuigao, click.Close_ZG);
    }

    /// <summary>
    /// Progress shows in both the Slider on testLoading and the Progress text. The tests read 0%,
    /// 50% and 100% and a Slider value of 1.
    /// </summary>
    static void Loading()
    {
        MainCamera();
        var loading = Obj("testLoading").AddComponent<testLoading>();
        loading.progressSlider = loading.gameObject.AddComponent<Slider>();
        loading.tex = Label("Progress", loading.gameObject);
    }

    /// <summary>
    /// The player stands at y -4, just above the Cube floor, whose top is at -5. pt_Score shares
    /// the Time label with pt_UI and is given the player's pt_PlayerAttack, the camera, the m2 clip
    /// and the Over panel with its three labels.
    /// </summary>
    static void Dodge()
    {
        var camera = MainCamera();
        var click = Canvas();
        Pause(click);
        var player = Obj("Player", null, 0, -4);
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<BoxCollider>();
        player.AddComponent<pt_AndroidPlayMove>();
        var attack = player.AddComponent<pt_PlayerAttack>();
        attack.shibai = new Sprite("shibai");
        // A centre at -5.5 and a height of 1 put the floor's top at y -5, and a width of 20 spans
        // x from -10 to 10.
        Block("Cube", 0, -5.5f, 20);
        Obj("DropHat").AddComponent<DropHat>().speed = 1;
        var ui = Obj("pt_UI").AddComponent<pt_UI>();
        ui.timeText = Label("Time", click.Canvas);
        var score = Obj("pt_Score").AddComponent<pt_Score>();
        score.pt_PA = attack;
        score.timeText = ui.timeText;
        score.camera = camera;
        score.m2 = new AudioClip("m2");
        score.panel = Over(click, "Again", click.Again);
        score.Score = Label("Score", score.panel);
        score.MaxScore = Label("MaxScore", score.panel);
        score.word = Label("Word", score.panel);
    }

    /// <summary>
    /// At scale 0.4 the player's 4 by 3 trigger box covers 1.6 by 1.2 world units, a half size of
    /// 0.8 by 0.6 around the player.
    /// </summary>
    static void Catch()
    {
        var camera = MainCamera();
        var click = Canvas();
        Pause(click);
        var player = Obj("Player", null, 0, -4);
        player.transform.localScale = new Vector3(0.4f, 0.4f, 1);
        player.AddComponent<SpriteRenderer>();
        var box = player.AddComponent<BoxCollider>();
        box.isTrigger = true;
        box.size = new Vector3(4, 3, 1);
        player.AddComponent<pt_PlayerMove>();
        player.AddComponent<pt_AndroidPlayMove>();
        var stack = player.AddComponent<B_AddHat>();
        // HatPlace is placed at the player's own world position (0, -4), so its local position
        // works out to (0, 0): ((0, -4) − (0, -4)) scaled by 1 / 0.4.
        stack.hatPlace = Obj("HatPlace", player.transform, 0, -4);
        Block("Cube", 0, -5.5f, 20);
        // The buttons, the dropper and the score all reach this same B_UI object.
        var ui = click.b_UI = Obj("B_UI").AddComponent<B_UI>();
        ui.timeText = Label("Time", click.Canvas);
        var drop = Obj("HatDrop").AddComponent<B_DropHat>();
        drop.HatDrop = drop.gameObject;
        drop.speed = 0.5f;
        drop.b_UI = ui;
        var score = Obj("B_Score").AddComponent<B_Score>();
        score.b_UI = ui;
        score.b_AH = stack;
        score.Camera = camera;
        score.m2 = new AudioClip("m2");
        score.panel = Over(click, "Again_2", click.Again_2);
        score.hatCount = Label("Count", score.panel);
        score.MaxScore = Label("MaxScore", score.panel);
        score.word = Label("Word", score.panel);
    }

    /// <summary>
    /// Stack is the only mode that keeps the Stop button, as click.btn.
    /// </summary>
    static void Stack()
    {
        var camera = MainCamera();
        var click = Canvas();
        // The Player starts with spr1, and the tests see spr2 after a lost stack.
        click.btn = Pause(click);
        var make = Obj("WY_MakeHat").AddComponent<WY_MakeHat>();
        make.gameObject.AddComponent<LineRenderer>();
        make.Lin = Obj("Lin");
        make.Lin.AddComponent<LineRenderer>();
        make.sp = new Sprite("sp");
        make.spr1 = new Sprite("spr1");
        make.spr2 = new Sprite("spr2");
        make.Player = Obj("Player", null, 0, -4);
        make.Player.AddComponent<SpriteRenderer>().sprite = make.spr1;
        make.Player.AddComponent<BoxCollider>();
        make.Hat = Obj("Hat", null, 0, 4);
        make.Hat.transform.localScale = new Vector3(1, 0.3f, 1);
        make.Hat.AddComponent<SpriteRenderer>();
        make.Hat.AddComponent<Animator>();
        make.Hat.AddComponent<AniSpeed>();
        make.HatCircle = Obj("HatCircle");
        make.Camera = camera;
        make.txt = Label("Score", click.Canvas);
        var up = Obj("UpMove").AddComponent<UpMove>();
        up.WY_MH = make;
        up.Camera = camera;
        up.Hat = make.Hat;
        up.Background = Obj("Background");
        up.Background.AddComponent<SpriteRenderer>();
        // DownButton runs make.DownButton first and up.DownButton2 second. make.btn lets the game
        // disable it, which the tests check while a hat is moving.
        make.btn = Btn("DownButton", click.Canvas, make.DownButton, up.DownButton2);
        var ui = Obj("WY_UI").AddComponent<WY_UI>();
        ui.WY_M = make;
        ui.camera = camera;
        ui.m2 = new AudioClip("m2");
        ui.panel = Over(click, "Again_3", click.Again_3);
        ui.tex_Score = Label("Score", ui.panel);
        ui.tex_MaxScore = Label("MaxScore", ui.panel);
        ui.word = Label("Word", ui.panel);
    }

    /// <summary>
    /// This mode has no player and no floor Cube. A Floor box and mouse picking on layer 8 stand in
    /// their place.
    /// </summary>
    static void Match()
    {
        var camera = MainCamera();
        var click = Canvas();
        Pause(click);
        // A centre of -1.25 and a width of 17.5 span x from -10 to 7.5, and a centre of -5 and a
        // height of 1 put the top at -4.5.
        Block("Floor", -1.25f, -5, 17.5f).tag = "Floor";
        var ui = Obj("Four_UI").AddComponent<Four_UI>();
        ui.tex = Label("Score", click.Canvas);
        ui.camera = camera;
        ui.m2 = new AudioClip("m2");
        ui.panel = Over(click, "Again_4", click.Again_4);
        ui.CurTex = Label("CurScore", ui.panel);
        ui.MaxScore_f = Label("MaxScore", ui.panel);
        Obj("Four_MakeHat").AddComponent<Four_MakeHat>().Panel = ui.panel;
        var touch = Obj("Four_ClickHat").AddComponent<Four_ClickHat>();
        touch.audioSouse = touch.gameObject.AddComponent<AudioSource>();
        touch.clickAudio = new AudioClip("click");
        // 1 << 8 is 256, which selects layer 8 only. Prefabs puts the five coloured hats on that
        // layer.
        touch.mask = 1 << 8;
        var clear = Obj("Four_Audio").AddComponent<Four_Audio>();
        clear.audioSource = clear.gameObject.AddComponent<AudioSource>();
        clear.clip = new AudioClip("clear");
    }

    /// <summary>
    /// The Hat and Hat 1 prefabs share the tag Hat. Prefabs "1" to "5" take the colours in order,
    /// so "2" is GreenHat, and all five sit on layer 8 with Four_DestroyHat.
    /// </summary>
    static void Prefabs()
    {
        Hat("Hat", "Hat").AddComponent<HatDestroy>();
        Hat("Hat 1", "Hat").AddComponent<B_Destroy>();
        // This prefab's tag is RadHat, not RedHat.
        Hat("RedHat", "RadHat").AddComponent<B_Destroy>();
        string[] colours = { "RedHat", "GreenHat", "OrangeHat", "BlueHat", "YellowHat" };
        for (int i = 0; i < colours.Length; i++)
        {
            var hat = Hat((i + 1).ToString(), colours[i]);
            hat.layer = 8;
            hat.AddComponent<Four_DestroyHat>();
        }
        // WY_RedHat alone gets a solid box and a Rigidbody, so its copies fall and land on solid
        // boxes. It is tagged WY_HAT.
        var stacked = Prefab("WY_RedHat");
        stacked.tag = "WY_HAT";
        stacked.AddComponent<BoxCollider>();
        stacked.AddComponent<Rigidbody>();
        Prefab("addHat");
        Prefab("L_Pen");
        Prefab("R_Pen");
    }

    // A template outside the scene, with a blank sprite.
    static GameObject Prefab(string name)
    {
        var prefab = new GameObject(name);
        prefab.AddComponent<SpriteRenderer>();
        Resources.Register(prefab);
        return prefab;
    }

    /// <summary>
    /// Each hat is one unit wide and half a unit tall.
    /// </summary>
    static GameObject Hat(string name, string tag)
    {
        var hat = Prefab(name);
        hat.tag = tag;
        hat.transform.localScale = new Vector3(1, 0.5f, 1);
        // Physics.Step skips trigger boxes when landing, so a hat given a Rigidbody falls through
        // floors and only raises OnTriggerEnter.
        hat.AddComponent<BoxCollider>().isTrigger = true;
        return hat;
    }
}
