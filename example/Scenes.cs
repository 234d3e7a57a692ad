// The engine's part of loading a scene: builds each scene of the game from GameObjects with the
// real src/ components wired as the editor would. Used by Program.cs and by the tests.
using System.Linq;
using System.Reflection;
using RAIN.Core;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene in memory as GameObjects with their scripts attached, then returns the
/// references a caller needs in a Menu, a Level or the scene-select LevelsScript. Every builder
/// starts with Load, which calls Engine.Clear, installs the Build list and marks the named scene as
/// loaded. Obj creates the objects. References are wired directly, by field name through Set, or by
/// Fill, which gives every still-null GameObject or component field its own object. LevelScene
/// wires the lion's PlayerHealth before building enemies, because Enemy copies the health script,
/// the states and the meat images into each enemy.
/// </summary>
public static class Scenes
{
    /// <summary>The build's scene list: finishing LevelN saves opl N.</summary>
    public static readonly string[] Build = new[] { "ManuScene" }
        .Concat(Enumerable.Range(1, 30).Select(n => "Level" + n)).Concat(new[] { "SceneSelection", "MainMenu" }).ToArray();

    public class Menu { public ManuSceneScript script; public GameObject cam1, cam2; public Animation intro; }

    public class Level
    {
        public GameObject lion, water, map;
        public PlayerHealth health;
        public AnimationControler moves;
        public GAMEStates states;
        public ButtonsRaycasting buttons;
        public ObjectiveTextTyper typer;
        public Camera cam;
        public Cow cow;
        public Croco croco;
        public Gorrila gorrila;
        public gorri gorri;
    }

    public static Menu ManuScene()
    {
        Load("ManuScene");
        var cams = Obj("MenuCamera");
        // The Animation returned as intro and the MainmenuCam2 script sit on the same MenuCamera
        // object.
        var menu = new Menu { script = Obj("Menu").AddComponent<ManuSceneScript>(), intro = cams.AddComponent<Animation>() };
        var intro = cams.AddComponent<MainmenuCam2>();
        intro.cam1 = menu.cam1 = Obj("cam1");
        intro.cam2 = menu.cam2 = Obj("cam2");
        // cam2 starts hidden, so only cam1 is active when the menu opens.
        menu.cam2.SetActive(false);
        return menu;
    }

    public static LevelsScript SceneSelection()
    {
        Load("SceneSelection");
        var select = Obj("Levels").AddComponent<LevelsScript>();
        // Thirty-one lock objects, lock0 to lock30, named by their index in the array.
        select.levels = Enumerable.Range(0, 31).Select(i => Obj("lock" + i)).ToArray();
        Obj("loading", select.gameObject).SetActive(false);
        return select;
    }

