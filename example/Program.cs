// The start: opens a scene as pressing Play on it does and runs it in simulated time, printing
// once a simulated second what the scene's UI shows, and each level load.
// Usage: dotnet run --project example -- [scene] [seconds]
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

string scene = args.Length > 0 ? args[0] : "Intro";
float seconds = args.Length > 1 ? float.Parse(args[1], CultureInfo.InvariantCulture) : 30;
Scenes.Open(scene);
Engine.SceneBuilder = name =>
{
    Console.WriteLine("-- loading " + name);
    Scenes.Build(name);
};
for (int second = 1; second <= seconds; second++)
{
    // A player's hand on the joystick, sweeping the ship from side to side.
    Input.axes["Horizontal"] = (second + 1) / 4 % 2 == 0 ? 0.4f : -0.4f;
    Engine.Run(1);
    var texts = UnityEngine.Object.FindObjectsOfType<Text>().Where(t => t.enabled).Select(t => t.name + "=\"" + t.text + "\"");
    var sliders = UnityEngine.Object.FindObjectsOfType<Slider>().Select(s => s.name + "=" + s.value.ToString("0.##", CultureInfo.InvariantCulture));
    Console.WriteLine($"[{second,3}s] {Application.loadedLevelName}  " + string.Join("  ", texts.Concat(sliders)));
}
Engine.Quit();
