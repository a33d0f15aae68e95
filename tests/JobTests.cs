/*
 * xUnit checks that drive the scripts through the console engine: each test loads a scene, presses
 * buttons by TYPE.METHOD as Program.Press does, runs frames and then inspects objects found by
 * name. Load and Press each add one frame, so Start and Update have run before anything is
 * asserted. The scene list, Move.ballPresent, the quit flag, XR settings, head tracking and the
 * prefs file are all static or on disk, so the constructor resets them before every test and
 * parallel runs are turned off.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.XR;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    public JobTests()
    {
        Program.RegisterScenes();
        Move.ballPresent = false;
        Application.quitting = false;
        XRSettings.LoadDeviceByName("");
        Head(0, 0, 0);
        // Recentring while the phone reports identity makes forward identity, so head rotation
        // equals phoneRotation until a test recentres.
        GvrCardboardHelpers.Recenter();
        // File.Delete does not throw when the file is absent. Without the file, HasKey is false
        // and GetInt returns 0.
        File.Delete("PlayerPrefs.txt");
    }

    static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        MonoBehaviour.Frame();
    }

    static void Press(string target)
    {
        Program.Press(target);
        MonoBehaviour.Frame();
    }

    static void Head(float x, float y, float z) => InputTracking.phoneRotation = Quaternion.Euler(x, y, z);
    /// <summary>
    /// Find returns only active objects, so a hidden object counts as not shown, and a null result
    /// converts to false.
    /// </summary>
    static bool Shown(string name) => GameObject.Find(name);
    static Transform Of(string name) => GameObject.Find(name).transform;
    static float Paddle() => Of("Player").position.x;

    [Fact]
    public void PlayChoiceAndBack()
    {
        Load("scene101");
        Press("UIManager.enterPlay");
        Assert.True(Shown("VR") && Shown("NOVR") && !Shown("PLAY") && !Shown("TUTORIAL"));
        Press("UIManager.enterTutorial");
        Press("UIManager.back");
        Assert.True(!Shown("VR") && !Shown("NOVR") && !Shown("Page1") && Shown("PLAY") && Shown("TUTORIAL"));
    }

    [Fact]
    public void TutorialShowsOnePageAtATime()
    {
        Load("scene101");
        Press("UIManager.enterTutorial");
        Assert.True(Shown("Page1") && !Shown("left") && Shown("right") && Shown("home") && Shown("quits") && !Shown("PLAY") && !Shown("quit"));
        Press("UIManager.increment");
        Assert.True(!Shown("Page1") && Shown("Page2") && Shown("left") && Shown("right"));
    }

    [Fact]
    public void TutorialFirstAndLastPages()
    {
        Load("scene101");
        Press("UIManager.enterTutorial");
        // Three steps from Page1 reach Page4, the last page, where the right arrow is hidden.
        for (int i = 0; i < 3; i++) Press("UIManager.increment");
        Assert.True(Shown("Page4") && !Shown("Page3") && !Shown("right") && Shown("left"));
        Press("UIManager.decrement");
        Assert.True(Shown("Page3") && Shown("right") && Shown("left"));
        Press("UIManager.decrement");
        Press("UIManager.decrement");
        Assert.True(Shown("Page1") && !Shown("Page2") && !Shown("left") && Shown("right"));
        // A decrement on Page1 stays on Page1.
        Press("UIManager.decrement");
        Assert.True(Shown("Page1") && !Shown("left"));
    }

    [Theory]
    [InlineData("scene101", "UIManager")]
    [InlineData("vr", "Move")]
    public void MusicOffAndOn(string scene, string type)
    {
        Load(scene);
        var audio = GameObject.Find("Audio").GetComponent<AudioSource>();
        Press(type + ".stop");
        Assert.True(audio.mute);
        Press(type + ".plays");
        Assert.False(audio.mute);
    }

    [Theory]
    [InlineData("scene101", "UIManager.exitGame")]
    [InlineData("vr", "Move.quitGame")]
    public void Quit(string scene, string press)
    {
        Load(scene);
        Press(press);
        Assert.True(Application.quitting);
    }

    [Fact]
    public void ToggleSwitchesRendering()
    {
        Load("scene101");
        var turned = Quaternion.Euler(0, 30, 0);
        Of("Camera").rotation = turned;
        Press("Toggle.StartN");
        Assert.Equal(turned, Of("Camera").rotation);
        Press("Toggle.StartVR");
        Assert.True(XRSettings.enabled);
        Assert.Equal("cardboard", XRSettings.loadedDeviceName);
        Assert.Equal(Quaternion.identity, Of("Camera").rotation);
        Of("Camera").rotation = turned;
        // While XR is already on, a second StartVR leaves the camera's rotation alone. The first
        // one reset it to identity.
        Press("Toggle.StartVR");
        Assert.Equal(turned, Of("Camera").rotation);
        Press("Toggle.StartN");
        Assert.False(XRSettings.enabled);
        Assert.Equal("", XRSettings.loadedDeviceName);
    }

    [Fact]
    public void HeadsetScene()
    {
        Load("vr");
        // XR is switched off by hand, and the one frame after it shows that the headset scene's
        // Update turns it back on.
        XRSettings.enabled = false;
        MonoBehaviour.Frame();
        Assert.True(XRSettings.enabled);
        Assert.Equal("cardboard", XRSettings.loadedDeviceName);
        Assert.Equal(1, GyroController.count);
        Head(0, 20, 0);
        Press("VRScene.Recentre");
        Assert.Equal(0, Paddle(), 3);
        Press("VRScene.LoadMain");
        Assert.Equal("scene101", SceneManager.sceneName);
        // Loading the menu sends OnDestroy to every started component, and that brings the
        // GyroController count back to 0.
        Assert.Equal(0, GyroController.count);
    }

    [Fact]
    public void FlatScene()
    {
        Load("flat");
        XRSettings.LoadDeviceByName("cardboard");
        XRSettings.enabled = true;
        Head(10, 20, 0);
        MonoBehaviour.Frame();
        Assert.False(XRSettings.enabled);
        Assert.Equal(Quaternion.Euler(10, 20, 0), Of("Camera").rotation);
        Press("NONVRScene.LoadMain");
        Assert.Equal("scene101", SceneManager.sceneName);
    }

    [Theory]
    [InlineData("vr", -1)]
    [InlineData("flat", 1)]
    public void PaddleFollowsHeadWithinClamp(string scene, float side)
    {
        Load(scene);
        Head(0, 10, 0);
        MonoBehaviour.Frame();
        // Euler(0, 10, 0) has a y part of sin 5° ≈ 0.0872, so the paddle is expected at 30 ×
        // 0.0872 ≈ 2.615. The value is negative in the headset scene and positive in the flat one.
        Assert.Equal(side * 30 * Math.Sin(5 * Math.PI / 180), Paddle(), 3);
        Assert.Equal(new Vector3(Paddle(), 1, 2), Of("Player").position);
        Head(0, 40, 0);
        MonoBehaviour.Frame();
        // At 40° the raw value is 30 × sin 20° ≈ 10.26, which lies beyond the limit, so the paddle
        // stops at exactly ±6.5.
        Assert.Equal(side * 6.5f, Paddle());
        Head(0, -40, 0);
        MonoBehaviour.Frame();
        Assert.Equal(-side * 6.5f, Paddle());
    }

    [Fact]
    public void BallLaunchesOnce()
    {
        Load("vr");
        Press("Move.createBall");
        Press("Move.createBall");
        // The template ball was removed from objects in Game, so this count sees only launched
        // balls, and the second press must not add another.
        Assert.Single(SceneManager.objects, o => o.name == "Ball");
        var ball = GameObject.Find("Ball");
        Assert.Equal(new Vector3(0, 17.6f, 3), ball.transform.position);
        // AddForce sums into force, so a single launch leaves exactly the force that was applied.
        Assert.Equal(new Vector3(500, 0, 500), ball.GetComponent<Rigidbody>().force);
    }

    [Fact]
    public void BestScoreShown()
    {
        Load("flat");
        Assert.Equal("Best: none", GameObject.Find("HighScore").GetComponent<Text>().text);
        File.WriteAllText("PlayerPrefs.txt", "highestScore=42\n");
        // PlayerPrefs reads the file on every call, so reloading after the write is enough for the
        // scene to show 42.
        Load("flat");
        Assert.Equal("42", GameObject.Find("HighScore").GetComponent<Text>().text);
    }

    [Theory]
    [InlineData("vr", true)]
    [InlineData("flat", false)]
    public void RecenterOnlyWithXROn(string scene, bool recentred)
    {
        Load(scene);
        Head(0, 20, 0);
        MonoBehaviour.Frame();
        float before = Paddle();
        Press("Move.RecenterScreen");
        // With XR off in the flat scene, RecenterScreen must leave the paddle where it was.
        Assert.Equal(recentred ? 0 : before, Paddle(), 3);
    }

    [Fact]
    public void ClockShowsTimeAndSkipsUnassignedHands()
    {
        Load("vr");
        var now = DateTime.Now;
        var minutes = Of("Minutes").rotation;
        // For a turn about z, 2·atan2(z, w) gives the angle in degrees. At 15:30 the minute hand
        // should be at (15 + 0.5) × 6 = 93°.
        double angle = 2 * Math.Atan2(minutes.z, minutes.w) * 180 / Math.PI;
        // The difference is wrapped into −180..180 before the 1° check. A difference of 359 gives
        // (359 + 540) % 360 − 180 = −1, which passes.
        Assert.InRange(Math.Abs(((angle - (now.Minute + now.Second / 60.0) * 6) % 360 + 540) % 360 - 180), 0, 1);
        GameObject.Find("Clock").GetComponent<RealClock>().Hours = null;
        // There is no assert here: the test passes if a frame with Hours set to null runs without
        // throwing.
        MonoBehaviour.Frame();
    }
}