    /// <summary>A level: the lion, the canvas, the objective text, the camera, water, the map and one enemy of each class.</summary>
    public static Level LevelScene(string name)
    {
        Load(name);
        var l = new Level { lion = Obj("Lion", tag: "Player"), water = Obj("Lake", tag: "water"), map = Obj("Map") };
        var canvas = Obj("Canvas");
        l.states = Fill(canvas.AddComponent<GAMEStates>());
        l.buttons = canvas.AddComponent<ButtonsRaycasting>();
        l.health = l.lion.AddComponent<PlayerHealth>();
        l.moves = l.lion.AddComponent<AnimationControler>();
        // PlayerHealth and AnimationControler share one Animation, so a clip played by either
        // shows in both.
        l.health.LionAnim = l.moves.LionAnim = l.lion.AddComponent<Animation>();
        l.health.controler12 = l.moves.controler12 = Obj("Joystick").AddComponent<ETCJoystick>().gameObject;
        l.health.ss = l.moves;
        l.health.states = l.states;
        // Set finds fields by exact name. A name missing from PlayerHealth makes GetField return
        // null, and the call throws.
        foreach (var bar in new[] { "runimg", "thrustimg", "HealthBtn", "waterhealth", "hungerimg", "meatless", "waterslide" })
            Set(l.health, bar, Obj(bar).AddComponent<Image>().gameObject);
        // Only these two bars start empty. The other five keep the Image default fill of 1.
        l.health.meatless.GetComponent<Image>().fillAmount = 0;
        l.health.waterslide.GetComponent<Image>().fillAmount = 0;
        l.health.direc = Obj("Sun").AddComponent<Animation>().gameObject;
        l.health.Lion = Obj("Lion clan").AddComponent<BoxCollider>().gameObject;
        l.health.Lion2 = Obj("Lion clan 2").AddComponent<BoxCollider>().gameObject;
        l.health.Lion.GetComponent<BoxCollider>().enabled = l.health.Lion2.GetComponent<BoxCollider>().enabled = false;
        // Markers PosL1 to PosL10 are laid along the x axis 10 units apart. For example, PosL3
        // sits at (30, 0, 0).
        for (int i = 1; i <= 10; i++)
        {
            var pos = Obj("PosL" + i);
            pos.transform.position = new Vector3(10 * i, 0, 0);
            Set(l.health, "PosL" + i, pos);
        }
        // This runs after the explicit wiring and before the enemies. Enemy reads health.MeatImg,
        // which is never set above, so it must already exist when the enemies are built.
        Fill(l.health);
        foreach (var trigger in new[] { l.lion, l.water, l.map })
            trigger.AddComponent<Collider>();
        var text = Obj("Objective").AddComponent<Text>();
        text.text = "Hunt the cow and eat it";
        l.typer = text.gameObject.AddComponent<ObjectiveTextTyper>();
        l.typer.clip = new AudioClip { name = "typing", length = 0.25f };
        l.cam = Obj("Main Camera").AddComponent<Camera>();
        l.cam.gameObject.AddComponent<PinchZoom>();
        l.cow = Enemy<Cow>("Cow", "EnemyL1", l);
        l.croco = Enemy<Croco>("Croco", "Enemies", l);
        l.gorrila = Enemy<Gorrila>("Gorrila", "EnemyL3", l);
        l.gorri = Enemy<gorri>("gorri", "EnemyL4", l);
        return l;
    }

    /// <summary>An enemy with its collider, minimap icon, "AI" child with its rig, and health bar.</summary>
    static T Enemy<T>(string name, string tag, Level l) where T : MonoBehaviour
    {
        // The tag marks the enemy's class, for example "EnemyL1" for the cow.
        var enemy = Obj(name, tag: tag);
        enemy.AddComponent<Collider>();
        enemy.AddComponent<bl_MiniMapItem>();
        Obj("AI", enemy).AddComponent<AIRig>();
        var script = enemy.AddComponent<T>();
        Set(script, "playerr", l.health);
        Set(script, "states", l.states);
        Set(script, "MeatImg", l.health.MeatImg);
        Set(script, "meatless", l.health.meatless);
        // The bar is a root object named after the enemy, such as "Cow health", and not a child of
        // it. T must declare every field named here.
        Set(script, "Healthimg", Obj(name + " health").AddComponent<Image>().gameObject);
        // Fill runs last, so it only fills fields that Set left null.
        return Fill(script);
    }

    /// <summary>Unloads the old scene and marks this one loaded.</summary>
    static void Load(string name)
    {
        Engine.Clear();
        // The list must be in place before LoadLevel, which takes loadedLevel from its index. For
        // example, "Level5" gives 5, and an unknown name gives -1.
        Application.scenesInBuild = Build;
        Application.LoadLevel(name);
        // The scene is built right after this call, so loading is marked finished at once.
        Application.isLoadingLevel = false;
    }

    static GameObject Obj(string name, GameObject parent = null, string tag = "Untagged")
    {
        var g = new GameObject(name) { tag = tag };
        // A null parent leaves the object at the root.
        g.transform.parent = parent?.transform;
        return g;
    }

    static void Set(object script, string field, object value) => script.GetType().GetField(field).SetValue(script, value);

    /// <summary>
    /// Gives each still-empty public GameObject or component field its own object, as the editor's
    /// references would; plain objects (panels, icons, markers) start hidden, as the scene saves them.
    /// </summary>
    static T Fill<T>(T script) where T : Component
    {
        // Value-type fields never read as null, so they are skipped. Null fields of other types,
        // such as strings, are left null.
        foreach (var f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.GetValue(script) == null))
        {
            if (f.FieldType == typeof(GameObject))
            {
                var g = Obj(f.Name);
                // Plain objects start inactive. A component field instead gets a new active object
                // named after the field.
                g.SetActive(false);
                f.SetValue(script, g);
            }
            else if (typeof(Component).IsAssignableFrom(f.FieldType))
                f.SetValue(script, Obj(f.Name).AddComponent(f.FieldType));
        }
        return script;
    }
}
