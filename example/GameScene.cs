using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// What the game scene and its prefabs hold, as blank placeholders, with the inspector's values: the GUI
/// holder; the board (columns at x -8..8, rows down from y 0) with its ceiling, walls and weapon (y -11);
/// the pots below it, the pinball table below them; the HUD, sounds and popups.
/// </summary>
public static class GameScene
{
    public const int Colours = 6;
    public static GameObject flipper;

    public static GuiBasePrefabs Ui()
    {
        GameObject holder = new GameObject("GuiBasePrefabs");
        holder.SetActive(false);
        GuiBasePrefabs prefabs = holder.AddComponent<GuiBasePrefabs>();
        prefabs.GuiCamera = Child<Camera>(holder, "GuiCamera");
        prefabs.uiRoot2D = Child<UIRoot>(holder, "UIRoot");
        prefabs.floatingTextPrefab = GameObject.CreatePrefab("FloatingText").AddComponent<TextAnimation>();
        prefabs.floatingTextRedPrefab = GameObject.CreatePrefab("FloatingTextRed").AddComponent<TextAnimation>();
        prefabs.screenShotPopupPrefab = GameObject.CreatePrefab("Screenshot").AddComponent<Screenshot>();
        GuiBase.GuiPrefabs = null;
        holder.SetActive(true);
        return prefabs;
    }

