// Stand-in for the Unity player. It holds, built in code, what the scene files and the Hero prefab
// would hold (objects, their components, the wired inspector fields; art and sound are blank
// placeholders), loads a scene as Unity does, and turns typed lines into clicks.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Zenject;

public static class Player
{
    //the loaded scene: its index, root objects, scripts, and its buttons by the method they call
    public static int scene;
    static int loads;
    static readonly List<GameObject> roots = new List<GameObject>();
    static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
    static readonly Dictionary<string, Action> buttons = new Dictionary<string, Action>();
    static GameInstaller installer => Find<GameInstaller>();

    //what the console has shown
    static int shownLoads;
    static Dictionary<GameObject, string> screen = new Dictionary<GameObject, string>();
    static bool quit;

    static Player()
    {
        SceneManager.loader = Load;
        Resources.assets["Prefabs/Hero"] = HeroPrefab();
    }

    public static T Find<T>() where T : MonoBehaviour => (T)scripts.Find(s => s is T);

    public static void Click(string method) => buttons[method]();

    /// <summary>
    /// Drops the old scene and makes the new one, runs its installers and fills [Inject] members, then
    /// calls every Awake, then every Start.
    /// </summary>
    public static void Load(int index)
    {
        // The new scene is built inside this call, unlike Unity's SceneManager.LoadScene, which
        // finishes loading in the next frame; code that runs after a LoadScene call here already
        // sees the new scene's objects and its Start has already run.
        roots.Clear();
        scripts.Clear();
        buttons.Clear();
        scene = index;
        loads++;
        if (index == 0)
        {
            Menu();
        }
        else
        {
            Game();
        }
        DiContainer container = new DiContainer();
        foreach (MonoBehaviour script in scripts)
        {
            if (script is MonoInstaller installer)
            {
                container.Inject(installer);
                installer.InstallBindings();
            }
        }
        scripts.ForEach(container.Inject);
        // Only Awake and Start are called, Awake on every script before any Start; unlike Unity,
        // OnEnable is never called and no Update runs, since no frame ever passes.
        scripts.ForEach(s => Call(s, "Awake"));
        scripts.ForEach(s => Call(s, "Start"));
    }

