/*
 * Runs the game headless from text commands. Main builds the scenes, asks for the menu scene and
 * runs one engine frame, so that scene is built and started before any command. It then executes
 * one command per standard-input line until input ends or Engine.quitting is set. Execute splits a
 * line into words and dispatches on the first, turning parse and lookup failures into a one-line
 * message. Run and Capture swap Console.Out around an action to return what it printed.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: registers the scenes, loads GameMenuName, runs one frame, then plays the game from
/// typed commands, one a line, until the input ends or the game quits.
/// </summary>
public static class Host
{
    static void Main()
    {
        Start();
        string line;
        while (!Engine.quitting && (line = Console.ReadLine()) != null) Execute(line);
    }

    public static void Start()
    {
        Scenes.Register();
        Application.LoadLevel("GameMenuName");
        Engine.Frame();
    }

    /// <summary>Carries out one command and gives back what it printed.</summary>
    public static string Run(string line) => Capture(() => Execute(line));

    /// <summary>Gives back what the action printed.</summary>
    public static string Capture(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            // Restored in finally, so an exception from the action does not leave output
            // redirected; the saved writer may be an outer Capture's, so captures nest.
            Console.SetOut(console);
        }
        return output.ToString();
    }

    static void Execute(string line)
    {
        // Runs of spaces collapse: '  frames   3 ' gives ['frames', '3']; only the space character
        // separates words.
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#")) return;
        try
        {
            switch (words[0])
            {
                case "frames":
                    for (int i = int.Parse(words[1]); i > 0 && !Engine.quitting; i--) Engine.Frame();
                    break;
                case "press":
                    // Key names must match a KeyCode member exactly, case included; an unknown one
                    // throws ArgumentException, caught below.
                    Engine.Press(Enum.Parse<KeyCode>(words[1]));
                    break;
                case "release":
                    Engine.Release(Enum.Parse<KeyCode>(words[1]));
                    break;
                case "click":
                    Click(words[1]);
                    break;
                case "type":
                    // Everything after the object name becomes the text, rejoined with single
                    // spaces: 'type NameField Ann  Lee' sets 'Ann Lee'.
                    Named(words[1]).GetComponent<InputField>().text = string.Join(" ", words.Skip(2));
                    break;
                case "tap":
                    Engine.Tap(Number(words[1]), Number(words[2]));
                    break;
                case "drag":
                    Transform moved = Named(words[1]).transform;
                    // Moves by an offset, not to a point: 'drag Player 1.5 -2' adds (1.5, -2) to
                    // the position and keeps z.
                    moved.position = moved.position + new Vector3(Number(words[2]), Number(words[3]), 0f);
                    break;
                case "touch":
                    Engine.Touch(Named(words[1]), Named(words[2]));
                    break;
                case "show":
                    Show();
                    break;
                default:
                    Console.WriteLine("unknown command: " + words[0]);
                    break;
            }
        }
        catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException || e is NullReferenceException || e is MissingMethodException || e is System.Reflection.TargetInvocationException)
        {
            Console.WriteLine("can't carry out '" + line.Trim() + "': " + e.Message);
        }
    }

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    /// <summary>An object of the scene by name, else by tag.</summary>
    static GameObject Named(string name) =>
        GameObject.Find(name) ?? GameObject.FindGameObjectWithTag(name) ?? throw new ArgumentException("no object " + name);

    /// <summary>Calls a public method on the first active component of that type, as a button's OnClick does.</summary>
    static void Click(string target)
    {
        // 'GameMenu.Play' names type GameMenu and method Play; the type name is looked up as given
        // in the game's assembly, and anything after a second dot is ignored.
        string[] parts = target.Split('.');
        Type type = typeof(Player).Assembly.GetType(parts[0]) ?? throw new ArgumentException("no type " + parts[0]);
        // Active scene objects are searched in creation order; IsInstanceOfType lets a subclass of
        // the named type match.
        Component component = Engine.sceneObjects.Where(o => o.activeInHierarchy)
            .Select(o => o.transform.GetComponents<Component>().FirstOrDefault(type.IsInstanceOfType))
            .FirstOrDefault(c => c != null) ?? throw new ArgumentException("no active " + parts[0]);
        (type.GetMethod(parts[1], Type.EmptyTypes) ?? throw new MissingMethodException(target)).Invoke(component, null);
    }

    static void Show()
    {
        Console.WriteLine("scene: " + Application.loadedLevelName);
        foreach (var item in Engine.drawn) Console.WriteLine(item.kind + " " + item.rect + " " + item.text);
        foreach (GameObject go in Engine.sceneObjects.Where(o => o.activeInHierarchy))
        {
            if (go.GetComponent<InputField>() is InputField field) Console.WriteLine(go.name + ": " + field.text);
            if (go.GetComponent<Text>() is Text text) Console.WriteLine(go.name + ": " + text.text);
            if (go.GetComponent<Image>() is Image image) Console.WriteLine(go.name + " fill: " + image.fillAmount.ToString("F3", CultureInfo.InvariantCulture));
            if (go.GetComponent<AudioSource>() is AudioSource sound && sound.isPlaying) Console.WriteLine("playing: " + go.name);
            if (go.GetComponent<Animator>() is Animator animator) Console.WriteLine(go.name + " animator: " + animator.state);
        }
        if (GameObject.FindGameObjectWithTag("Player") is GameObject player)
            Console.WriteLine("Player at " + player.transform.position);
    }
}
