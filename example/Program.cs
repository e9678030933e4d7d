using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the host's part: loads scene 0, then plays one line of standard input a step. A line holds
/// key names (W/A/S/D give the axes), optionally a mouse movement "dx,dy" and a count of frames
/// (1 if none), or "click NAME" to click a button. The keys are let go for a frame after each line.
/// </summary>
public static class Program
{
    static readonly Dictionary<string, string> shown = new Dictionary<string, string>();

    public static void Main()
    {
        Scenes.Register();
        SceneManager.LoadScene(0);
        Engine.Step();
        string line;
        while ((line = Console.ReadLine()) != null && !Application.hasQuit)
        {
            string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 2 && words[0] == "click")
            {
                if (!Engine.Click(words[1])) Console.WriteLine("no button " + words[1] + " to click");
                Engine.Step();
            }
            else
            {
                List<KeyCode> keys = new List<KeyCode>();
                int frames = 1;
                foreach (string word in words)
                {
                    string[] mouse = word.Split(',');
                    if (int.TryParse(word, out int count)) frames = count;
                    else if (mouse.Length == 2 && float.TryParse(mouse[0], out float x) && float.TryParse(mouse[1], out float y)) Engine.Mouse = new Vector2(x, y);
                    else if (Enum.TryParse(word, true, out KeyCode key)) keys.Add(key);
                    else Console.WriteLine("unknown key " + word);
                }
                Engine.Hold(keys.ToArray());
                Engine.Step(frames);
                Engine.Hold();
                Engine.Mouse = Vector2.zero;
                Engine.Step();
            }
            Report();
        }
    }

    static void Report()
    {
        GameObject player = GameObject.Find("Player");
        Console.WriteLine("> scene " + SceneManager.GetActiveScene().name + (player ? ", player at " + player.transform.position : ""));
        foreach (string name in new[] { "DescriptionField", "PreviewText", "HintText" })
        {
            GameObject field = GameObject.Find(name);
            string text = field ? field.GetComponent<Text>().text : null;
            if (text != null && (!shown.ContainsKey(name) || shown[name] != text)) Console.WriteLine("> " + name + ": " + text);
            shown[name] = text;
        }
    }
}
