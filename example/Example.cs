// The engine's part, which the Unity editor and player would do: builds the boot objects, the scenes
// "TTTT" and "SampleScene" and their prefabs in code (what the editor's scene and prefab files hold), runs the frames
// at 1/60 s and turns commands on standard input into the mouse and the keys. Art is a placeholder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Example
{
    /// <summary>
    /// One frame is 1/60 s. "wait" turns seconds into frames of this length, so wait 1.1 gives
    /// Math.Round(66) = 66 frames.
    /// </summary>
    const float Step = 1f / 60f;
    /// <summary>
    /// The object that last got OnMouseEnter. The next hover command sends it OnMouseExit first,
    /// and Start clears it because a restart begins from a new Engine.Reset.
    /// </summary>
    static GameObject hovered;

    /// <summary>
    /// Seeds from the tick count and keeps saves in the working directory. It then runs commands
    /// until standard input ends or a command returns false.
    /// </summary>
    public static void Main()
    {
        // UTF-8 output keeps the Japanese game texts readable when "show" prints them.
        Console.OutputEncoding = Encoding.UTF8;
        Start(Environment.TickCount, "");
        string line;
        while ((line = Console.ReadLine()) != null && Do(line))
        {
        }
    }

    /// <summary>
    /// Main uses this, and so do the tests, which call it again with a fixed seed and their own
    /// folder to restart from a saved file. Each call resets the engine, registers the two scene
    /// builders by name, builds the boot objects and then asks for the title scene.
    /// </summary>
    public static void Start(int seed, string dataFolder)
    {
        Engine.Reset(seed);
        ES3.DataFolder = dataFolder;
        hovered = null;
        Engine.AddScene("TTTT", Title);
        Engine.AddScene("SampleScene", Game);
        // Prints "scene <name>" each time the engine reports a loaded scene.
        Engine.SceneLoaded = name => Console.WriteLine("scene " + name);
        Boot();
        Engine.LoadScene("TTTT");
    }

    // runs one command; false when the program ends
    public static bool Do(string line)
    {
        // Splitting drops empty entries, so repeated spaces between words do not matter.
        string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return true;
        // The name is the whole rest of the line, not just the second word, so an object with a
        // space in its name, such as "Main Camera", can be named.
        string name = line.Trim().Substring(w[0].Length).Trim();
        // Only press, hover and show look an object up, and only when a name follows. A bare hover
        // or show keeps target null, which those cases read as "no object" and "all roots".
        GameObject target = w.Length > 1 && (w[0] == "press" || w[0] == "hover" || w[0] == "show") ? Named(name) : null;
        switch (w[0])
        {
            case "quit":
                return false;
            case "wait":
                if (!Nums(w, 1)) return Unknown(line);
                // Seconds are rounded to frames: wait 0.02 gives 1 frame and wait 2.1 gives 126.
                // The loop stops early once quitting is asked for, and the result tells the caller
                // whether to go on.
                int frames = (int)Math.Round(Num(w[1]) * 60);
                for (int i = 0; i < frames && !Engine.QuitRequested; i++) Engine.Frame(Step);
                return !Engine.QuitRequested;
            case "click":
                if (!Nums(w, 2)) return Unknown(line);
                // The x and y words go to Engine.Click with z set to 0.
                Engine.Click(new Vector3(Num(w[1]), Num(w[2]), 0));
                break;
            case "press":
                if (target == null) return Missing(name);
                // A press clicks at the target's world position and then also sends OnMouseDown
                // straight to the target.
                Engine.Click(target.transform.position);
                Engine.Send(target, "OnMouseDown");
                break;
            case "hover":
                if (w.Length > 1 && target == null) return Missing(name);
                // The previous object gets OnMouseExit before the new one gets OnMouseEnter. A
                // bare hover only sends the exit and clears the state.
                if (hovered != null) Engine.Send(hovered, "OnMouseExit");
                hovered = target;
                if (target != null) Engine.Send(target, "OnMouseEnter");
                break;
            case "key":
                // Key names are matched against KeyCode ignoring case, so "key a" and "key A" are
                // the same.
                if (w.Length < 2 || !Enum.TryParse(w[1], true, out KeyCode key)) return Unknown(line);
                Engine.Key(key);
                break;
            case "resize":
                if (!Nums(w, 2)) return Unknown(line);
                // The size is truncated to whole pixels, so resize 1280.9 720 sets a width of
                // 1280.
                Screen.width = (int)Num(w[1]);
                Screen.height = (int)Num(w[2]);
                break;
            case "show":
                if (w.Length > 1 && target == null) return Missing(name);
                // With a name, only that object's subtree is printed; without one, every root is
                // printed in order. Show returns before the frame step, so it advances no time.
                foreach (GameObject root in w.Length > 1 ? new List<GameObject> { target } : Engine.Roots()) Show(root.transform, "");
                return true;
            default:
                return Unknown(line);
        }
        // Every command that breaks out of the switch advances exactly one frame, so its effect is
        // visible to the next command.
        Engine.Frame(Step);
        return !Engine.QuitRequested;
    }

    // a command with a number or key name missing or wrong is not run
    static bool Unknown(string line)
    {
        Console.Error.WriteLine("unknown command: " + line);
        // Returns true so that one bad line does not end the input loop.
        return true;
    }

    /// <summary>
    /// Checks that words 1 to count exist and parse as invariant-culture floats, so Num can then
    /// parse them without throwing. Words past count are ignored: "click 3 4 5" clicks at (3, 4).
    /// </summary>
    static bool Nums(string[] w, int count)
    {
        for (int i = 1; i <= count; i++)
        {
            if (i >= w.Length || !float.TryParse(w[i], NumberStyles.Float, CultureInfo.InvariantCulture, out _)) return false;
        }
        return true;
    }

    static bool Missing(string name)
    {
        Console.Error.WriteLine("no active object " + name);
        // Also returns true: a name with no active match is reported on standard error and the
        // loop goes on.
        return true;
    }

    // the active object of that name; of several, the one on screen (nearest x = 0)
    static GameObject Named(string name)
    {
        GameObject best = null;
        // Every root is searched and the results go through Nearer. SUI and GUI both hold a BACK;
        // while SUI sits at x 500 and GUI at 0, "press BACK" gets the one under GUI.
        foreach (GameObject go in Engine.Roots()) best = Nearer(best, Search(go.transform, name));
        return best;
    }

    static GameObject Search(Transform t, string name)
    {
        // An inactive object ends the search for its whole subtree, even where a child is itself
        // active, since activeSelf is checked along the path.
        if (!t.gameObject.activeSelf) return null;
        // This object is a candidate first, then each child in order. An equal distance keeps the
        // earlier candidate.
        GameObject best = t.name == name ? t.gameObject : null;
        for (int i = 0; i < t.childCount; i++) best = Nearer(best, Search(t.GetChild(i), name));
        return best;
    }

    static GameObject Nearer(GameObject a, GameObject b)
    {
        if (a == null) return b;
        if (b == null) return a;
        // Compares the distance of world x from 0, and a tie keeps a. So x 500 against x 0 picks
        // the object at 0, while x -3 against x 3 keeps a.
        return Math.Abs(b.transform.position.x) < Math.Abs(a.transform.position.x) ? b : a;
    }

    static void Show(Transform t, string indent)
    {
        // Inactive objects and everything under them are left out of the listing, as in the
        // search.
        if (!t.gameObject.activeSelf) return;
        // Each line starts with two spaces per level of depth, then the name and the world
        // position.
        StringBuilder s = new StringBuilder(indent + t.name + " (" + F(t.position.x) + ", " + F(t.position.y) + ")");
        // Scale is printed only when its x or y is not 1.
        if (t.localScale.x != 1 || t.localScale.y != 1) s.Append(" scale (" + F(t.localScale.x) + ", " + F(t.localScale.y) + ")");
        // Line breaks in texts print as \n, so each object stays on one line.
        if (t.GetComponent<Text>() is Text tx) s.Append(" text \"" + tx.text.Replace("\n", "\\n") + "\"");
        if (t.GetComponent<SpriteRenderer>() is SpriteRenderer sr) s.Append(" sprite " + (sr.sprite == null ? "none" : sr.sprite.name) + " alpha " + F(sr.color.a));
        if (t.GetComponent<CanvasGroup>() is CanvasGroup cg) s.Append(" alpha " + F(cg.alpha));
        if (t.GetComponent<Animator>() is Animator an) s.Append(" trigger " + (an.lastTrigger ?? "none") + " speed " + F(an.speed));
        if (t.GetComponent<Camera>() is Camera cam) s.Append(" rect (" + F(cam.rect.x) + ", " + F(cam.rect.y) + ", " + F(cam.rect.width) + ", " + F(cam.rect.height) + ")");
        // Each BGM source, the voice source and each SE source is listed with its clip, volume and
        // playing state.
        SESystem se = t.GetComponent<SESystem>();
        if (se != null)
        {
            for (int i = 0; i < se.BGM.Length; i++) s.Append(Play(" BGM[" + i + "]", se.BGM[i]));
            s.Append(Play(" voiceAS", se.voiceAS));
            for (int i = 0; i < se.seAS.Length; i++) s.Append(Play(" seAS[" + i + "]", se.seAS[i]));
        }
        Console.WriteLine(s);
        for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), indent + "  ");
    }

    static string Play(string field, AudioSource au)
    {
        return field + " " + (au.clip == null ? "none" : au.clip.name) + " volume " + F(au.volume) + (au.isPlaying ? " playing" : " stopped");
    }

    static string F(float f)
    {
        // Rounds to three decimals and uses a dot as separator whatever the culture: 0.1484375
        // prints as 0.148.
        return Math.Round(f, 3).ToString(CultureInfo.InvariantCulture);
    }

    static float Num(string s)
    {
        // Throws on text that is not a number, which is why the commands check their words with
        // Nums first.
        return float.Parse(s, CultureInfo.InvariantCulture);
    }

    // ---- building ----

    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform);
        // The position is set after parenting, so x and y are relative to the parent. A button at
        // -150 under GUI at 500 sits at world x 350.
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    static GameObject Frame(string name, GameObject parent, float x = 0, float y = 0, string frame = "WAKU")
    {
        // Adds a child named frame (WAKU unless given) under the object. The tests check that
        // child's active flag while the button is hovered.
        GameObject go = Obj(name, parent, x, y);
        Obj(frame, go);
        return go;
    }

    static GameObject TextObj(string name, GameObject parent)
    {
        GameObject go = Obj(name, parent);
        go.AddComponent<Text>();
        return go;
    }

    static GameObject Sprite(string name, GameObject parent)
    {
        GameObject go = Obj(name, parent);
        go.AddComponent<SpriteRenderer>();
        return go;
    }

    static Sprite[] Sprites(string field, int n)
    {
        Sprite[] a = new Sprite[n];
        // Placeholder sprites carry only a name like "st[5]", which show and the tests read back
        // in place of art.
        for (int i = 0; i < n; i++) a[i] = new Sprite { name = field + "[" + i + "]" };
        return a;
    }

    static AudioClip[] Clips(string field, int n)
    {
        AudioClip[] a = new AudioClip[n];
        for (int i = 0; i < n; i++) a[i] = new AudioClip { name = field + "[" + i + "]" };
        return a;
    }

    static GameObject[] Copies(GameObject prefab, int n)
    {
        GameObject[] a = new GameObject[n];
        // Every slot holds the same prefab object; nothing is copied here.
        for (int i = 0; i < n; i++) a[i] = prefab;
        return a;
    }

    static AudioSource Source(GameObject go, string field)
    {
        AudioSource au = go.AddComponent<AudioSource>();
        // Each source made here gets a placeholder clip named after its field, such as BGM[0], so
        // show prints a clip name for it.
        au.clip = new AudioClip { name = field };
        return au;
    }

    static void Boot()
    {
        // Builds the GameSystem root with its audio sources and SESystem arrays, a TSystem sprite
        // child and an ONRYO text child. It also builds a separate DEBAKU root, all before any
        // scene is loaded.
        GameObject sys = Obj("GameSystem");
        AudioSource[] bgm = { Source(sys, "BGM[0]"), Source(sys, "BGM[1]") };
        AudioSource voice = sys.AddComponent<AudioSource>();
        AudioSource[] seAS = { sys.AddComponent<AudioSource>() };
        SESystem se = sys.AddComponent<SESystem>();
        se.BGM = bgm;
        se.voiceAS = voice;
        se.seAS = seAS;
        // Each clip array is paired with an int array of the same length: 19 SE clips with AuOn
        // and 20 voice clips with AuOnV.
        se.se = Clips("se", 19);
        se.AuOn = new int[19];
        se.voice = Clips("voice", 20);
        se.AuOnV = new int[20];
        Sprite("TSystem", sys).AddComponent<TSystem>();
        GameObject onryo = Obj("ONRYO", sys);
        TextObj("Text", onryo);
        onryo.AddComponent<ONRYO>();
        sys.AddComponent<GameSystem>();
        Obj("DEBAKU").AddComponent<DEBAKU>();
    }

    static void MakeCamera()
    {
        // Both scenes call this, so each scene gets its own Main Camera with camSIZE beside the
        // Camera.
        GameObject cam = Obj("Main Camera");
        cam.AddComponent<Camera>();
        cam.AddComponent<camSIZE>();
    }

    static void Title()
    {
        // Builds TTTT with five buttons, TB0 to TB4, at the origin. The SUI, GUI and ZUI roots are
        // made at x 500, so Named ranks their objects behind any of the same name nearer x 0.
        MakeCamera();
        GameObject title = Obj("TTTT");
        title.AddComponent<TTTT>();
        for (int i = 0; i < 5; i++) Frame("TB" + i, title).AddComponent<TTTTmb>();

        GameObject sui = Obj("SUI", null, 500);
        sui.AddComponent<SUI>();
        // SUI gets thirty BU buttons, each with an opt child, then RESET, GET and BACK, a Canvas
        // text, and four digit sprites t0 to t3 that share ten st sprites.
        for (int i = 0; i < 30; i++)
        {
            GameObject bu = Frame("BU" + i, sui);
            Obj("opt", bu);
            bu.AddComponent<SBU>();
        }
        foreach (string n in new[] { "RESET", "GET", "BACK" }) Frame(n, sui).AddComponent<SUIsoB>();
        GameObject canvas = Obj("Canvas", sui);
        TextObj("Text", canvas);
        canvas.AddComponent<SText>();
        GameObject suin = Obj("SUIN", sui);
        for (int i = 0; i < 4; i++) Sprite("t" + i, suin);
        suin.AddComponent<SUIN>().st = Sprites("st", 10);

        GameObject gui = Obj("GUI", null, 500);
        // GBo1 to GBo6 sit at local x -150 and GB0, GB1 and BACK at 150. While GUI is at 500, that
        // puts them at world x 350 and 650.
        for (int i = 1; i <= 6; i++)
        {
            GameObject b = Frame("GBo" + i, gui, -150);
            b.AddComponent<SpriteRenderer>();
            b.AddComponent<GBU>();
        }
        foreach (string n in new[] { "GB0", "GB1", "BACK" }) Frame(n, gui, 150).AddComponent<GBUud>();
        GameObject pop = PopPrefab();
        GameObject speech = Engine.Prefab("Speech");
        speech.AddComponent<CanvasGroup>();
        speech.AddComponent<SABASE>();
        GameObject hoObj = Obj("HO", gui);
        hoObj.AddComponent<Animator>();
        HO ho = hoObj.AddComponent<HO>();
        // All six SEb fields share one array of fifteen references to the Pop prefab, and all six
        // SE fields share one array of sixteen references to Speech.
        ho.SEb1 = ho.SEb2 = ho.SEb3 = ho.SEb4 = ho.SEb5 = ho.SEb6 = Copies(pop, 15);
        ho.SE1 = ho.SE2 = ho.SE3 = ho.SE4 = ho.SE5 = ho.SE6 = Copies(speech, 16);
        TextObj("HOHOT", gui);
        gui.AddComponent<GUI>();

        // ZUI gets the TT text, eight Z sprites, five SUGOI sprites each under its own parent
        // named SUGOI<i>0, and the ZBU button.
        GameObject zui = Obj("ZUI", null, 500);
        zui.AddComponent<ZUI>();
        GameObject tt = Obj("TT", zui);
        TextObj("Text", tt);
        for (int i = 0; i < 8; i++) Sprite("Z" + i, zui).AddComponent<Z>();
        for (int i = 0; i < 5; i++) Sprite("SUGOI" + i, Obj("SUGOI" + i + "0", zui)).AddComponent<SUGOI>();
        Frame("ZBU", zui).AddComponent<ZBU>();
    }

    static GameObject Prefab<T>(string name) where T : MonoBehaviour
    {
        // The object comes from Engine.Prefab and then gets T added.
        GameObject go = Engine.Prefab(name);
        go.AddComponent<T>();
        return go;
    }

    // a prefab whose script needs another component on its object first (SpriteRenderer, Animator)
    static GameObject Prefab<TPart, T>(string name) where TPart : Component where T : MonoBehaviour
    {
        GameObject go = Engine.Prefab(name);
        go.AddComponent<TPart>();
        go.AddComponent<T>();
        return go;
    }

    // the captive's reaction pop, in the gallery and in the game
    static GameObject PopPrefab()
    {
        GameObject pop = Engine.Prefab("Pop");
        pop.AddComponent<CanvasGroup>();
        pop.AddComponent<Rigidbody2D>();
        pop.AddComponent<SABEF0>();
        return pop;
    }

    static void Game()
    {
        // Builds the Enemy, Wave, Damage and other prefabs first, then the scene objects whose
        // fields refer to them.
        MakeCamera();

        GameObject enemy = Engine.Prefab("Enemy");
        EnA en = enemy.AddComponent<EnA>();
        en.EF = Prefab<KDAME>("KDAME");
        en.UUU = Prefab<UUUU>("UUUU");
        Sprite("GEZI0", enemy);
        GameObject wave = Engine.Prefab("Wave");
        wave.AddComponent<WAVET>();
        TextObj("Text1", wave);
        TextObj("Text2", wave);
        GameObject damage = Engine.Prefab("Damage");
        damage.AddComponent<DameN>().Sp = Sprites("Sp", 60);
        for (int i = 1; i <= 4; i++) Sprite("d" + i, damage);

        GameObject main = Obj("MainSystem");
        MainSystem ms = main.AddComponent<MainSystem>();
        // Eight references to the one Enemy prefab.
        ms.EnUnit = Copies(enemy, 8);
        ms.EF = wave;
        main.AddComponent<DameSystem>().P = damage;

        GameObject result = Prefab<GEND>("Result");
        // The Result prefab's CCCC child holds the texts T1, N2, N3 and N4 that the tests read.
        GameObject cccc = Obj("CCCC", result);
        foreach (string n in new[] { "T1", "N2", "N3", "N4" }) TextObj(n, cccc);
        GameObject nameIn = Prefab<SpriteRenderer, NAMEo>("NameIn");
        nameIn.GetComponent<NAMEo>().st = Sprites("st", 1);
        GameObject nameOut = Prefab<SpriteRenderer, NAMEu>("NameOut");
        nameOut.GetComponent<NAMEu>().st = Sprites("st", 1);
        GameObject pop = PopPrefab();
        GameObject speech = Prefab<SpriteRenderer, SA>("GameSpeech");

        GameObject infoObj = Obj("Info");
        Info info = infoObj.AddComponent<Info>();
        info.EF = Prefab<EFinfo>("InfoOrb");
        info.EFm = Prefab<EFmuti>("WhipHit");
        info.GE = Sprites("GE", 11);
        // NA holds Complete, NameIn and NameOut, in that order.
        info.NA = new[] { Prefab<SpriteRenderer, KANZEN>("Complete"), nameIn, nameOut };
        info.BB = result;
        // HORYO sits at local x 123 under Info, which is at the origin.
        GameObject horyoObj = Obj("HORYO", infoObj, 123);
        horyoObj.AddComponent<Animator>();
        HORYO horyo = horyoObj.AddComponent<HORYO>();
        horyo.SEb1 = horyo.SEb2 = horyo.SEb3 = horyo.SEb4 = horyo.SEb5 = horyo.SEb6 = Copies(pop, 15);
        horyo.SE1 = horyo.SE2 = horyo.SE3 = horyo.SE4 = horyo.SE5 = horyo.SE6 = Copies(speech, 16);
        Sprite("GEZIa", infoObj);
        Sprite("GEZIb", infoObj);

        GameObject sparkle = Prefab<SpriteRenderer, EFhoshi>("Sparkle");
        GameObject choice = Engine.Prefab("Choice");
        choice.AddComponent<APD>().st = Sprites("st", 21);
        GameObject texts = Obj("TEXTS", choice);
        texts.AddComponent<TEXTS>();
        for (int i = 0; i < 3; i++) TextObj("t" + i, texts);
        for (int i = 0; i < 3; i++) Sprite("Icon" + i, choice);
        // Each of the three OPT buttons gets the same Sparkle prefab.
        for (int i = 0; i < 3; i++) Frame("OPT" + i, choice).AddComponent<OPT>().EF = sparkle;
        GameObject memo = Prefab<BMEMO>("Memo");
        TextObj("BT", Obj("BTE", memo));

        GameObject ui = Obj("UI");
        for (int n = 0; n < 14; n++)
        {
            // Two columns of seven: MB0 to MB6 at x -195.5 and MB7 to MB13 at -162.5, each row 33
            // lower from y 99. So MB9 is at (-162.5, 33). These frames use a lowercase "waku"
            // child.
            GameObject mb = Frame("MB" + n, ui, n > 6 ? -195.5f + 33 : -195.5f, n <= 6 ? 99 - 33 * n : 99 - 33 * (n - 7), "waku");
            mb.AddComponent<SpriteRenderer>();
            mb.AddComponent<MBS>().ME = memo;
        }
        UI uiScript = ui.AddComponent<UI>();
        uiScript.apd = choice;
        uiScript.st = Sprites("st", 18);
        // Fourteen prefabs, in this order.
        uiScript.EF = new[]
        {
            Prefab<MADAN>("MADAN"), Prefab<Fire>("Fire"), Prefab<SANDA>("SANDA"), Prefab<HURIZU>("HURIZU"),
            Prefab<KMADAN>("KMADAN"), Prefab<Animator, HOHASIRA>("HOHASIRA"), Prefab<SANDAB>("SANDAB"),
            Prefab<Animator, BURIZA>("BURIZA"), Prefab<MAUZU>("MAUZU"), Prefab<KUROKAMI>("KUROKAMI"),
            Prefab<KOUSOKU>("KOUSOKU"), Prefab<SINOYA>("SINOYA"), Prefab<SpriteRenderer, HELL>("HELL"), Prefab<GUNGUNI>("GUNGUNI")
        };

        GameObject num = Obj("NumSystem");
        NumSystem ns = num.AddComponent<NumSystem>();
        ns.st = Sprites("st", 10);
        ns.st2 = Sprites("st2", 10);
        // Digit sprites M1 to M6 and I1 to I6, then K1 and K2, H1 to H3 and Mu1 to Mu3. The tests
        // read their sprite names as numbers.
        foreach (string n in new[] { "M", "I" })
        {
            for (int i = 1; i <= 6; i++) Sprite(n + i, num);
        }
        foreach (string n in new[] { "K1", "K2", "H1", "H2", "H3", "Mu1", "Mu2", "Mu3" }) Sprite(n, num);

        Obj("Magic").AddComponent<Magic>().EF = Prefab<MANO>("MANO");
        Obj("PMagic").AddComponent<PMagic>().EF = new[]
        {
            Prefab<Animator, METEO>("METEO"), Prefab<MANOKEKKAI>("MANOKEKKAI"), Prefab<KAENDAN>("KAENDAN"),
            Prefab<SpriteRenderer, INAMITI>("INAMITI"), Prefab<EFmana>("EFmana")
        };
        // Auto sits at (-179, -132) with the children WAKU and au.
        GameObject auto = Obj("Auto", null, -179, -132);
        auto.AddComponent<Auto>();
        Obj("WAKU", auto);
        Obj("au", auto);
    }
}
