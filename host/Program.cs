// Starts the game in the engine stand-in: loads the first scene, runs frames and takes a player's
// touches as typed commands, one a line on standard input (see README).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

Scenes.Register();
SceneManager.LoadScene(0);
Engine.Step();
string line;
while (!Engine.HasQuit && (line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) continue;
    var rest = string.Join(' ', words.Skip(1));
    try
    {
        switch (words[0])
        {
            case "wait": Engine.Run(Number(rest)); continue;
            case "click": var button = Find(rest).GetComponent<Button>(); if (button.interactable) button.onClick.Invoke(); break;
            case "drag": var bar = Find(words[1]).GetComponent<Scrollbar>(); bar.value = Number(words[2]); bar.OnDrag(new PointerEventData()); break;
            case "key": Engine.Release(Enum.Parse<KeyCode>(rest)); break;
            case "scroll": Engine.Scroll(Number(rest)); break;
            case "move": Find(words[1]).transform.position = new Vector3(Number(words[2]), Number(words[3]), Number(words[4])); break;
            case "resize": Engine.Resize(Find(rest)); break;
            case "show": Show(); break;
            default: Call(words[0], rest); break;
        }
    }
    catch (Exception e) { Console.WriteLine("? " + line + ": " + (e.InnerException ?? e).Message); }
    Engine.Step();
}

static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

static GameObject Find(string name) => Engine.Objects.First(g => g.name == name);

// A button wired to TYPE.METHOD: the public method on the live component of that type.
static void Call(string target, string argument)
{
    var dot = target.LastIndexOf('.');
    var type = typeof(MainMenu).Assembly.GetTypes().First(t => t.Name == target[..dot] || t.FullName == target[..dot]);
    var component = UnityEngine.Object.FindObjectOfType(type) ?? throw new Exception("no live " + type.Name);
    var method = type.GetMethods().First(m => m.Name == target[(dot + 1)..] && m.GetParameters().Length == (argument == "" ? 0 : 1));
    var parameters = method.GetParameters();
    method.Invoke(component, parameters.Select(p => Convert.ChangeType(argument, p.ParameterType, CultureInfo.InvariantCulture)).ToArray());
}

static void Show()
{
    Console.WriteLine("[" + SceneManager.GetActiveScene().name + "]");
    foreach (var g in Engine.Objects.Where(g => g.activeSelf))
    {
        var text = g.GetComponent<Text>();
        Console.WriteLine("  " + g.name + (text ? ": " + text.text : ""));
    }
}
