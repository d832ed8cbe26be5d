// The start: does the host's part of the phone. Boots the first scene, then reads one command a line
// from standard input and runs one frame after each; see README.md for the commands.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

Host.Boot();
for (string line; !Host.quit && (line = Console.ReadLine()) != null; )
{
    var words = line.Trim().Split(' ', 2);
    var argument = words.Length > 1 ? words[1] : null;
    try
    {
        switch (words[0])
        {
            case "": break;
            case "quit": return;
            case "escape": Host.Press(KeyCode.Escape); break;
            case "wait": Host.Wait(float.Parse(argument, CultureInfo.InvariantCulture)); break;
            case "set": Set(argument); break;
            case "show": Show(argument); break;
            default: Tap(words[0], argument); break;
        }
        Host.Frame();
    }
    catch (Exception e)
    {
        Console.WriteLine($"{e.GetType().Name}: {e.Message}");
    }
}

// A tap on a button: calls the public handler of that name on the scene's script that has it.
static void Tap(string handler, string argument)
{
    var parameters = argument == null ? Type.EmptyTypes : new[] { typeof(string) };
    foreach (var script in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
    {
        var method = script.GetType().GetMethod(handler, BindingFlags.Public | BindingFlags.Instance, parameters);
        if (method != null)
        {
            method.Invoke(script, argument == null ? null : new object[] { argument });
            return;
        }
    }
    Console.WriteLine("No button here runs " + handler);
}

// Drags the slider or scroll bar NAME to a value.
static void Set(string argument)
{
    var parts = argument.Split(' ');
    var value = float.Parse(parts[^1], CultureInfo.InvariantCulture);
    var target = Find(string.Join(' ', parts[..^1]));
    if (target.GetComponent<Slider>() is Slider slider) slider.value = value;
    else target.GetComponent<Scrollbar>().value = value;
}

// Prints what NAME shows: its text, its image and sprite, its canvas scale factor, its scale.
static void Show(string name)
{
    var target = Find(name);
    var shown = name + ":";
    if (target.GetComponent<Text>() is Text text) shown += $" text \"{text.text}\"{(text.enabled ? "" : " (hidden)")}";
    if (target.GetComponent<Image>() is Image image) shown += $" image {(image.enabled ? "on" : "off")}, sprite {(image.sprite ? image.sprite.name : "none")}";
    if (target.GetComponent<Slider>() is Slider slider) shown += $" value {slider.value}";
    if (target.GetComponent<CanvasScaler>() is CanvasScaler scaler) shown += $" scale factor {scaler.scaleFactor}";
    shown += $" scale {target.transform.localScale}";
    Console.WriteLine(shown);
}

static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("Nothing named " + name + " is shown");
