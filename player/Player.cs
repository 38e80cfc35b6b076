// The start of the program: the console host that does the engine's part. It builds the Loader
// scene, then reads one command a line from the keyboard or a pipe, turns it into button clicks,
// touches and frames, and shows the screen as text.
using System;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
    static void Main()
    {
        Start();
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            string output = Execute(line);
            if (output.Length > 0)
                Console.WriteLine(output);
        }
    }

    /// <summary>Starts the game afresh with the Loader scene.</summary>
    public static void Start()
    {
        Engine.Reset();
        Engine.BuildScene = SceneBuilder.Build;
        Engine.LoadScene("Loader");
    }

    /// <summary>Runs one command line and returns what it has to say.</summary>
    public static string Execute(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float x, y;
        if (words.Length == 0)
            return "";
        switch (words[0])
        {
            case "click":
                if (words.Length < 2 || words.Length > 3 || words[1].IndexOf('.') < 1)
                    return "usage: click Type.Method [arg]";
                string said = "";
                Engine.Frame(() => said = Click(words[1], words.Length == 3 ? words[2] : null));
                return said;
            case "wait":
                if (words.Length != 2 || !Number(words[1], out x) || x < 0)
                    return "usage: wait seconds";
                Run((int)Math.Round(x * 60));
                return "";
            case "touch":
                if (words.Length != 3 || !Number(words[1], out x) || !Number(words[2], out y))
                    return "usage: touch x y";
                Input.touching = true;
                Input.mousePosition = new Vector3(x, y, 0);
                Run(1);
                Input.touching = false;
                return "";
            case "show":
                StringBuilder screen = new StringBuilder();
                foreach (GameObject go in Engine.Objects)
                    if (go.transform.parent == null)
                        Show(screen, go, 0);
                return screen.ToString().TrimEnd();
            case "quit":
                Engine.QuitRequested = true;
                return "";
            default:
                return "unknown command: " + words[0];
        }
    }

    static bool Number(string word, out float value)
    {
        return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
    }

    static void Run(int frames)
    {
        for (int i = 0; i < frames && !Engine.QuitRequested; i++)
            Engine.Frame();
    }

    /// <summary>
    /// Calls a public method of a script in the scene, as a button does; where no script has that
    /// name, of the object of that name (a button can switch an object off: BuyCoinPanel.SetActive
    /// false). A public field is set instead, as another part of the game would set it.
    /// </summary>
    static string Click(string target, string arg)
    {
        string name = target.Substring(0, target.IndexOf('.')), member = target.Substring(target.IndexOf('.') + 1);
        object found = null;
        foreach (GameObject go in Engine.Objects)
            if (go.activeInHierarchy)
                foreach (Component c in go.components)
                    if (found == null && c.GetType().Name == name)
                        found = c;
        foreach (GameObject go in Engine.Objects)
            if (found == null && go.activeInHierarchy && go.name == name)
                found = go;
        if (found == null)
            return "nothing named " + name + " in this scene";
        try
        {
            FieldInfo field = found.GetType().GetField(member);
            if (field != null && arg != null)
            {
                field.SetValue(found, Convert.ChangeType(arg, field.FieldType, CultureInfo.InvariantCulture));
                return "";
            }
            foreach (MethodInfo m in found.GetType().GetMethods())
                if (m.Name == member && m.GetParameters().Length == (arg == null ? 0 : 1))
                {
                    m.Invoke(found, arg == null ? null : new[] { Convert.ChangeType(arg, m.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) });
                    return "";
                }
            return "no " + member + (arg == null ? "()" : "(arg)") + " on " + name;
        }
        catch (TargetInvocationException e)
        {
            return Engine.Failure(name + "." + member, e);
        }
        catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
        {
            return "wrong argument: " + arg;
        }
    }

    /// <summary>An object and its active children, each with what it shows.</summary>
    static void Show(StringBuilder screen, GameObject go, int depth)
    {
        // what has moved past the edge of the screen is not seen
        if (!go.activeSelf || (go.GetComponent<Collider2D>() != null && Math.Abs(go.transform.position.x) > 10))
            return;
        screen.Append(' ', depth * 2).Append(go.name);
        foreach (Component c in go.components)
        {
            if (c is Text)
                screen.Append(" \"").Append(((Text)c).text).Append('"');
            if (c is Image && ((Image)c).sprite != null)
                screen.Append(" sprite=").Append(((Image)c).sprite.name);
            if (c is SpriteRenderer && ((SpriteRenderer)c).sprite != null)
                screen.Append(" sprite=").Append(((SpriteRenderer)c).sprite.name);
            if (c is Animator && ((Animator)c).values.ContainsKey("status"))
                screen.Append(" status=").Append(((Animator)c).values["status"]);
            if (c is Collider2D)
                screen.Append(string.Format(CultureInfo.InvariantCulture, " at ({0:0.##}, {1:0.##})", go.transform.position.x, go.transform.position.y));
        }
        screen.AppendLine();
        foreach (GameObject child in Engine.Objects)
            if (child.transform.parent == go.transform)
                Show(screen, child, depth + 1);
    }
}
