/*
 * Builds the game's scene as a headless console simulation. The constructor creates each script
 * object and fills its fields by reflection with generated objects. Cake's GameObject, AudioSource
 * and array fields are filled first, because the ad managers are wired to some of Cake's objects
 * by name. Start snapshots every object's state, calls Start on each script, and then runs frames.
 * Act turns one typed action into a key press or a button click, and then also runs frames. Each
 * frame, PrintChanges compares every object with the state last printed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// The game's scene as the engine would load it: the objects, the scripts with their fields filled,
// and the engine's loop (Start, then frames of 0.02 s), driven by the player's clicks and keys.
public class Scene
{
    /// <summary>
    /// Each frame advances the Engine clock by this much, so a coroutine waiting 1 s resumes after
    /// 50 frames. The 1e-6 tolerance in EndFrame absorbs the drift in the summed doubles.
    /// </summary>
    public const double FrameTime = 0.02;
    /// <summary>
    /// These canvases stay visible at start; Ui hides every other name that begins with Canvas.
    /// </summary>
    private static readonly string[] MenuCanvases = { "CanvasMenu", "CanvasHeader", "CanvasAboutUs", "CanvasFlag1", "CanvasFlag2" };

    public readonly Cake cake;
    public readonly TapsellPlusAdsManager ads;
    private readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
    private readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
    /// <summary>
    /// This holds the last printed state of each object, and PrintChanges reads it for every
    /// object, so every object must exist before Start fills it.
    /// </summary>
    private readonly Dictionary<GameObject, (bool active, string text, string sprite)> seen = new Dictionary<GameObject, (bool, string, string)>();

    public Scene()
    {
        Engine.Reset();
        cake = Script<Cake>("Cake");
        // An array field that Cake leaves null fails the "is Array" test and stays null.
        foreach (var field in typeof(Cake).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (field.FieldType == typeof(GameObject)) field.SetValue(cake, Ui(field.Name));
            else if (field.FieldType == typeof(AudioSource)) field.SetValue(cake, Add(new GameObject(field.Name, typeof(AudioSource))).GetComponent<AudioSource>());
            else if (field.GetValue(cake) is Array array)
                for (int i = 1; i < array.Length; i++)
                {
                    string name = field.Name + "[" + i + "]";
                    // An array that is not a Sprite array must accept GameObject, or SetValue
                    // throws.
                    array.SetValue(array is Sprite[] ? new Sprite(name) : Ui(name), i);
                }
        }
        ads = Script<TapsellPlusAdsManager>("TapsellPlusAdsManager");
        // These names must match Cake's GameObject fields filled above, or the indexer throws
        // KeyNotFoundException.
        Set(ads, "rewardedBtn", this["btnGoShop"].GetComponent<Button>());
        Set(ads, "intersitialBtn", this["btnSkipLevelByWatchAd"].GetComponent<Button>());
        Set(ads, "bannerBtn", Ui("bannerBtn").GetComponent<Button>());
        Set(ads, "debugTxt", Ui("debugTxt").GetComponent<Text>());
        ads.CanvasAdQuestion = cake.CanvasAdQuestion;
        Knife<TapsellPlusAdsManagerKinfe2>(2);
        Knife<TapsellPlusAdsManagerKinfe3>(3);
        Knife<TapsellPlusAdsManagerKinfe4>(4);
        Knife<TapsellPlusAdsManagerKinfe5>(5);
        Knife<TapsellPlusAdsManagerKinfe6>(6);
    }

    public GameObject this[string name] => objects[name];

    private T Script<T>(string name) where T : MonoBehaviour, new()
    {
        var script = Add(new GameObject(name)).AddComponent<T>();
        scripts.Add(script);
        return script;
    }

    // Sets a field as the Inspector does, [SerializeField] private ones too.
    public static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }

    private void Knife<T>(int number) where T : MonoBehaviour, new()
    {
        // For example, number 3 uses "TapsellPlusAdsManagerKinfe3" and "rewardedBtnKinfe3".
        var manager = Script<T>("TapsellPlusAdsManagerKinfe" + number);
        Set(manager, "rewardedBtn", Ui("rewardedBtnKinfe" + number).GetComponent<Button>());
        Set(manager, "imgKnifeLock", cake.imgKnifeLock[number]);
        Set(manager, "KnifeModelNumber", number);
    }

    private GameObject Ui(string name)
    {
        var ui = Add(new GameObject(name, typeof(RectTransform), typeof(Image), typeof(Button), typeof(Text)));
        // The && binds tighter than ||, so "CanvasShop" is hidden, "CanvasMenu" is shown, and any
        // name starting with imgFakeMenu or txtSubtitle is hidden.
        bool hidden = name.StartsWith("Canvas") && !MenuCanvases.Contains(name) || name.StartsWith("imgFakeMenu") || name.StartsWith("txtSubtitle");
        ui.SetActive(!hidden);
        return ui;
    }

    private GameObject Add(GameObject gameObject)
    {
        // Dictionary.Add throws on a duplicate name, so every object name must be unique.
        objects.Add(gameObject.name, gameObject);
        return gameObject;
    }

    // Start on every script, then frames until no coroutine waits.
    public void Start()
    {
        // The snapshot is taken before Start, so the changes Start makes are printed.
        foreach (var o in objects.Values) seen[o] = State(o);
        foreach (var script in scripts) Call(script, "Start");
        PrintChanges();
        Run();
    }

    // One action of the player: an object's name clicks it; Escape or Return presses that key.
    public void Act(string action)
    {
        Console.WriteLine("> " + action);
        // Parsing is case-sensitive and also accepts numeric strings, so "0" presses Return. A key
        // press skips every button check below.
        if (Enum.TryParse(action, out KeyCode key)) Engine.Press(key);
        else if (!objects.TryGetValue(action, out var target)) { Console.WriteLine("no object named " + action); return; }
        else if (target.GetComponent<Button>() is not Button button) { Console.WriteLine(action + " is not a button"); return; }
        else if (!target.activeSelf || !button.enabled) { Console.WriteLine(action + " can't be clicked: " + (target.activeSelf ? "disabled" : "hidden")); return; }
        else
        {
            // A listener's exception is printed, and frames still run afterwards.
            try { button.onClick.Invoke(); }
            catch (Exception e) { Console.WriteLine("exception: " + e); }
        }
        Run();
    }

    public void Run()
    {
        // At least one frame runs even when nothing waits, so Update sees a pressed key before
        // EndFrame clears it.
        do
        {
            foreach (var script in scripts) Call(script, "FixedUpdate");
            foreach (var script in scripts) Call(script, "Update");
            Engine.EndFrame(FrameTime);
            PrintChanges();
        } while (!Engine.Idle && !Engine.quit);
    }

    private static void Call(MonoBehaviour script, string method)
    {
        // Every MonoBehaviour on the object is called. An exception is printed, and the remaining
        // scripts still get their call.
        try { script.gameObject.SendMessage(method); }
        catch (Exception e) { Console.WriteLine("exception: " + e); }
    }

    private static (bool, string, string) State(GameObject o) => (o.activeSelf, o.GetComponent<Text>()?.text, o.GetComponent<Image>()?.sprite?.name);

    // Prints what this frame changed: objects shown (+) and hidden (-), texts and sprites.
    private void PrintChanges()
    {
        var changes = new List<string>();
        foreach (var o in objects.Values)
        {
            var (active, text, sprite) = State(o);
            var before = seen[o];
            if (active != before.active) changes.Add((active ? "+" : "-") + o.name);
            if (text != before.text) changes.Add(o.name + " \"" + text + "\"");
            if (sprite != before.sprite) changes.Add(o.name + "=" + sprite);
            seen[o] = (active, text, sprite);
        }
        // The time shown is read after EndFrame, for example "[0.02s] +CanvasShop txtScore "3"".
        if (changes.Count > 0) Console.WriteLine($"[{Engine.time:0.00}s] " + string.Join(" ", changes));
    }
}
