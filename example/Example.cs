/*
 * Drives the game from standard input: BuildScene instantiates the scene layout for a level, and
 * Main runs one command per line, advances engine frames and prints how the visible tree changed.
 * Tree and Walk flatten each active object into one indented line with its text and sprite name.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

// The start: builds the game scene as Unity's scene file would and plays it from stdin commands.
public static class Example
{
    public static GameObject scene;

    public static GameObject BuildScene(int level)
    {
        // Set first, because GameInfoDataManager and GameManager build their save keys from it.
        GameManager.cur_level = level;
        scene = Object.Instantiate(EngineHost.Layout(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "scene.prefab")), "scene"));
        scene.transform.Find("UI/Magnifier").GetComponent<Button>().onClick.AddListener(gameSceneManager.instance.onMagnifierClick);
        return scene;
    }

    public static void Click(string path)
    {
        Transform t = scene.transform.Find(path);
        Button b = t ? t.GetComponent<Button>() : null;
        // Needs an enabled Button on an object that is active in the hierarchy; otherwise it only
        // prints a message.
        if (b && b.enabled && t.gameObject.activeInHierarchy) b.onClick.Invoke();
        else Console.WriteLine("can't click " + path);
    }

    static List<string> Tree()
    {
        var lines = new List<string>();
        for (int i = 0; i < scene.transform.childCount; i++) Walk(scene.transform.GetChild(i), "", lines);
        return lines;
    }

    static void Walk(Transform t, string indent, List<string> lines)
    {
        // An inactive object hides its whole subtree.
        if (!t.gameObject.activeSelf) return;
        string s = indent + t.name;
        Text text = t.GetComponent<Text>();
        if (text) s += " \"" + text.text + "\"";
        Image image = t.GetComponent<Image>();
        if (image && image.sprite) s += " [" + image.sprite.name + "]";
        lines.Add(s);
        for (int i = 0; i < t.childCount; i++) Walk(t.GetChild(i), indent + "  ", lines);
    }

    public static void Main(string[] args)
    {
        BuildScene(args.Length > 0 ? int.Parse(args[0]) : 1);
        EngineHost.Frame();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Splits at the first space only, so a path keeps any later spaces; a command missing
            // its argument makes w[1] throw, and the catch prints that.
            string[] w = line.Trim().Split(' ', 2);
            List<string> before = Tree();
            try
            {
                switch (w[0])
                {
                    // Blank lines, tree and unknown commands skip the diff below.
                    case "": continue;
                    case "tree": before.ForEach(Console.WriteLine); continue;
                    case "click": Click(w[1]); EngineHost.Frame(); break;
                    // Runs whole 1/64-second frames: wait 1 runs 64 frames and wait 0 runs none.
                    case "wait": EngineHost.Run(float.Parse(w[1], CultureInfo.InvariantCulture)); break;
                    case "pick": gameSceneManager.instance.getItem(null, w[1]); EngineHost.Frame(); break;
                    default: Console.WriteLine("commands: click PATH, wait SECONDS, pick ITEM, tree"); continue;
                }
            }
            catch (Exception e)
            {
                e = e.GetBaseException();
                Console.WriteLine(e.GetType().Name + ": " + e.Message);
            }
            List<string> after = Tree();
            // Each after line cancels one equal before line, so a Text changing from 0 to 1 prints
            // its new line as + and then its old line as -.
            foreach (string l in after) if (!before.Remove(l)) Console.WriteLine("+ " + l);
            foreach (string l in before) Console.WriteLine("- " + l);
        }
    }
}
