/*
 * Builds each scene in code. Register maps scene names to builders that Engine.Load runs after
 * clearing the old objects. The title builder wires the title manager's buttons and volume
 * sliders. The game builder makes the four bars, the borders, the canvas panels, the skill cards
 * and the enemy prefabs, and hands them to GameManager and NomalStage; hard picks the longer enemy
 * list. Prefabs are made as ordinary objects and then taken out of the scene, so they only serve
 * as templates for Instantiate. Find, Frames and Click are the helpers Program uses to drive a
 * loaded scene.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.Events;
using UnityEngine.UI;

// The scenes and prefabs that the editor would hold, with the names the scripts look up.
public static class Scenes
{
    /// <summary>
    /// One mixer is shared by every scene, so volumes set on the title carry into a game scene, and
    /// Show reads BGM and SE from it.
    /// </summary>
    public static AudioMixer mixer = new AudioMixer();
    /// <summary>
    /// Set only when a game scene is built, to the enemykeeper prefab, which stays out of the scene
    /// list.
    /// </summary>
    public static GameObject keeper;
    /// <summary>
    /// Fifteen names, matched by index with skillchoicenum, button and SkillImage in Game; each
    /// name gives a card prefab and an "Icon" prefab.
    /// </summary>
    public static string[] skills =
    {
        "SideSpeed10", "SideSpeed20", "SideSpeed30", "BarSpeed10", "BarSpeed20", "BarSpeed30", "Time2", "Time5",
        "BallSpeed10", "BallSpeed20", "SideGards", "BarLong05", "BarLong08", "SideLong05", "SideLong08"
    };

    public static void Register()
    {
        Engine.scenes["Title"] = Title;
        Engine.scenes["SampleScene"] = () => Game(false);
        Engine.scenes["HardMode"] = () => Game(true);
    }

    // An active object by its number or name (a copy answers to its prefab's name too).
    public static GameObject Find(string name)
    {
        // A non-numeric name leaves id at 0, and object ids start at 1, so such a name matches by
        // name only. For example, "5" matches object 5 or an object named "5".
        int.TryParse(name, out int id);
        // The first active match in creation order wins. Null comes back if nothing matches.
        return Engine.objects.Find(o => o.activeInHierarchy && (o.id == id || o.name == name || o.name == name + "(Clone)"));
    }

    public static void Frames(int n, params KeyCode[] held)
    {
        for (int i = 0; i < n && !Engine.quit; i++)
        {
            // The same keys are held in every frame of the run. GetKeyDown compares against the
            // keys of the previous frame, so it fires only in the first frame. A key held in the
            // last frame of one command is not new in the first frame of the next, unless a
            // "frames 1" comes between them.
            Engine.keys = held.ToHashSet();
            // Each frame is a fixed 1/60 second before time scaling, so "frames 60" advances one
            // second when timeScale is 1.
            Engine.Step(1 / 60f);
        }
        // Keys are released after the run, so the next command starts with none held.
        Engine.keys.Clear();
    }

    public static void Click(string name)
    {
        // The listeners run at once, outside any frame. A scene change they ask for waits until
        // the next Step finishes.
        Find(name).GetComponent<Button>().onClick.Invoke();
    }

    /// <summary>
    /// x and y are local to parent. With no parent they are also the world position, as for the
    /// canvases at (960, 540).
    /// </summary>
    static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0)
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    /// <summary>
    /// The object and its children leave the scene list, so nothing updates or finds them until
    /// Instantiate copies them.
    /// </summary>
    static GameObject Prefab(string name, string tag = "Untagged")
    {
        return Engine.Prefab(new GameObject(name) { tag = tag });
    }

    static void Button(string name, Transform parent, UnityAction call)
    {
        Make(name, parent).AddComponent<Button>().onClick.AddListener(call);
    }

    /// <summary>
    /// Panels start hidden. Turning one on later sends OnEnable to UIdowneffect and down the
    /// panel's subtree.
    /// </summary>
    static GameObject Panel(string name, Transform parent)
    {
        var p = Make(name, parent);
        p.SetActive(false);
        p.AddComponent<UIdowneffect>();
        return p;
    }

    static Text Label(string name, Transform parent, string text)
    {
        var t = Make(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    static void Title()
    {
        var mane = Make("TitleMane").AddComponent<TitleMane>();
        mane.audioMixer = mixer;
        var canvas = Make("Canvas", null, 960, 540).transform;
        // Yes and No are made under hardwindow, so they stay hidden, and Find cannot reach them,
        // until the window is shown.
        mane.hardwindow = Panel("hardwindow", canvas);
        Button("Yes", mane.hardwindow.transform, mane.yes);
        Button("No", mane.hardwindow.transform, mane.no);
        Button("Start", canvas, mane.GameStart);
        Button("Quit", canvas, mane.EndGame);
        Make("BGM", canvas).AddComponent<Slider>().onValueChanged.AddListener(mane.setBGM);
        Make("SE", canvas).AddComponent<Slider>().onValueChanged.AddListener(mane.setSE);
    }

    /// <summary>
    /// Makes a bar tagged Player with its width along x, turned by angle degrees; the side bars use
    /// 90. The behaviour is added last, so the body, sound and animator already exist when its
    /// OnEnable runs.
    /// </summary>
    static T Bar<T>(string name, float x, float y, float width, float angle) where T : MonoBehaviour, new()
    {
        var go = Make(name, null, x, y);
        go.tag = "Player";
        go.transform.localScale = new Vector3(width, 1, 1);
        go.transform.rotation = Quaternion.Euler(0, 0, angle);
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<AudioSource>();
        go.AddComponent<Animator>();
        return go.AddComponent<T>();
    }

    static void Game(bool hard)
    {
        var gm = Make("GameObject");
        var m = gm.AddComponent<GameManager>();
        var stage = gm.AddComponent<NomalStage>();
        // The music starts playing at build time, and Show finds it through this object's name.
        gm.AddComponent<AudioSource>().Play();

        m.barU = Bar<Player>("PlayerU", 0, 9, 5, 0).gameObject;
        m.barD = Bar<Player>("PlayerD", 0, -9, 5, 0).gameObject;
        m.barL = Bar<PlayerU>("PlayerL", -8, 0, 6, 90).gameObject;
        m.barR = Bar<PlayerU>("PlayerR", 8, 0, 6, 90).gameObject;
        // The borders sit at ±10.5, just past the top and bottom bars at ±9.
        m.booderU = Make("booderU", null, 0, 10.5f);
        m.booderU.AddComponent<booder>();
        m.booderD = Make("booderD", null, 0, -10.5f);
        m.booderD.AddComponent<booder>();
        Make("amb", null, 0, 13).AddComponent<amb>();
        Make("amb", null, 0, -13).AddComponent<amb>();

        // The sound and effect prefabs are made first so the ball and enemy fields below can point
        // at them.
        var hit = Prefab("hitse");
        hit.AddComponent<AudioSource>();
        hit.AddComponent<Delete5s>();
        var warn = Prefab("warningse");
        warn.AddComponent<AudioSource>();
        warn.AddComponent<SEkeikoku>();
        var effect = Prefab("effect");
        effect.AddComponent<DeleteEffect3>();
        var fade = Prefab("DeleteEffect");
        fade.AddComponent<Animator>();
        fade.AddComponent<DeleteEffect>();

        var ball = Prefab("ball", "ball").AddComponent<Ball>();
        ball.gameObject.AddComponent<Rigidbody2D>();
        ball.gameObject.AddComponent<AudioSource>();
        ball.DeleteEffect = fade;
        ball.effect = effect;
        m.ball = ball.gameObject;
        m.SideGard = Prefab("SideGard", "gard");

        var cv = Make("Canvas", null, 960, 540);
        // The manager and the stage share one Canvas component.
        m.canvas = stage.canvas = cv.AddComponent<Canvas>();
        m.timeText = Label("Time", cv.transform, "");
        m.turnText = Label("Turn", cv.transform, "");
        m.spaceenter = Label("Space", cv.transform, "Spaceで発射");
        m.Gametitle = Panel("Gametitle", cv.transform);
        Button("Restart", m.Gametitle.transform, m.Restart);
        Button("Title", m.Gametitle.transform, m.TitleBack);
        m.Gamepose = Panel("Gamepose", cv.transform);
        Button("Resume", m.Gamepose.transform, m.resume);
        Button("Restart", m.Gamepose.transform, m.Restart);
        Button("Title", m.Gamepose.transform, m.TitleBack);
        m.GameClear = Panel("GameClear", cv.transform);
        m.GameClear.AddComponent<ClearEffect>();
        m.totaltimetext = Label("TotalTime", m.GameClear.transform, "");
        Button("Title", m.GameClear.transform, m.TitleBack);
        var hp = Make("HP", cv.transform, 0, 480).AddComponent<Slider>();

        // Counts per skill, matched by index with skills. They sum to 29, so Skillcard gets 30
        // slots.
        m.skillchoicenum = new[] { 3, 2, 1, 3, 2, 1, 3, 1, 3, 2, 2, 2, 1, 2, 1 };
        m.Skillcard = new int[m.skillchoicenum.Sum() + 1];
        m.button = new ButtonTest[15];
        m.SkillImage = new GameObject[15];
        m.SkillImagePosition = new Vector3[12];
        for (int i = 0; i < 15; i++)
        {
            var card = Prefab(skills[i], "skill");
            card.AddComponent<Button>();
            m.button[i] = card.AddComponent<ButtonTest>();
            m.SkillImage[i] = Prefab(skills[i] + "Icon", "skillimage");
        }
        for (int i = 0; i < 12; i++)
        {
            // Twelve icon slots 150 apart along y 60: slot 0 is at x 100 and slot 11 at x 1750.
            m.SkillImagePosition[i] = new Vector3(100 + 150 * i, 60, 0);
        }

        var e = Prefab("enemy", "enemy").AddComponent<enemy>();
        e.DeleteEffect = effect;
        e.SE = hit;
        var e1 = Prefab("enemy1", "enemy").AddComponent<enemy1>();
        e1.enemy = e.gameObject;
        e1.SE = hit;
        var e2 = Prefab("enemy2", "enemy").AddComponent<enemy2>();
        e2.SE = hit;
        var e3 = Prefab("enemy3", "enemy").AddComponent<enemy3>();
        // enemy3 and enemy3u point their enemy field at their own prefab, while enemy1 points at
        // the plain enemy prefab.
        e3.enemy = e3.gameObject;
        e3.SE = hit;
        e3.DeleteEffect = effect;
        var e3u = Prefab("enemy3u", "enemy").AddComponent<enemy3u>();
        e3u.enemy = e3u.gameObject;
        e3u.SE = hit;
        e3u.DeleteEffect = effect;
        var e4 = Prefab("enemy4", "enemy").AddComponent<enemy4>();
        e4.SE = hit;
        var e4u = Prefab("enemy4u", "enemy").AddComponent<enemy4u>();
        e4u.SE = hit;
        var e5 = Prefab("enemy5", "enemy").AddComponent<enemy5>();
        var e5u = Prefab("enemy5u", "enemy").AddComponent<enemy5u>();
        e5u.gameObject.AddComponent<Animator>();
        // e5 and e5u are different types with the same field names, so the fields are set by name
        // through reflection. A name a type lacks makes GetField return null, and SetValue then
        // throws.
        foreach (var boss in new MonoBehaviour[] { e5, e5u })
        {
            boss.gameObject.AddComponent<AudioSource>();
            var f = boss.GetType();
            f.GetField("enemy").SetValue(boss, e.gameObject);
            f.GetField("enemy1").SetValue(boss, e1.gameObject);
            f.GetField("enemy2").SetValue(boss, e2.gameObject);
            f.GetField("enemy3").SetValue(boss, e3.gameObject);
            f.GetField("SE").SetValue(boss, warn);
            f.GetField("attackse").SetValue(boss, hit);
            f.GetField("DeleteEffect").SetValue(boss, effect);
            f.GetField("HPbar").SetValue(boss, hp);
        }
        keeper = Prefab("enemykeeper");
        keeper.AddComponent<enemykeeper>();

        stage.hard = hard;
        // Normal mode gets six enemy prefabs, ending with the e5 boss. Hard mode gets twelve,
        // repeating some and ending with e5u.
        stage.enemy = hard
            ? new MonoBehaviour[] { e, e1, e2, e3, e4, e5, e3u, e2, e4u, e1, e, e5u }.Select(c => c.gameObject).ToArray()
            : new MonoBehaviour[] { e, e1, e2, e3, e4, e5 }.Select(c => c.gameObject).ToArray();
        var warning = Prefab("WARNING");
        warning.AddComponent<Text>().text = "WARNING";
        warning.AddComponent<WARNING>();
        stage.text = warning;
        stage.bosstext = Prefab("BOSSBATTLE");
        stage.bosstext.AddComponent<BOSSBATTLETEXT>();
    }
}