    static void Call(MonoBehaviour script, string message)
    {
        script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, null);
    }

    static void Menu()
    {
        Transform canvas = Root("Canvas");
        Mamu mamu = Script<Mamu>("Mamu");
        mamu.audioSource = mamu.gameObject.AddComponent<AudioSource>();
        mamu.howtoplaypanel = Ui<Image>("howtoplaypanel", canvas).gameObject;
        mamu.howtoplaypanel.SetActive(false);
        Buttons(mamu, "InToGame", "InToHardGame", "OpenView", "CloseView", "ExitGame");
    }

    static void Game()
    {
        Root("Main Camera").gameObject.AddComponent<Camera>();
        Transform canvas = Root("Canvas");
        GameManager gm = Script<GameManager>("GameManager");
        gm.Bgaudio = gm.gameObject.AddComponent<AudioSource>();
        gm.Bgaudio.volume = 0;
        gm.audioSource = gm.gameObject.AddComponent<AudioSource>();
        gm.myaudio = new[] { new AudioClip { name = "select" }, new AudioClip { name = "duel" } };
        gm.year = Ui<Text>("year", canvas);
        gm.myArmyText = Ui<Text>("myArmyText", canvas);
        gm.thstArmyText = Ui<Text>("thstArmyText", canvas);
        gm.downShowText = Ui<Text>("downShowText", canvas);
        gm.onEnemy = Ui("onEnemy", canvas).gameObject;
        gm.buttons = new RectTransform[3];
        string[] policies = { "ZhaoMuButton", "ZhengbingButton", "JingLianButton" };
        for (int i = 0; i < 3; i++)
        {
            gm.buttons[i] = Ui(policies[i], canvas);
            gm.buttons[i].position = new Vector3(200 * i - 200, -400, 0);
        }

        gm.startmon = Ui<Image>("startmon", canvas).gameObject;
        Transform start = gm.startmon.transform;
        gm.yourwulitext = Ui<Text>("yourwulitext", start);
        gm.yourzhilitext = Ui<Text>("yourzhilitext", start);
        gm.shengyutext = Ui<Text>("shengyutext", start);
        gm.inputField = Ui<InputField>("inputField", start);
        gm.yournametytext = gm.inputField.textComponent = Ui<Text>("yournametytext", gm.inputField.transform);

        gm.endpanel = Ui<Image>("endpanel", canvas).gameObject;
        gm.endpanel.SetActive(false);
        gm.chijitext = Ui<Text>("chijitext", gm.endpanel.transform);
        gm.counttext = Ui<Text>("counttext", gm.endpanel.transform);
        gm.endreason = Ui<Text>("endreason", gm.endpanel.transform);

        gm.howtoplayimage = Ui<Image>("howtoplayimage", canvas);
        gm.howtoplayimage.sprite = new Sprite { name = "howtoplay01" };
        gm.howtoplayimage.gameObject.SetActive(false);
        gm.howtoplay02 = new Sprite { name = "howtoplay02" };

        GameInstaller installer = Script<GameInstaller>("GameInstaller");
        installer.HeroMon = Ui("HeroMon", canvas);
        installer.HeroMon.position = new Vector3(-300, 0, 0);
        installer.ThatMon = Ui("ThatMon", canvas);
        installer.ThatMon.position = new Vector3(300, 0, 0);
        installer.JianTou = Ui("JianTou", canvas);
        installer.JianTou.position = new Vector3(-1000, 0, 0);
        installer.Gou = Ui("Gou", canvas);
        installer.Gou.position = gm.buttons[0].position;

        Buttons(gm, "Addwuli", "Addzhili", "AllWuLi", "AllZhiLi", "FuWei", "InToGame", "ZhiDaoLe",
            "ZhaoMuButton", "ZhengbingButton", "JingLianButton", "ChangDay", "Restart", "BackToManu");
    }

    //the asset Prefabs/Hero
    static GameObject HeroPrefab()
    {
        RectTransform hero = Ui("Hero", null);
        SetHero card = hero.gameObject.AddComponent<SetHero>();
        card.HeroName = Ui<Text>("HeroName", hero);
        card.HeroNum = Ui<Text>("HeroNum", hero);
        card.HeroEquip = Ui<Text>("HeroEquip", hero);
        card.HeroWeapen = Ui<Text>("HeroWeapen", hero);
        return hero.gameObject;
    }

    static Transform Root(string name)
    {
        GameObject go = new GameObject(name);
        roots.Add(go);
        return go.transform;
    }

    static T Script<T>(string name) where T : MonoBehaviour, new()
    {
        T script = Root(name).gameObject.AddComponent<T>();
        scripts.Add(script);
        return script;
    }

    static RectTransform Ui(string name, Transform parent)
    {
        GameObject go = new GameObject(name, typeof(RectTransform));
        go.transform.SetParent(parent);
        return (RectTransform)go.transform;
    }

    static T Ui<T>(string name, Transform parent) where T : Component, new() => Ui(name, parent).gameObject.AddComponent<T>();

    //a button calls its method by name
    static void Buttons(MonoBehaviour target, params string[] methods)
    {
        foreach (string method in methods)
        {
            buttons[method] = (Action)Delegate.CreateDelegate(typeof(Action), target, method);
        }
    }

    static void Main()
    {
        Application.quitting += () => quit = true;
        Load(0);
        Show();
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            string[] words = line.Trim().Split(' ', 2);
            if (words.Length == 1 && buttons.TryGetValue(words[0], out Action click))
            {
                click();
            }
            else if (words.Length == 2 && words[0] == "name" && installer != null)
            {
                Find<GameManager>().inputField.text = words[1];
            }
            else if (words.Length == 2 && installer != null && Card(words[0], words[1]) is SetHero card)
            {
                card.ClickHero();
            }
            else
            {
                Console.WriteLine("  usage: one a line, a button (" + string.Join(", ", buttons.Keys) + ")" +
                    (installer != null ? ", name TEXT, my N or enemy N" : ""));
                continue;
            }
            Show();
        }
    }

    /// <summary>Prints the scene when it is new, each shown text or picture that changed, and both hero columns.</summary>
    static void Show()
    {
        if (shownLoads != loads)
        {
            shownLoads = loads;
            screen.Clear();
            Console.WriteLine("  scene " + scene);
        }
        Dictionary<GameObject, string> now = new Dictionary<GameObject, string>();
        roots.ForEach(root => Walk(root.transform, now));
        foreach (KeyValuePair<GameObject, string> kv in now)
        {
            screen.TryGetValue(kv.Key, out string old);
            if (kv.Value == old)
            {
                continue;
            }
            if (kv.Key.GetComponent<Image>() != null)
            {
                Console.WriteLine("  " + kv.Key.name + (kv.Value == "" ? " shown" : ": " + kv.Value));
            }
            else if (kv.Value != "")
            {
                string added = old != null && kv.Value.StartsWith(old) ? kv.Value.Substring(old.Length).TrimStart('\n') : kv.Value;
                Console.WriteLine("  " + kv.Key.name + ": " + added.Replace("\n", "\n    "));
            }
        }
        foreach (GameObject go in screen.Keys)
        {
            if (!now.ContainsKey(go) && go.GetComponent<Image>() != null)
            {
                Console.WriteLine("  " + go.name + " hidden");
            }
        }
        screen = now;
        if (installer != null)
        {
            Console.WriteLine("  my: " + Column(installer.HeroMon));
            Console.WriteLine("  enemy: " + Column(installer.ThatMon));
        }
    }

    //shown texts and pictures, less the hero cards, which the columns show
    static void Walk(Transform t, Dictionary<GameObject, string> now)
    {
        GameObject go = t.gameObject;
        if (!go.activeSelf || go.GetComponent<SetHero>() != null)
        {
            return;
        }
        Text text = go.GetComponent<Text>();
        Image image = go.GetComponent<Image>();
        if (text != null || image != null)
        {
            now[go] = text != null ? text.text : image.sprite?.name ?? "";
        }
        for (int i = 0; i < t.childCount; i++)
        {
            Walk(t.GetChild(i), now);
        }
    }

    //the card of the N-th hero, from 1, in your column or the enemy's
    static SetHero Card(string side, string number)
    {
        Transform column = side == "my" ? installer.HeroMon : side == "enemy" ? installer.ThatMon : null;
        if (column == null || !int.TryParse(number, out int n) || n < 1 || n > column.childCount)
        {
            return null;
        }
        return column.GetChild(n - 1).GetComponent<SetHero>();
    }

    static string Column(Transform column)
    {
        List<string> heroes = new List<string>();
        for (int i = 0; i < column.childCount; i++)
        {
            SetHero hero = column.GetChild(i).GetComponent<SetHero>();
            heroes.Add(string.Join(" ", i + 1, hero.HeroName.text, hero.HeroNum.text, hero.HeroEquip.text, hero.HeroWeapen.text).Trim());
        }
        return heroes.Count == 0 ? "-" : string.Join(" | ", heroes);
    }
}
