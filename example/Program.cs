// The start: does the engine's part for the scripts in src/, on the stand-in of stubs/. It builds
// the scenes in code, runs the frames, and takes the phone's input and button presses as typed lines.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.XR;

public static class Program
{
    /// <summary>Registers scene101, vr and flat in the build settings.</summary>
    public static void RegisterScenes()
    {
        // Each entry maps a name that LoadScene accepts to the action that builds that scene's
        // objects. "vr" and "flat" share Game and differ only in the headset flag.
        SceneManager.scenes["scene101"] = Menu;
        SceneManager.scenes["vr"] = () => Game(true);
        SceneManager.scenes["flat"] = () => Game(false);
    }

    static void Menu()
    {
        // The Toggle sits on the camera object, so a pressed Toggle.METHOD is found on that
        // object.
        new GameObject("Camera").AddComponent<Camera>().gameObject.AddComponent<Toggle>();
        new GameObject("Audio").AddComponent<AudioSource>();
        var ui = new GameObject("UI").AddComponent<UIManager>();
        // Every public UIManager field of type Button gets its own object named after the field,
        // so GameObject.Find with the field's name reaches that button.
        foreach (var field in typeof(UIManager).GetFields().Where(f => f.FieldType == typeof(Button)))
            field.SetValue(ui, new GameObject(field.Name).AddComponent<Button>());
        // The four pages are made in order, so controls[0] is Page1 and controls[3] is Page4.
        ui.controls = Enumerable.Range(1, 4).Select(i => new GameObject("Page" + i).AddComponent<Button>()).ToArray();
        ui.back();
    }

    static void Game(bool headset)
    {
        var camera = new GameObject("Camera");
        camera.AddComponent<Camera>();
        // A headset scene puts VRScene and GyroController on the camera. A flat scene puts
        // NONVRScene there instead.
        if (headset)
        {
            camera.AddComponent<VRScene>();
            camera.AddComponent<GyroController>();
        }
        else camera.AddComponent<NONVRScene>();
        new GameObject("Audio").AddComponent<AudioSource>();
        new GameObject("HighScore").AddComponent<Text>().text = "Best: none";
        var move = new GameObject("Player").AddComponent<Move>();
        move.player = move.gameObject;
        // The player starts at (0, 1, 2). Only x is expected to change afterwards.
        move.player.transform.position = new Vector3(0, 1, 2);
        move.ball = new GameObject("Ball");
        move.ball.AddComponent<Rigidbody>();
        // Taking the ball out of objects keeps it out of Find, Frame and Print, while move.ball
        // still refers to it.
        SceneManager.objects.Remove(move.ball);
        var clock = new GameObject("Clock").AddComponent<RealClock>();
        clock.Hours = new GameObject("Hours").transform;
        clock.Minutes = new GameObject("Minutes").transform;
        clock.Seconds = new GameObject("Seconds").transform;
    }

    /// <summary>A press on a button wired to TYPE.METHOD of the running scene's active TYPE component.</summary>
    public static void Press(string target)
    {
        var parts = target.Split('.');
        // Only active objects are searched, in the order they were made. The first component whose
        // type name equals the text before the dot wins, and FirstOrDefault(c => c) skips the
        // nulls through Object's bool conversion.
        var component = SceneManager.objects.Where(o => o.activeSelf).Select(o => o.GetComponent(parts[0])).FirstOrDefault(c => c);
        // GetMethod with no binding flags finds only public methods, and Invoke passes no
        // arguments, so only parameterless public methods can be pressed.
        var method = component?.GetType().GetMethod(parts[1]);
        if (method == null) Console.WriteLine($"no target for {target} in {SceneManager.sceneName}");
        else method.Invoke(component, null);
    }

    static void Do(string line)
    {
        // Empty entries are dropped, so "  load   vr " gives two words. An empty line gives none
        // and does nothing here, but Main still runs a frame and prints.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 2 && words[0] == "load") SceneManager.LoadScene(words[1]);
        else if (words.Length == 4 && words[0] == "head")
            InputTracking.phoneRotation = Quaternion.Euler(float.Parse(words[1]), float.Parse(words[2]), float.Parse(words[3]));
        else if (words.Length == 1 && words[0].Contains('.')) Press(words[0]);
        else if (words.Length > 0) Console.WriteLine("lines: load NAME | head X Y Z | TYPE.METHOD | an empty line");
    }

    static void Print()
    {
        Console.WriteLine($"scene {SceneManager.sceneName}: XR {(XRSettings.enabled ? "on" : "off")}, device '{XRSettings.loadedDeviceName}'");
        foreach (var o in SceneManager.objects.Where(o => o.activeSelf))
        {
            var text = o.GetComponent<Text>();
            var audio = o.GetComponent<AudioSource>();
            var body = o.GetComponent<Rigidbody>();
            Console.WriteLine($"  {o.name} at {o.transform.position} turned {o.transform.rotation}"
                + (text ? $" text '{text.text}'" : "") + (audio ? $" mute {audio.mute}" : "") + (body ? $" force {body.force}" : ""));
        }
        // Once quitting is set, the loop in Main stops before reading another line.
        if (Application.quitting) Console.WriteLine("Application.Quit: the player ends");
    }

    static void Main()
    {
        RegisterScenes();
        // One frame runs before the first print, so the menu's Start has already run when it is
        // shown.
        SceneManager.LoadScene("scene101");
        MonoBehaviour.Frame();
        Print();
        string line;
        // The loop ends on a quit or at the end of input, where ReadLine returns null. Each line
        // is carried out, followed by one frame and a print.
        while (!Application.quitting && (line = Console.ReadLine()) != null)
        {
            Do(line);
            MonoBehaviour.Frame();
            Print();
        }
    }
}
