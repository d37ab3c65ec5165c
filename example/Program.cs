// The start: does the Unity player's part and no more. It builds the boot scene (GameManager with its inspector
// fields from the command line, and the persistent CameraController), prints Unity's log with its level, and runs
// frames until the code calls Application.Quit or the given seconds of game time have passed.
//   dotnet run --project example -- <DeveloperMode|PackageMateril|Release> [lesson id] [--seconds N] [--data DIR]
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
    static int Main(string[] args)
    {
        AppRunModle mode = AppRunModle.PackageMateril;
        string packageId = "1";
        float seconds = 5f;
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--seconds" && i + 1 < args.Length)
                seconds = float.Parse(args[++i], System.Globalization.CultureInfo.InvariantCulture);
            else if (args[i] == "--data" && i + 1 < args.Length)
                Host.PersistentDataPath = args[++i];
            else if (Enum.TryParse(args[i], out AppRunModle parsed) && !char.IsDigit(args[i][0]) && args[i][0] != '-')
                mode = parsed;
            else
                packageId = args[i];
        }

        Host.LogMessage += (type, message) => Console.WriteLine("[" + type + "] " + message);
        SceneManager.sceneLoaded += (scene, loadMode) =>
            Console.WriteLine("[Scene] loaded " + scene.name + " (build index " + scene.buildIndex + ")");
        Host.RegisterScene(0, "Boot", () =>
        {
            GameManager gameManager = new GameObject("GameManager").AddComponent<GameManager>();
            gameManager.appRunModle = mode;
            gameManager.PackageId = packageId;
            new GameObject("CameraController").AddComponent<CameraController>();
        });

        Console.WriteLine("[Start] " + mode + (mode == AppRunModle.PackageMateril ? " " + packageId : "")
            + ", persistentDataPath " + Application.persistentDataPath);
        Host.Start();
        Host.RunSeconds(seconds);
        Console.WriteLine(Host.QuitRequested ? "[Quit] Application.Quit after " + Time.time + " s"
            : "[End] " + seconds + " s of game time");
        return 0;
    }
}
