using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the host's part of the engine: builds and loads the scene, then plays it from the commands of
/// ../shared/engine.md, one a line, and prints what a player would see.
/// </summary>
public static class Host
{
    public static void Main(string[] args)
    {
        Play(args.Length > 0 ? args[0] : "playerprefs.txt", Console.In);
    }

    public static void Play(string prefsFile, TextReader commands)
    {
        Scene.Build();
        Engine.Load(prefsFile);
        try
        {
            string line;
            while ((line = commands.ReadLine()) != null && line.Trim() != "quit")
            {
                if (line.Trim().Length > 0 && !line.StartsWith("#"))
                    Run(line.Trim());
            }
            Engine.Pause(true);
            PlayerPrefs.Save();
        }
        finally
        {
            Engine.Unload();
        }
    }

    static void Run(string line)
    {
        string[] words = line.Split(' ');
        string rest = line.Substring(words[0].Length).Trim();
        float[] numbers = words.Skip(1).Select(w => { float n; float.TryParse(w, out n); return n; }).ToArray();
        switch (words[0])
        {
            case "tap":
                Gesture(numbers[0], numbers[1], numbers[0], numbers[1]);
                break;
            case "swipe":
                Gesture(numbers[0], numbers[1], numbers[2], numbers[3]);
                break;
            case "rightclick":
                Engine.MouseDown(1);
                Engine.Frame();
                break;
            case "click":
                Click(rest);
                break;
            case "wait":
                for (int i = (int)Math.Round(numbers[0] / Engine.FrameTime); i > 0; i--)
                    Engine.Frame();
                break;
            case "pause":
            case "resume":
                Engine.Pause(words[0] == "pause");
                break;
            case "show":
                Show(rest);
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
    }

    // A tap when both points are the same: Began, then Moved if it moves, then Ended, a frame each.
    static void Gesture(float x1, float y1, float x2, float y2)
    {
        Engine.Touch(TouchPhase.Began, x1, y1);
        Engine.Frame();
        if (x1 != x2 || y1 != y2)
        {
            Engine.Touch(TouchPhase.Moved, x2, y2);
            Engine.Frame();
        }
        Engine.Touch(TouchPhase.Ended, x2, y2);
        Engine.Frame();
    }

    static void Click(string path)
    {
        GameObject target = Find(path);
        Button button = target == null ? null : target.GetComponent<Button>();
        if (button == null || !target.activeInHierarchy || !button.interactable)
        {
            Console.WriteLine(path + ": not pressed");
            return;
        }
        try
        {
            button.onClick.Invoke();
        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
        }
        Engine.Frame();
    }

    // A path step is the object's name, with its index among its siblings where they share a name.
    static string Step(GameObject go, List<GameObject> siblings)
    {
        if (siblings.Count(s => s.name == go.name) < 2)
            return go.name;
        return go.name + "[" + siblings.IndexOf(go) + "]";
    }

    static List<GameObject> Children(GameObject go)
    {
        return go == null ? Engine.Roots.ToList() : go.transform.Cast<Transform>().Select(t => t.gameObject).ToList();
    }

    static GameObject Find(string path)
    {
        GameObject found = null;
        foreach (string part in path.Split('/'))
        {
            List<GameObject> siblings = Children(found);
            found = siblings.FirstOrDefault(s => Step(s, siblings) == part) ?? siblings.FirstOrDefault(s => s.name == part);
            if (found == null)
                return null;
        }
        return found;
    }

    static void Show(string prefix)
    {
        Vector3 camera = Camera.main.transform.position;
        Console.WriteLine("camera: " + Number(camera.x) + " " + Number(camera.y));
        Show(null, "", prefix);
    }

    // Two decimals at most, and no minus sign on a zero.
    static string Number(float value)
    {
        return (Math.Round(value, 2) + 0.0).ToString("0.##");
    }

    static void Show(GameObject parent, string parentPath, string prefix)
    {
        List<GameObject> siblings = Children(parent);
        foreach (GameObject go in siblings.Where(s => s.activeSelf))
        {
            string path = parentPath + Step(go, siblings);
            if (path.StartsWith(prefix))
            {
                Text text = go.GetComponent<Text>();
                Image image = go.GetComponent<Image>();
                SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();
                Button button = go.GetComponent<Button>();
                AudioSource sound = go.GetComponent<AudioSource>();
                if (text != null)
                    Console.WriteLine(path + ": \"" + text.text + "\"");
                if (image != null)
                    Console.WriteLine(path + ": image " + (image.sprite == null ? "none" : image.sprite.name) + " alpha " + Number(image.color.a));
                if (renderer != null)
                    Console.WriteLine(path + ": sprite " + (renderer.sprite == null ? "none" : renderer.sprite.name));
                if (button != null)
                    Console.WriteLine(path + ": button" + (button.interactable ? "" : ", disabled"));
                if (sound != null)
                    Console.WriteLine(path + ": sound " + (sound.isPlaying ? "playing" : "stopped") + (sound.enabled ? "" : ", disabled"));
            }
            Show(go, path + "/", prefix);
        }
    }
}
