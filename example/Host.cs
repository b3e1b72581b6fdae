// The host: what Unity's player does for the game here. It registers the two scenes, launches the game at scene
// 0 and runs the typed commands (see README.md).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    public static void Main()
    {
        Launch();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (Console.IsInputRedirected) Console.WriteLine("> " + line);
            if (!Execute(line)) break;
        }
    }

    /// <summary>A new launch: everything is destroyed, and scene 0 is loaded.</summary>
    public static void Launch()
    {
        Engine.layers[8] = "Damagable";
        Engine.scenes.Clear();
        Engine.scenes.Add(Scenes.Menu);
        Engine.scenes.Add(Scenes.Battle);
        Engine.Reset();
        Engine.LoadScene(0);
        Engine.Frame();
    }

    /// <summary>Runs one command; false after quit.</summary>
    public static bool Execute(string line)
    {
        string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        switch (words.Length == 0 ? "" : words[0])
        {
            case "":
                break;
            case "click":
                Button button = Active<Button>(words[1]);
                if (button != null && button.interactable) button.onClick.Invoke();
                else Console.WriteLine("(" + words[1] + " can't be clicked)");
                Engine.EndFrame();
                break;
            case "type":
                Active<InputField>(words[1]).text = words.Length > 2 ? words[2] : "";
                break;
            case "input":
                Engine.input[words[1]] = float.Parse(words[2], CultureInfo.InvariantCulture);
                break;
            case "wait":
                for (int i = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) * 30); i > 0; i--) Engine.Frame();
                break;
            case "show":
                Show();
                break;
            case "pause":
            case "resume":
                Engine.Broadcast("OnApplicationPause", words[0] == "pause");
                break;
            case "quit":
                Engine.Broadcast("OnApplicationQuit");
                return false;
            default:
                Console.WriteLine("unknown command: " + words[0]);
                break;
        }
        return true;
    }

    public static T Active<T>(string name)
    {
        GameObject o = Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        return o ? o.GetComponent<T>() : default(T);
    }

    static void Show()
    {
        foreach (GameObject o in Engine.objects.Where(g => g.activeInHierarchy).ToArray())
        {
            Text text = o.GetComponent<Text>();
            InputField input = o.GetComponent<InputField>();
            Image image = o.GetComponent<Image>();
            if (text != null) Console.WriteLine(o.name + ": " + text.text);
            if (input != null) Console.WriteLine(o.name + ": [" + input.text + "]");
            if (image != null && image.fillAmount < 1)
                Console.WriteLine(o.name + ": fill " + image.fillAmount.ToString("F2") + ", turned " + o.transform.rotation.eulerAngles.z.ToString("F0"));
            if (new[] { "Player", "Ship", "Coin", "Booster" }.Contains(o.tag))
                Console.WriteLine(o.tag + " " + o.name + " at " + (Vector2)o.transform.position + ", heading " + o.transform.rotation.eulerAngles.z.ToString("F0"));
        }
    }
}
