using System;
using System.Reflection;
using UnityEngine;

// The engine's part: loads the scene, then plays each line of standard input and a second of frames.
Scene.Build();
NMenuManager manager = Scene.Load();
Scene.Run(1);
Console.WriteLine(Scene.Report());
string line;
while ((line = Console.ReadLine()) != null)
{
    KeyCode key;
    KeyCode[] keys = new KeyCode[0];
    if (line == "blur" || line == "focus")
        Engine.Focus(line == "focus");
    else if (Enum.TryParse(line, out key))
        keys = new[] { key };
    else if (line != "")
    {
        MethodInfo method = typeof(NMenuManager).GetMethod(line, Type.EmptyTypes);
        if (method == null)
            Console.WriteLine("no such method: " + line);
        else
            method.Invoke(manager, null);
    }
    Scene.Run(1, keys);
    if (Application.HasQuit)
    {
        Console.WriteLine("quit");
        break;
    }
    Console.WriteLine(Scene.Report());
}
