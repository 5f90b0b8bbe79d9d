// The host: does what Unity would, in code. It builds the scenes (Scenes.cs), runs the frames and
// turns typed commands into clicks, key presses and trigger contacts, then prints what changed on
// the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// The screen as last printed. A name maps to "+" or "-" for shown or hidden. The name plus ":
    /// ", " = " or " at " maps to its text, slider value or position, and "timeScale " maps to the
    /// time scale.
    /// </summary>
    static Dictionary<string, string> screen = new Dictionary<string, string>();
    /// <summary>
    /// First object of the scene last printed. A load builds new objects, so a different first
    /// object means a new scene, even on a reload of the same index.
    /// </summary>
    static GameObject sceneSeen;

    static void Main()
    {
        Start("PlayerPrefs.txt");
        string line;
        while (!Application.quitting && (line = Console.ReadLine()) != null)
            Command(line);
    }

    /// <summary>Loads the saved settings from that file and opens the main menu.</summary>
    public static void Start(string prefsFile)
    {
        PlayerPrefs.Load(prefsFile);
        Application.quitting = false;
        SceneManager.builder = Scenes.Build;
        // LoadScene only marks scene 0 as pending. The Frame after it builds the menu and runs
        // Awake, Start and Update, then Print lists the whole new screen.
        SceneManager.LoadScene(0);
        SceneManager.Frame();
        Print();
    }

    public static GameObject Find(string name)
    {
        GameObject found = SceneManager.objects.FirstOrDefault(o => o.name == name);
        if (found == null)
            throw new ArgumentException("no object " + name);
        return found;
    }

    /// <summary>Runs one typed command, then prints what changed on the screen.</summary>
    public static void Command(string line)
    {
        string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        try
        {
            switch (words[0])
            {
                case "click":
                    // The remaining words are joined into one argument, so "click
                    // Manager.LvlFunction 12" passes "12". A missing target throws
                    // IndexOutOfRangeException, which is printed as its message.
                    Click(words[1], string.Join(" ", words.Skip(2)));
                    break;
                case "slide":
                    // The slider clamps the value to 0..1 and raises no event. Scripts see the
                    // value only when they read it, such as in the frame below.
                    Find(words[1]).GetComponent<Slider>().value = float.Parse(words[2], CultureInfo.InvariantCulture);
                    break;
                case "key":
                    KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), words[1]);
                    Input.down.Add(key);
                    // A press spans two frames. This frame sees the key down and clears it at its
                    // end; the frame after the switch sees it up.
                    SceneManager.Frame();
                    Input.up.Add(key);
                    break;
                case "touch":
                    // Takes the first active object tagged Player. The menu has none, so touch
                    // fails there.
                    GameObject car = SceneManager.objects.FirstOrDefault(o => o.activeSelf && o.tag == "Player");
                    if (car == null)
                        throw new ArgumentException("no car in play");
                    GameObject trigger = Find(words[1]);
                    // A trigger already switched off, such as a taken coin, is refused.
                    if (!trigger.activeSelf)
                        throw new ArgumentException(words[1] + " is not in play");
                    SceneManager.Touch(car, trigger);
                    break;
                case "wait":
                    // Runs one frame fewer than seconds times 60, rounded, because the frame below
                    // adds the last one. "wait 0.1" gives five frames here plus one; "wait 0.02"
                    // gives none here plus one. The loop stops once quitting is set.
                    for (int i = 1; i < Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) * 60) && !Application.quitting; i++)
                        SceneManager.Frame();
                    break;
                default:
                    Console.WriteLine("unknown command " + words[0] + ": try click, slide, key, touch or wait");
                    return;
            }
            // Every known command ends with a frame, so Update and any due Invokes react before
            // the print. An unknown command returned above without either.
            SceneManager.Frame();
        }
        catch (Exception e)
        {
            // Input errors print only their message. Others, such as a FormatException from a bad
            // number or a TargetInvocationException from a clicked method, also print their type
            // name.
            Console.WriteLine(e is ArgumentException || e is IndexOutOfRangeException ? e.Message : e.GetType().Name + ": " + e.Message);
        }
        Print();
    }

    /// <summary>A UI button: calls that public method of the scene's component of that type.</summary>
    static void Click(string target, string argument)
    {
        string[] parts = target.Split('.');
        Type type = typeof(Host).Assembly.GetType(parts[0]);
        Component component = SceneManager.objects.SelectMany(o => o.components).FirstOrDefault(c => type != null && c.GetType() == type);
        MethodInfo method = type == null || parts.Length < 2 ? null : type.GetMethod(parts[1]);
        if (component == null || method == null)
            throw new ArgumentException("no button " + target + " in this scene");
        // Every parameter gets the same text converted to its type, so "12" becomes the int 12. A
        // method with no parameters ignores the argument.
        object[] args = method.GetParameters().Select(p => Convert.ChangeType(argument, p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
        method.Invoke(component, args);
    }

    /// <summary>
    /// An object is visible if it is active and every panel above it in Scenes.parents is visible.
    /// An object with no entry depends on its own flag alone.
    /// </summary>
    static bool Visible(GameObject o)
    {
        GameObject parent;
        return o.activeSelf && (!Scenes.parents.TryGetValue(o, out parent) || Visible(parent));
    }

    static Dictionary<string, string> Screen()
    {
        var now = new Dictionary<string, string>();
        foreach (GameObject o in SceneManager.objects.Where(o => !Scenes.offScreen.Contains(o)))
        {
            bool visible = Visible(o);
            // A hidden object keeps only its "-" entry, so its text, value and position count as
            // changed when it is shown again.
            now[o.name] = visible ? "+" : "-";
            if (!visible)
                continue;
            Text text = o.GetComponent<Text>();
            Slider slider = o.GetComponent<Slider>();
            if (text != null)
                now[o.name + ": "] = "\"" + text.text + "\"";
            if (slider != null)
                now[o.name + " = "] = slider.value.ToString("0.00", CultureInfo.InvariantCulture);
            if (!o.transform.position.Equals(new Vector3()))
                now[o.name + " at "] = o.transform.position.ToString();
        }
        now["timeScale "] = Time.timeScale.ToString(CultureInfo.InvariantCulture);
        return now;
    }

    /// <summary>Prints what changed since the last command; after a scene load, all that the new screen shows.</summary>
    static void Print()
    {
        // On a new scene the old screen is dropped, so every entry of the new one prints.
        if (SceneManager.objects.Count > 0 && SceneManager.objects[0] != sceneSeen)
        {
            sceneSeen = SceneManager.objects[0];
            screen = new Dictionary<string, string>();
            Console.WriteLine("scene " + SceneManager.GetActiveScene().buildIndex);
        }
        Dictionary<string, string> now = Screen(), before = screen;
        screen = now;
        // Hidden lists only objects that were visible before, so an object hidden from the start
        // of a scene is never listed.
        List<string> shown = now.Where(e => e.Value == "+" && before.GetValueOrDefault(e.Key) != "+").Select(e => e.Key).ToList();
        List<string> hidden = now.Where(e => e.Value == "-" && before.GetValueOrDefault(e.Key) == "+").Select(e => e.Key).ToList();
        if (shown.Count > 0)
            Console.WriteLine("+ " + string.Join(" ", shown));
        if (hidden.Count > 0)
            Console.WriteLine("- " + string.Join(" ", hidden));
        // Values print as key and value together, e.g. timeScale 0. Entries that have vanished
        // print nothing.
        foreach (var e in now.Where(e => e.Value != "+" && e.Value != "-" && before.GetValueOrDefault(e.Key) != e.Value))
            Console.WriteLine(e.Key + e.Value);
    }
}
