/*
 * Turns a typed line into a player's actions: Run splits off the first word and hands the rest to
 * Press, Slide, the Host clock, pause state or Show, and prints the usage line for anything it
 * can't parse. Press and Slide find their target through Showing, which looks only at active
 * objects, so controls on a hidden screen can't be reached.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Typed commands in place of a player's clicks and the passing of time.
/// </summary>
public static class Commands
{
    private const string Usage = "Commands: press NAME, slide NAME VALUE, wait SECONDS, pause, resume, show";

    public static void Run(string line)
    {
        // A count of 2 keeps the command word apart from all that follows, so names with spaces
        // stay whole; an empty line gives an empty first word and reaches the usage line.
        string[] words = line.Trim().Split(' ', 2);
        string argument = words.Length > 1 ? words[1].Trim() : "";
        // The value is what follows the last space: in "Music Volume 0.5" lastSpace is 12, so the
        // name is "Music Volume" and the number 0.5.
        int lastSpace = argument.LastIndexOf(' ');
        float number;
        switch (words[0])
        {
            case "press":
                Console.WriteLine(Press(argument));
                break;
            // lastSpace > 0 needs both a name and a value; a slide without one, or with a value
            // that won't parse, falls through to the usage line, as does a wait whose seconds
            // don't parse.
            case "slide" when lastSpace > 0 && TryParse(argument.Substring(lastSpace + 1), out number):
                Console.WriteLine(Slide(argument.Substring(0, lastSpace), number));
                break;
            case "wait" when TryParse(argument, out number):
                Host.Advance(number);
                break;
            case "pause":
            case "resume":
                // One case serves both words: pause passes true, resume false.
                Host.SendApplicationPause(words[0] == "pause");
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine(Usage);
                break;
        }
    }

    /// <summary>
    /// Clicks the Button on the active object of that name, if it is enabled and interactable.
    /// </summary>
    public static string Press(string name)
    {
        Button button = Showing<Button>(name);
        if (button == null)
            return "No button named " + name + " is showing.";
        // A Button turned off reads as locked, which is how the locked theme buttons are built; an
        // enabled but non-interactable one is showing but refused.
        if (!button.enabled)
            return name + " is locked.";
        if (!button.interactable)
            return name + " can't be pressed now.";
        button.onClick.Invoke();
        return "Pressed " + name + ".";
    }

    public static string Slide(string name, float value)
    {
        Slider slider = Showing<Slider>(name);
        if (slider == null)
            return "No slider named " + name + " is showing.";
        slider.value = value;
        return name + " set to " + value.ToString(CultureInfo.InvariantCulture) + ".";
    }

    /// <summary>
    /// Prints the camera's position, every showing Text and slider, and the buttons that can be
    /// pressed.
    /// </summary>
    public static void Show()
    {
        Console.WriteLine("Camera at " + Camera.main.transform.position);
        foreach (GameObject gameObject in Host.Objects.Where(o => o.activeInHierarchy))
        {
            Text text = gameObject.GetComponent<Text>();
            Slider slider = gameObject.GetComponent<Slider>();
            if (text != null && text.enabled)
                Console.WriteLine("  " + gameObject.name + ": " + text.text);
            if (slider != null)
                Console.WriteLine("  " + gameObject.name + " (slider): " + slider.value.ToString(CultureInfo.InvariantCulture));
        }
        // Lists just the buttons Press would accept, by the same active, enabled and interactable
        // test.
        Console.WriteLine("Buttons: " + string.Join(", ", Host.Objects
            .Where(o => o.activeInHierarchy && o.GetComponent<Button>() is Button b && b.enabled && b.interactable)
            .Select(o => o.name)));
    }

    /// <summary>
    /// The T on the active object of that name, or null.
    /// </summary>
    private static T Showing<T>(string name) where T : Component
    {
        // Takes the first active object of that name that has a T, so a same-named object without
        // one doesn't hide it.
        return Host.Objects.Where(o => o.activeInHierarchy && o.name == name)
            .Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
    }

    private static bool TryParse(string text, out float value)
    {
        // Invariant culture makes "0.5" parse on every machine; "0,5" fails and the command prints
        // usage.
        return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
    }
}
