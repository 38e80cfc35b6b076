// The scenes. The engine's scene files are not here, so each scene is built in code as it would
// hold its objects: the scene's script on an object of its own, each public field of a component
// type filled with a new child object named after the field, then what only a scene can say:
// what starts hidden, what sits inside a panel, the layout of boxes, and the components that
// the scripts fetch with GetComponent.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class SceneBuilder
{
    /// <summary>Objects that the code only shows: they start hidden.</summary>
    static readonly HashSet<string> hidden = new HashSet<string> {
        "rewardMessage", "buyCoinPanel", "aboutPanel", "giftPanel", "BuyCoinPanel", "exitPanel",
        "imgSelectDancePack", "imgLoading", "txtCharacter9Counter", "txtCharacter10Counter",
        "levelResult", "resultButton", "pauseMenu", "imgAddLifeVideo", "starGlow", "coinAddAnimation",
        "percentParticle", "imgHelp", "arrResultKidModeDetail", "helpZone1", "helpZone2", "helpZone3",
        "helpZone4", "bonus", "light", "progress", "imgWin", "imgShowVideoOffer", "imgLimit" };

    /// <summary>Objects that sit inside a panel, shown only with it.</summary>
    static readonly Dictionary<string, string> inside = new Dictionary<string, string> {
        { "imgFreeCoinVideo", "giftPanel" }, { "imgFreeCoinInsta", "giftPanel" },
        { "arrBtnCharacterDance", "imgSelectDancePack" }, { "txtVideoTimer", "imgAddLifeVideo" },
        { "arrResultDetail", "levelResult" }, { "arrResultDetailText", "levelResult" },
        { "arrResultKidModeDetail", "levelResult" }, { "txtCoinCount", "levelResult" },
        { "txtScoreCount", "levelResult" }, { "txtHighScore", "levelResult" },
        { "txtCoinPercent", "levelResult" }, { "percentParticle", "levelResult" },
        { "coinAddAnimation", "levelResult" } };

    /// <summary>Components that the scripts fetch from their own object.</summary>
    static readonly Dictionary<Type, Type[]> needs = new Dictionary<Type, Type[]> {
        { typeof(LikePanel), new[] { typeof(Animator) } },
        { typeof(ActionItem), new[] { typeof(SpriteRenderer), typeof(Animator) } } };

    public static void Build(string scene)
    {
        switch (scene)
        {
            case "Loader":
                Make<Loader>(null);
                Make<Profile>(null);
                Make<GiftTimer>(null);
                break;
            case "Menu":
                Make<Menu>(null);
                break;
            case "SelectCharacter":
                Make<SelectCharacter>(null);
                break;
            case "Main":
                Make<Main>(LayoutMain);
                break;
            case "Spin":
                Make<Spin>(LayoutSpin);
                break;
            case "Store":
            case "Leaderboard":
                break;
            default:
                Console.WriteLine("no scene " + scene);
                break;
        }
    }

    static void Make<T>(Action<T> layout) where T : Component, new()
    {
        GameObject root = new GameObject(typeof(T).Name);
        root.SetActive(false);
        T script = root.AddComponent<T>();
        Fill(script);
        foreach (KeyValuePair<string, string> pair in inside)
            foreach (Component c in Find(script, pair.Key))
                foreach (Component panel in Find(script, pair.Value))
                    c.transform.parent = panel.transform;
        if (layout != null)
            layout(script);
        root.SetActive(true);
    }

    /// <summary>The component, or the components of the array, in the named public field.</summary>
    static IEnumerable<Component> Find(Component owner, string field)
    {
        FieldInfo f = owner.GetType().GetField(field);
        object value = f == null ? null : f.GetValue(owner);
        if (value is Component component)
            yield return component;
        if (value is Component[] components)
            foreach (Component c in components)
                yield return c;
    }

    static void Fill(Component owner)
    {
        foreach (FieldInfo f in owner.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            Array array = f.GetValue(owner) as Array;
            if (array != null && typeof(Component).IsAssignableFrom(f.FieldType.GetElementType()))
            {
                for (int i = 0; i < array.Length; i++)
                    if (array.GetValue(i) == null)
                        array.SetValue(Child(owner, f.Name, f.Name + "[" + i + "]", f.FieldType.GetElementType()), i);
            }
            else if (typeof(Component).IsAssignableFrom(f.FieldType) && f.GetValue(owner) == null)
                f.SetValue(owner, Child(owner, f.Name, f.Name, f.FieldType));
        }
    }

    static Component Child(Component owner, string field, string name, Type type)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = owner.transform;
        if (hidden.Contains(field))
            go.SetActive(false);
        Component c = type == typeof(Transform) ? go.transform : go.AddComponent(type);
        if (needs.ContainsKey(type))
            foreach (Type t in needs[type])
                go.AddComponent(t);
        Fill(c);
        return c;
    }

    static void Box(GameObject go, float x, float y, float width, float height)
    {
        go.transform.position = new Vector3(x, y, 0);
        go.AddComponent<Collider2D>().size = new Vector2(width, height);
    }

    /// <summary>
    /// The press region at x = -5, three wide; the 14 coin zones tile it left to right; the help
    /// zones stand at its middle; the dance key template is kept out of the scene, and its copies
    /// appear at x = 9.
    /// </summary>
    static void LayoutMain(Main main)
    {
        Box(main.region.gameObject, -5, 0, 3, 2);
        for (int i = 0; i < main.trueZones.Length; i++)
            Box(main.trueZones[i].gameObject, -6.5f + 3f / 14 * (i + 0.5f), 0, 3f / 14, 2);
        foreach (TrueZones zone in new[] { main.helpZone1, main.helpZone2, main.helpZone3, main.helpZone4 })
            Box(zone.gameObject, -5, 0, 0.2f, 2);
        main.actionItem.transform.parent = null;
        Box(main.actionItem.gameObject, 9, 0, 1, 1);
        Engine.Unlist(main.actionItem.gameObject);
        main.cameraShake.gameObject.AddComponent<Camera>();
        main.levelResult.gameObject.AddComponent<LevelResultController>().coinPanel = main.coinPanel;
        main.imgHelp[main.imgHelp.Length - 1].gameObject.AddComponent<HelpItem>();
    }

    /// <summary>
    /// The wheel at the origin with 8 segments at radius 3, each named by its coins; the head above
    /// it at (0, 3); the button at the origin.
    /// </summary>
    static void LayoutSpin(Spin spin)
    {
        string[] coins = { "50", "100", "150", "200", "250", "300", "400", "500" };
        for (int i = 0; i < coins.Length; i++)
        {
            GameObject segment = new GameObject(coins[i]);
            segment.transform.parent = spin.spinTransform;
            double angle = i * Math.PI / 4;
            Box(segment, (float)(3 * Math.Sin(angle)), (float)(3 * Math.Cos(angle)), 2, 2);
        }
        GameObject head = new GameObject("SpinHead");
        head.transform.parent = spin.transform;
        Box(head, 0, 3, 0.3f, 0.3f);
        head.AddComponent<SpinHead>();
        GameObject button = new GameObject("Dj_Button0");
        button.transform.parent = spin.transform;
        Box(button, 0, 0, 1, 1);
    }
}