    /// <summary>
    /// Builds the scene and starts the level as the game kind has it: The.nextLevel, or the DevLevel in Dev.
    /// </summary>
    public static GameLogic Play(LevelConfig level, GameKind kind = GameKind.Campaign)
    {
        The.gameKind = kind;
        The.nextLevel = level;
        Camera camera = At<Camera>("Main Camera", null, 0, -5, -10);
        camera.orthographicSize = 10;
        Camera.SetMain(camera);
        SoundFxManager fx = Child<SoundFxManager>(null, "SoundFx");
        foreach (FieldInfo f in typeof(SoundFxManager).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
        {
            f.SetValue(fx, new AudioClip { name = f.Name });
        }
        Prefabs();
        GameObject go = new GameObject("GameLogic");
        go.SetActive(false);
        GameLogic logic = go.AddComponent<GameLogic>();
        logic.DevLevel = level;
        logic.Board = At<Transform>("Board", null, -8, 0);
        for (int x = -9; x < 10; x++)
        {
            At<Transform>("Ceil", logic.Board, x, 1).gameObject.AddComponent<CircleCollider2D>().gameObject.layer = LayerMask.NameToLayer("Ceil");
        }
        logic.Weapon = logic.BulletSpawn = At<Transform>("Weapon", null, 0, -11);
        logic.SpareBullet = At<Transform>("SpareBullet", null, 1.5f, -11.5f);
        logic.spareBulletsDirection = new Vector2(0.8f, 0);
        logic.LeftBorder = At<Transform>("LeftBorder", null, -8.65f, -5);
        logic.RightBorder = At<Transform>("RightBorder", null, 8.65f, -5);
        logic.LeftBorder.localScale = logic.RightBorder.localScale = new Vector3(0.5f, 1, 1);
        logic.BottomBorder = At<Transform>("BottomBorder", null, 0, -15);
        At<BoxCollider>("AimingCollider", null, 0, -5.5f).size = new Vector3(18, 14, 1);
        At<BoxCollider>("BoardCollider", null, 0, -4).size = new Vector3(17, 9, 1);
        At<BoxCollider>("ChangeColor", null, 1.5f, -11.5f, -1).size = new Vector3(1.5f, 1.5f, 1);
        logic.pots = new GameObject("Pots");
        CollectorType[] pots = { CollectorType.Small, CollectorType.Big, CollectorType.Medium };
        for (int i = 0; i < 3; i++)
        {
            Pot pot = At<Pot>(pots[i] + "Pot", logic.pots.transform, (i - 1) * 5.67f, -13);
            pot.type = pots[i];
            Trigger(pot, 5.67f);
        }
        Gui(Table(logic));
        logic.prefabConfig = Popups();
        The.campaigns.levels = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "levels"), "*.json")
            .Select(file => LevelConfig.Deserialize(File.ReadAllText(file))).ToList();
        go.SetActive(true);
        return logic;
    }

    /// <summary>
    /// A blank placeholder of each of the game's popups.
    /// </summary>
    public static List<PrefabConfig> Popups()
    {
        return typeof(IngamePopup).Assembly.GetTypes().Where(typeof(IngamePopup).IsAssignableFrom)
            .Select(type => new PrefabConfig { popup = (IngamePopup)Parts(GameObject.CreatePrefab(type.Name).AddComponent(type)) }).ToList();
    }

    /// <summary>
    /// The pinball table: spawn points over three columns of scoring zones, a flipper, and below them the
    /// zone that ends a ball.
    /// </summary>
    private static Paddle Table(GameLogic logic)
    {
        Transform table = new GameObject("PinballTable").transform;
        logic.PinballCameraPlace = At<Transform>("PinballCameraPlace", table, 0, -27, -10);
        logic.pinballBounds = At<CircleCollider2D>("PinballBounds", table, 0, -27);
        logic.pinballBounds.radius = 10;
        logic.PinballSpawnPoints = new[] { -3f, 0, 3 }.Select(x => At<CircleCollider2D>("Spawn", table, x, -20).transform).ToArray();
        string[] zones = { "Pulkis", "MiddleBox", "SideBump", "BlueLED", "BlueArrowBottom", "SideHole", "BottomBorder" };
        Component[] zone = zones.Select((type, i) => Zone(table, type, i < 6 ? (i % 3 - 1) * 3 : 0, -23 - i / 3 * 3 - i / 6 * 4)).ToArray();
        zone[1].gameObject.AddComponent<Animator>();
        zone[1].gameObject.AddComponent<AnimationTrigger>();
        Set(zone[1], "particles", zone[1].gameObject.AddComponent<ParticleSystem>());
        Set(zone[6], "killsBall", true);
        Trigger(zone[6], 20);
        Paddle paddle = At<Paddle>("Paddle", table, 0, -30);
        paddle.angle = 30;
        paddle.gameObject.AddComponent<Rigidbody2D>().isKinematic = true;
        paddle.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(4, 0.4f);
        return paddle;
    }

    private static Component Zone(Transform table, string type, float x, float y)
    {
        Component zone = At<Transform>(type, table, x, y).gameObject.AddComponent(typeof(GameLogic).Assembly.GetType("Scores"));
        Set(zone, "type", Enum.Parse(typeof(PinballScoresType), type));
        Trigger(zone, 2);
        return zone;
    }

    private static void Gui(Paddle paddle)
    {
        GameObject holder = new GameObject("GameGui");
        holder.SetActive(false);
        GameGui gui = (GameGui)Parts(holder.AddComponent<GameGui>());
        gui.boosterButtons = Enum.GetNames(typeof(SpellKind)).Select(name => Child<UIButton>(holder, name)).ToArray();
        gui.pinballControls = Child<Transform>(holder, "PinballControls").gameObject;
        PaddleController controller = Child<PaddleController>(gui.pinballControls, "Flipper");
        controller.paddle = paddle;
        flipper = controller.gameObject;
        holder.SetActive(true);
    }

    /// <summary>
    /// Aim dots, a bullet per colour, a normal and a linked candy per colour and the explosive one, each
    /// candy with a plain sprite for the editor.
    /// </summary>
    public static GamePrefabs Prefabs()
    {
        GamePrefabs prefabs = Child<GamePrefabs>(null, "GamePrefabs");
        prefabs.Aim = Sprite("Aim");
        prefabs.AimBig = Sprite("AimBig");
        prefabs.Bullet = Enumerable.Range(0, Colours + 1).Select(c => Sprite("Bullet").AddComponent<Bullet>().gameObject).ToArray();
        // A placeholder for each item kind the board and the editor's palette ask for; a Random one serves every colour.
        for (int c = 1; c <= Colours; c++)
        {
            Item(prefabs, ItemKind.Normal, (ColorKind)c, typeof(NormalCandy));
            Item(prefabs, ItemKind.Linked, (ColorKind)c, typeof(LinkedCandy));
        }
        Item(prefabs, ItemKind.Explosive, ColorKind.Random, typeof(ExplosiveCandy));
        foreach (ItemKind kind in new[] { ItemKind.Normal, ItemKind.Linked, ItemKind.Bomb, ItemKind.Lock, ItemKind.Infected, ItemKind.HiddenColor, ItemKind.Death, ItemKind.Obstacle, ItemKind.AnyColor })
        {
            Item(prefabs, kind, ColorKind.Random, typeof(NormalCandy));
        }
        return prefabs;
    }

    private static void Item(GamePrefabs prefabs, ItemKind kind, ColorKind color, Type candy)
    {
        GameObject prefab = Sprite(kind + " " + color);
        prefab.AddComponent(candy);
        prefab.AddComponent<CircleCollider2D>();
        prefab.layer = LayerMask.NameToLayer("Candy");
        GameObject editor = Sprite(kind + " " + color);
        editor.GetComponent<SpriteRenderer>().color = EnumHelper.GetColor(color);
        prefabs.items.Add(new GamePrefabs.Item { kind = kind, color = color, prefab = prefab, editorPrefab = editor });
    }

    private static GameObject Sprite(string name)
    {
        return GameObject.CreatePrefab(name).AddComponent<SpriteRenderer>().gameObject;
    }

    /// <summary>
    /// Gives each component or GameObject field of the object (labels, buttons, panels) a child of the
    /// field's name, whose own such fields get children in turn.
    /// </summary>
    public static Component Parts(Component owner)
    {
        foreach (FieldInfo f in owner.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            Type type = f.FieldType == typeof(GameObject) ? typeof(Transform) : f.FieldType;
            if (!typeof(Component).IsAssignableFrom(type)) continue;
            Component part = Parts(Child(owner.gameObject, f.Name, type));
            f.SetValue(owner, type == f.FieldType ? part : part.gameObject);
        }
        return owner;
    }

    private static void Trigger(Component owner, float width)
    {
        BoxCollider2D box = owner.GetComponent<BoxCollider2D>() ?? owner.gameObject.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, 1);
        box.isTrigger = true;
    }

    private static void Set(object owner, string field, object value)
    {
        owner.GetType().GetField(field).SetValue(owner, value);
    }

    private static T At<T>(string name, Transform parent, float x, float y, float z = 0) where T : Component
    {
        T component = Child<T>(parent != null ? parent.gameObject : null, name);
        component.transform.position = new Vector3(x, y, z);
        return component;
    }

    public static T Child<T>(GameObject parent, string name) where T : Component
    {
        return (T)Child(parent, name, typeof(T));
    }

    private static Component Child(GameObject parent, string name, Type type)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.parent = parent.transform;
        }
        return go.AddComponent(type);
    }

    /// <summary>
    /// Runs frames until the game quits its scene, as a player: a popup waiting for a tap is closed after a
    /// second, the flipper is pressed and let go in the pinball round. False at maxFrames.
    /// </summary>
    public static bool RunToEnd(int maxFrames)
    {
        for (int frame = 0, shown = 0; frame < maxFrames; frame++)
        {
            if (The.scenesLogic.loadedScene == "Quit")
            {
                return true;
            }
            Host.Frame();
            shown = IngamePopup.PopupsShown() ? shown + 1 : 0;
            if (shown > 30)
            {
                Object[] popups = Object.FindObjectsOfType(typeof(IngamePopup));
                ((Component)popups[popups.Length - 1]).transform.Find("closeButton").SendMessage("OnClick");
                shown = 0;
            }
            if (flipper.activeInHierarchy && frame % 15 == 0)
            {
                flipper.SendMessage("OnPress", frame % 30 == 0);
            }
        }
        return false;
    }
}
