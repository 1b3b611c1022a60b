// The engine's part that Unity would play: builds the Game or Test scene in code as Unity loads a
// scene, runs its frames and passes typed commands on to its controls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Host
{
    public const float FrameTime = 1 / 30f;
    static GameObject prefabHolder;

    /// <summary>
    /// Unloads whatever is loaded, then builds the scene under an inactive root, activates it and
    /// runs its first frames.
    /// </summary>
    public static void Load(string scene)
    {
        Unload();
        // The scene's lists are laid out after the game's tables, as its author laid them out.
        DataReader.Instance.Init();
        var sceneRoot = new GameObject(scene);
        sceneRoot.SetActive(false);
        prefabHolder = new GameObject("Prefabs");
        prefabHolder.SetActive(false);
        if (scene == "Test")
            Build(typeof(Test), "Test", sceneRoot);
        else
            foreach (var type in new[] { typeof(UIManager), typeof(EffectPanel), typeof(AttrChangeTip), typeof(NewHairDialog) })
                Build(type, type.Name, sceneRoot);
        sceneRoot.SetActive(true);
        Frames(3);
    }

    public static void Unload()
    {
        foreach (var root in Engine.Roots.ToArray())
            Object.Destroy(root);
        Engine.Step(0);
    }

    /// <summary>
    /// A child named after the field, carrying the field's type; each serialized field of the
    /// game's own components gets one in turn.
    /// </summary>
    static object Build(Type type, string name, GameObject parent)
    {
        var gameObject = new GameObject(name);
        gameObject.SetParent(parent.transform);
        if (type == typeof(GameObject))
            return gameObject;
        if (typeof(Button).IsAssignableFrom(type) || typeof(Toggle).IsAssignableFrom(type) || type == typeof(OptionButton))
            gameObject.AddComponent<Image>();
        if (type == typeof(OptionButton) || name == "PicImg")
            gameObject.AddComponent<EButton>();
        if (typeof(Transform).IsAssignableFrom(type))
            return gameObject.transform;
        var component = gameObject.AddComponent(type);
        for (var declaring = type; declaring.Assembly == typeof(UIManager).Assembly; declaring = declaring.BaseType)
            foreach (var field in declaring.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                if (field.IsPublic || field.IsDefined(typeof(SerializeField)))
                    Fill(component, field, gameObject);
        return component;
    }

    static void Fill(Component component, FieldInfo field, GameObject gameObject)
    {
        var type = field.FieldType;
        var element = type.IsArray ? type.GetElementType() : type.IsGenericType ? type.GetGenericArguments()[0] : null;
        if (type == typeof(GameObject) && field.Name == "ItemPrefab")
            field.SetValue(component, ((Component)Build(component is PhonePanel ? typeof(ShopItem) : typeof(WashItem), field.Name, prefabHolder)).gameObject);
        else if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            field.SetValue(component, Build(type, field.Name, gameObject));
        else if (element == typeof(Sprite))
            field.SetValue(component, new[] { BlankSprite(), BlankSprite() });
        else if (element == typeof(GameObject) || typeof(Component).IsAssignableFrom(element))
        {
            var (ids, idField) = ListOf(field.Name);
            var list = (IList)Activator.CreateInstance(type);
            for (int i = 0; i < ids.Length; i++)
            {
                var item = Build(element, field.Name + i, gameObject);
                if (idField != null)
                    item.GetType().GetField(idField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(item, ids[i]);
                (item as GameObject)?.SetActive(false); // the hairstyles wait hidden until one is shown
                if (idField == "PresetID") // the fixed buttons' labels, as the scene's author wrote them
                    ((Text)typeof(OptionButton).GetField("OptionText", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(item)).text = ConstData.OptionDatas.First(o => o.OptionID == ids[i]).OptinName;
                list.Add(item);
            }
            field.SetValue(component, list);
        }
    }

    /// <summary>
    /// What each list of the scene holds: the ids its items are given, and the field that takes them.
    /// </summary>
    static (int[], string) ListOf(string field)
    {
        int[] OptionIds(Func<int, bool> type) => ConstData.OptionDatas.Where(o => type(o.Type)).Select(o => o.OptionID).ToArray();
        switch (field)
        {
            case "OptionButtons": return (OptionIds(type => type == 0), null);
            case "FixedButtons": return (OptionIds(type => type > 0), "PresetID");
            case "ShopItems": return (ConstData.ItemDatas.Where(i => i.Type == 2).Select(i => i.ItemID).ToArray(), "ItemID");
            default: return (Enumerable.Range(0, ConstData.HairNames.Length).ToArray(), field == "RecordItems" ? "Index" : null);
        }
    }

    static Sprite BlankSprite() => Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero);

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            Engine.Step(FrameTime);
    }

    /// <summary>
    /// Runs one typed command, then a few frames; false for quit.
    /// </summary>
    public static bool Run(string line)
    {
        var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var command = words.FirstOrDefault();
        var target = words.Length > 1 ? Find(words[1]) : null;
        var argument = words.Length > 2 ? words[2] : null;
        var isNumber = float.TryParse(words.LastOrDefault(), NumberStyles.Float, CultureInfo.InvariantCulture, out var number);
        switch (command)
        {
            case null:
                return true;
            case "quit":
                return false;
            case "show":
                Show();
                return true;
            case "wait" when isNumber:
                Frames((int)Math.Round(number / FrameTime));
                return true;
            case "click" when target?.GetComponent<Button>() is Button button:
                if (button.interactable) button.onClick.Invoke(); else Console.WriteLine(words[1] + " is not interactable");
                break;
            case "toggle" when target?.GetComponent<Toggle>() is Toggle toggle && argument != null:
                toggle.isOn = argument == "on";
                break;
            case "slide" when target?.GetComponent<Slider>() is Slider slider && argument != null && isNumber:
                if (slider.interactable) slider.value = number; else Console.WriteLine(words[1] + " is not interactable");
                break;
            case "tap" when target != null:
                foreach (var handler in target.GetComponents<IPointerDownHandler>())
                    handler.OnPointerDown(new PointerEventData());
                break;
            default:
                Console.WriteLine(words.Length < 2 ? "commands: show, click PATH, toggle PATH on|off, slide PATH VALUE, tap PATH, wait SECONDS, quit"
                    : (target == null ? "nothing active at " : "no " + command + " at ") + words[1]);
                return true;
        }
        Frames(3);
        return true;
    }

    /// <summary>
    /// The first active object whose path is PATH or ends with /PATH.
    /// </summary>
    public static GameObject Find(string path) =>
        Active().FirstOrDefault(o => PathOf(o.transform) == path || PathOf(o.transform).EndsWith("/" + path));

    static IEnumerable<GameObject> Active()
    {
        var open = new Stack<Transform>(Engine.Roots.Select(root => root.transform).Reverse());
        while (open.Count > 0)
        {
            var transform = open.Pop();
            if (!transform.gameObject.activeInHierarchy)
                continue;
            yield return transform.gameObject;
            for (int i = transform.childCount - 1; i >= 0; i--)
                open.Push(transform.GetChild(i));
        }
    }

    /// <summary>
    /// Names joined by '/'; a name that an earlier sibling already has takes [n].
    /// </summary>
    static string PathOf(Transform transform)
    {
        var parent = transform.parent;
        if (parent == null)
            return transform.gameObject.name;
        int same = 0;
        for (int i = 0; parent.GetChild(i) != transform; i++)
            if (parent.GetChild(i).gameObject.name == transform.gameObject.name)
                same++;
        return PathOf(parent) + "/" + transform.gameObject.name + (same > 0 ? "[" + same + "]" : "");
    }

    /// <summary>
    /// Every active text, button, toggle, slider (with its state) and tap target.
    /// </summary>
    public static void Show()
    {
        foreach (var gameObject in Active())
        {
            var path = PathOf(gameObject.transform);
            foreach (var component in gameObject.GetComponents<MonoBehaviour>())
            {
                var state = component switch
                {
                    Text text => path + ": " + text.text,
                    Button button => "[button] " + path + (button.interactable ? "" : " (not interactable)"),
                    Toggle toggle => "[toggle] " + path + (toggle.isOn ? " on" : " off"),
                    Slider slider => "[slider] " + path + " " + slider.value.ToString(CultureInfo.InvariantCulture) + (slider.interactable ? "" : " (not interactable)"),
                    IPointerDownHandler => "[tap] " + path,
                    _ => null
                };
                if (state != null)
                    Console.WriteLine(state);
            }
        }
    }
}
