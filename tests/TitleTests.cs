/*
 * Checks the title screen: the volume setup and sliders, Start with or without the hard-mode
 * offer, and Quit. Title sets the static TitleMane.hardmode before loading, so the scene starts
 * with that value.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TitleTests
{
    static void Title(bool hard)
    {
        TitleMane.hardmode = hard;
        Play.Load("Title");
        Scenes.Frames(1);
    }

    [Fact]
    public void OpeningSetsBothVolumesAndTheSlidersMoveThem()
    {
        // BGM is set to 0 first, so reading −40 after loading shows that opening the title wrote
        // both volumes.
        Scenes.mixer.SetFloat("BGM", 0);
        Title(false);
        Scenes.mixer.GetFloat("BGM", out float bgm);
        Scenes.mixer.GetFloat("SE", out float se);
        Assert.Equal((-40f, -40f), (bgm, se));
        Scenes.Find("BGM").GetComponent<Slider>().value = -10;
        Scenes.Find("SE").GetComponent<Slider>().value = -25;
        Scenes.mixer.GetFloat("BGM", out bgm);
        Scenes.mixer.GetFloat("SE", out se);
        Assert.Equal((-10f, -25f), (bgm, se));
    }

    [Fact]
    public void StartLoadsTheGameOrOffersHardModeOnceCleared()
    {
        Title(false);
        Scenes.Click("Start");
        Scenes.Frames(1);
        Assert.Equal("SampleScene", Engine.scene);

        Title(true);
        Scenes.Click("Start");
        // Once cleared, Start slides the hard window down by 50 per frame, from y 1000 to 0 over
        // 20 frames, and the scene stays Title until Yes or No.
        var window = Scenes.Find("hardwindow").transform;
        Assert.Equal(1000, window.localPosition.y);
        Scenes.Frames(10);
        Assert.Equal(500, window.localPosition.y);
        Scenes.Frames(20);
        Assert.Equal(0, window.localPosition.y);
        Assert.Equal("Title", Engine.scene);
        Scenes.Click("Yes");
        Scenes.Frames(1);
        Assert.Equal("HardMode", Engine.scene);
        Assert.True(GameObject.Find("GameObject").GetComponent<NomalStage>().hard);

        Title(true);
        Scenes.Click("Start");
        Scenes.Click("No");
        Scenes.Frames(1);
        Assert.Equal("SampleScene", Engine.scene);
        TitleMane.hardmode = false;
    }

    [Fact]
    public void QuitEndsTheProgram()
    {
        Title(false);
        Scenes.Click("Quit");
        Assert.True(Engine.quit);
        // Engine.quit is static and is put back so later scenes do not start in a quit state.
        Engine.quit = false;
    }
}
