using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game keeps static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game through the player's own commands and reads its screen.</summary>
static class Game
{
    /// <summary>A new start with no saves but the given keys, each saved encrypted.</summary>
    public static void New(params string[] keysAndValues)
    {
        PlayerPrefs.DeleteAll();
        for (int i = 0; i < keysAndValues.Length; i += 2)
            PlayerPrefs.SetString(keysAndValues[i], Hashing.Encrypt(keysAndValues[i + 1]));
        TaplighHelper.Instance.Fail = false;
        Main.DANCEPACK = 1;
        Player.Start();
    }

    /// <summary>Quits and starts again: the saves are read back from the file.</summary>
    public static void Restart()
    {
        PlayerPrefs.Reload();
        Player.Start();
    }

    /// <summary>Runs the commands and returns all that was printed.</summary>
    public static string Play(params string[] commands)
    {
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            foreach (string command in commands)
                output.WriteLine(Player.Execute(command));
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    public static GameObject Object(string name)
    {
        return Engine.Objects.FirstOrDefault(go => go.name == name);
    }

    public static bool Shown(string name)
    {
        return Object(name) != null && Object(name).activeInHierarchy;
    }

    public static string Text(string name)
    {
        return Object(name).GetComponent<Text>().text;
    }

    public static int Status(GameObject go)
    {
        int status;
        return go.GetComponent<Animator>().values.TryGetValue("status", out status) ? status : 0;
    }

    public static int Coins()
    {
        return PlayerPrefs.HasKey("tvl16") ? int.Parse(Hashing.Decrypt(PlayerPrefs.GetString("tvl16"))) : 0;
    }

    /// <summary>From the Menu, picks the first character and its first pack: the Main scene.</summary>
    public static void StartMain(string mode = "StartGame", int pack = 1)
    {
        Play("wait 2.1", "click Menu." + mode, "click SelectCharacter.SelectCharacterButton 0",
            "click SelectCharacter.ButtonDancePackClick " + pack);
    }

    /// <summary>Waits for an unanswered key at the middle of the press region.</summary>
    public static ActionItem KeyInRegion()
    {
        for (int frame = 0; frame < 1200; frame++)
        {
            ActionItem key = Engine.Objects.Select(go => go.GetComponent<ActionItem>()).FirstOrDefault(item =>
                item != null && item.gameObject.activeInHierarchy && Status(item.gameObject) == 0 &&
                item.transform.position.x <= -4.4f && item.transform.position.x > -6.5f);
            if (key != null)
                return key;
            Play("wait 0.016");
        }
        throw new Exception("no key came into the region");
    }

    public static void Answer(ActionItem key)
    {
        Play("click Main.ButtonClick " + key.Key1);
        if (key.Type == Main.DanceKeyType.Double)
            Play("click Main.ButtonClick " + key.Key2);
    }

    public static string AnswerWrong(ActionItem key)
    {
        int wrong = key.Key1 == 1 || key.Key2 == 1 ? 6 : 1;
        return Play("click Main.ButtonClick " + wrong, "click Main.ButtonClick " + wrong);
    }

    /// <summary>Two wrong keys, then keys answered right until one of the type comes, and that one
    /// wrong: the last life; returns what was printed.</summary>
    public static string LoseAllWrong(Main.DanceKeyType last)
    {
        string output = AnswerWrong(KeyInRegion()) + AnswerWrong(KeyInRegion());
        ActionItem key = KeyInRegion();
        for (; key.Type != last; key = KeyInRegion())
            Answer(key);
        return output + AnswerWrong(key);
    }

    /// <summary>Lets keys pass unanswered until the three lives are gone; returns what was printed.</summary>
    public static string MissAll()
    {
        string output = "";
        for (int i = 0; i < 3; i++)
        {
            KeyInRegion();
            output += Play("wait 1.5");
        }
        return output;
    }
}
