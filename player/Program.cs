using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.U2D.Animation;

/// <summary>
/// Does the host's part for the game: builds the scenes, runs the frames and feeds the keys read
/// from standard input, one step a line.
/// </summary>
public static class Program
{
    static KeyCode[] lastKeys = new KeyCode[0];

    public static void Main()
    {
        Boot();
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            Step(line);
        }
    }

    /// <summary>
    /// Starts the game afresh on its title and runs its first frame.
    /// </summary>
    public static void Boot()
    {
        Engine.Reset();
        Scenes.Register();
        SceneManager.LoadScene("Initialization");
        Run(new KeyCode[0], 1);
    }

    /// <summary>
    /// Runs one step: "KEY[+KEY...] [N]" holds the keys for N frames, "wait N" runs N frames with
    /// no key, "show" prints the screen; lines starting with # are skipped.
    /// </summary>
    public static void Step(string line)
    {
        string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#"))
        {
            return;
        }
        if (words[0] == "show")
        {
            Show();
            return;
        }
        int frames = 1;
        if (words.Length > 1 && !int.TryParse(words[1], out frames))
        {
            Console.WriteLine("not a frame count: " + words[1]);
            return;
        }
        if (words[0] == "wait")
        {
            Run(new KeyCode[0], frames);
            return;
        }
        List<KeyCode> keys = new List<KeyCode>();
        foreach (string name in words[0].Split('+'))
        {
            if (!Enum.TryParse(name, out KeyCode key))
            {
                Console.WriteLine("not a key: " + name);
                return;
            }
            keys.Add(key);
        }
        // A key still held from the step before is let go for a frame, so it is pressed anew.
        if (keys.Exists(k => Array.IndexOf(lastKeys, k) >= 0))
        {
            Run(new KeyCode[0], 1);
        }
        Run(keys.ToArray(), frames);
    }

    static void Run(KeyCode[] keys, int frames)
    {
        for (int i = 0; i < frames && !Application.quitRequested; i++)
        {
            Engine.Frame(keys);
        }
        lastKeys = keys;
    }

    /// <summary>
    /// Prints the loaded scenes, the active one in brackets, and what each active object shows.
    /// </summary>
    public static void Show()
    {
        List<string> scenes = new List<string>();
        for (int i = 0; i < SceneManager.sceneCount; i++)
        {
            Scene scene = SceneManager.GetSceneAt(i);
            scenes.Add(scene == SceneManager.GetActiveScene() ? "[" + scene.name + "]" : scene.name);
        }
        Console.WriteLine("scenes: " + string.Join(", ", scenes));
        foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
        {
            List<string> parts = new List<string>();
            Text text = t.GetComponent<Text>();
            Image image = t.GetComponent<Image>();
            Slider slider = t.GetComponent<Slider>();
            SpriteRenderer sprite = t.GetComponent<SpriteRenderer>();
            SpriteResolver resolver = t.GetComponent<SpriteResolver>();
            AudioSource audio = t.GetComponent<AudioSource>();
            Camera camera = t.GetComponent<Camera>();
            if (text != null && text.enabled)
            {
                parts.Add("text \"" + text.text.Replace("\n", "\\n") + "\" at " + t.position);
            }
            if (image != null && image.enabled)
            {
                parts.Add("image " + (image.sprite == null ? "" : "\"" + image.sprite.name + "\" ") + "alpha " + image.color.a.ToString("0.##") + (image.fillAmount < 1 ? " fill " + image.fillAmount.ToString("0.##") : "") + " at " + t.position);
            }
            if (slider != null)
            {
                parts.Add("slider " + slider.value.ToString("0.#") + " of " + slider.maxValue);
            }
            if (sprite != null)
            {
                parts.Add("sprite at " + t.position + (sprite.flipX ? " flipX" : "") + (sprite.flipY ? " flipY" : ""));
            }
            if (resolver != null)
            {
                parts.Add("shows " + resolver.GetCategory());
            }
            if (audio != null && audio.isPlaying)
            {
                parts.Add("playing " + audio.clip.name);
            }
            if (camera != null && camera.enabled)
            {
                parts.Add("camera at " + t.position + " size " + camera.orthographicSize.ToString("0.##"));
            }
            if (parts.Count > 0)
            {
                Console.WriteLine(t.name + ": " + string.Join("; ", parts));
            }
        }
    }
}
