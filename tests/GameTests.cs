/*
 * Checks the game's behaviour through the example's scenes and the stub's frame loop. Play
 * registers Program.BuildScene, loads a level and plays one frame. The tests then feed the
 * pointer, play frames and read names, rects, enabled flags and windows. Engine state is static
 * and carries over between tests, so each test reloads a level and resets HasQuit.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine is one static state, as in Unity: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// What the game does, a test each, through the example's scenes and the stand-in's frame loop.
public class GameTests {

    static void Play(int level) {
        Player.SceneBuilder = Program.BuildScene;
        // HasQuit is static, and an earlier test may have quit.
        Player.HasQuit = false;
        Player.Load(level);
        // This frame runs Start on the new behaviours before the test acts.
        Player.Frame();
    }

    static void Frames(int count) {
        for (int i = 0; i < count; i++) {
            Player.Frame();
        }
    }

    // Presses the pointer at the first screen pixel and releases it at the second
    static void Pointer(float x1, float y1, float x2, float y2) {
        Player.Pointer(new Vector2(x1, y1), new Vector2(x2, y2));
    }

    static string[] MaterialsOf(params string[] names) {
        // ?. gives null for a renderer with no material yet.
        return names.Select(name => GameObject.Find(name).renderer.sharedMaterial?.name).ToArray();
    }

    [Fact]
    public void SplashFadesInAndOutThenLoadsLevelOne() {
        Play(0);
        // Each frame advances Time.time by 0.02 s, so 150 frames take 3 s.
        Frames(150);
        Assert.True(GUI.color.a < 0.05f);
        Frames(90);
        Assert.True(GUI.color.a > 0.8f);
        Assert.Equal(0, Application.loadedLevel);
        // A level asked for is loaded only at the end of a frame.
        Frames(20);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void MaterialSwitcherDressesTheObjectAndTheLinkedOnesOfItsType() {
        Play(1);
        GameObject.Find("Wall1").SendMessage("OnMouseDown");
        // Pointer y counts from the bottom. The GUI sees y = 480 - 300 = 180, measured from the
        // top.
        Pointer(60, 300, 60, 300);   // the second thumbnail
        Assert.Equal(new[] { "Material2", "Material2", null, null, null }, MaterialsOf("Wall1", "Wall2", "Wall3", "Chair1", "Chair2"));
        GameObject.Find("Chair1").SendMessage("OnMouseDown");
        Pointer(60, 400, 60, 400);   // the first
        Assert.Equal(new[] { "Material2", "Material2", null, "Material1", "Material1" }, MaterialsOf("Wall1", "Wall2", "Wall3", "Chair1", "Chair2"));
        // Player.Windows holds only the windows drawn in the last frame.
        Assert.Single(Player.Windows);
    }

    [Theory]
    [InlineData(1)]   // MenuScripts
    [InlineData(2)]   // MenuScripts2, with the credits
    public void MenuStopsTheControlsUntilRegresarAndSalirQuits(int level) {
        Play(level);
        // The four are both MouseLooks, FPSInputController and CharacterMotor.
        Assert.Equal(4, Program.Controls().Count(control => control.enabled));
        Pointer(769, 449, 769, 449);   // the button at the top right
        Player.Frame();
        Assert.Equal(0, Program.Controls().Count(control => control.enabled));
        Assert.Equal(0, Player.Windows.Single().id);
        Pointer(400, 225, 400, 225);   // Regresar
        Player.Frame();
        Assert.Equal(4, Program.Controls().Count(control => control.enabled));
        Assert.Empty(Player.Windows);
        Pointer(769, 449, 769, 449);
        Pointer(400, 195, 400, 195);   // Salir
        Assert.True(Player.HasQuit);
    }

    [Fact]
    public void GestureMenuSlidesOutTogglesItsButtonsAndSlidesBack() {
        Play(1);
        GUITexture estrati = GameObject.Find("EstratiButton").GetComponent<GUITexture>();
        Pointer(610, 50, 700, 50);     // right, from the main menu button
        Frames(200);
        Assert.Equal(664, estrati.pixelInset.x);
        Pointer(670, 130, 670, 130);
        Assert.Equal("estratiEnabled", estrati.texture.name);
        Pointer(690, 130, 600, 130);   // left, from the estrati button
        Frames(200);
        Assert.Equal(499, estrati.pixelInset.x);
    }

    [Fact]
    public void GestureSliderTogglesOnEachTouchOrSwipe() {
        Play(2);
        GUITexture slider = GameObject.Find("Slider").GetComponent<GUITexture>();
        Pointer(100, 100, 100, 100);
        Frames(40);
        Assert.Equal(299 + 32, slider.pixelInset.x);
        Pointer(100, 100, 200, 100);
        Frames(40);
        Assert.Equal(299, slider.pixelInset.x);
    }

    [Fact]
    public void ECRTouchTellsATouchFromASwipe() {
        _ = ECRTouch.Instance;
        // Loading marks the old object destroyed, so instance == null becomes true through
        // Object's operator.
        Play(0);   // destroys it: Instance makes another
        List<string> heard = new List<string>();
        ECRTouch.Instance.onTouch += position => heard.Add("touch " + position.x + " " + position.y);
        ECRTouch.Instance.onSwipe += (from, to) => heard.Add("swipe " + from.x + " " + from.y + " " + to.x + " " + to.y);
        Pointer(10, 20, 10, 20);
        Pointer(10, 20, 90, 20);
        Assert.Equal(new[] { "touch 10 20", "swipe 10 20 90 20" }, heard);
    }

    [Fact]
    public void ExampleAnswersALineItCannotReadWithAnErrorAndGoesOn() {
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        // "frames x" and "tap Nobody" each throw FormatException. Main then loads level 2 and
        // prints "level 2", and the input runs out.
        Console.SetIn(new StringReader("frames x\ntap Nobody\nload 2\nshow\n"));
        Program.Main();
        string[] lines = output.ToString().Split('\n');
        Assert.Equal(2, lines.Count(line => line.StartsWith("error: ")));
        Assert.Contains("level 2", lines);
    }
}
