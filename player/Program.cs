// The start: does the engine's part that these machines lack. It registers the scenes, loads
// "Loading", plays it frame by frame and reads a person's commands from standard input.
// Argument: the platform (default WindowsEditor; Android plays it as on a phone).
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main(string[] args)
    {
        Application.platform = args.Length > 0 ? Enum.Parse<RuntimePlatform>(args[0], true) : RuntimePlatform.WindowsEditor;
        Scenes.Register();
        SceneManager.LoadScene("Loading");
        Host.Frame();
        string line;
        while (!Application.hasQuit && (line = Console.ReadLine()) != null)
        {
            if (Console.IsInputRedirected) Console.WriteLine("> " + line);
            string output = Commands.Run(line);
            if (output != "") Console.WriteLine(output);
        }
        if (Application.hasQuit) Console.WriteLine("(the game quit)");
    }
}
