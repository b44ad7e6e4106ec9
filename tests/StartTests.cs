/*
 * Exercises the game's levels end to end through the simulated Engine, with World clearing stored
 * values and capturing console output before each test. Each test opens a level with Start, then
 * drives it with taps, keys, scrolls, drags and waits. It checks the printed sounds, the screen
 * text from Engine.Look, the loaded level name, Time.timeScale and values kept in Profile.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests : World
{
    [Fact]
    public void IntroPlaysItsMusicAndOpensTheMenuAfterATapOrInTime()
    {
        Start("Intro");
        Assert.Contains("sound: intro", Printed());
        Engine.Tap();
        Assert.Equal("MainMenu", Application.loadedLevelName);

        // With the background sound option stored as Mute, the reloaded intro must not print its
        // music, which the last assertion checks.
        Profile.SetInt("Current.Bgs", (int)BGSOptions.Mute);
        Engine.Load("Intro");
        // Discards everything printed so far, so the final check sees only output from the
        // reloaded intro.
        Printed();
        // The switch must fall between 5.4 and 5.6 seconds of waiting: still Intro after 5.4,
        // MainMenu after another 0.2.
        Engine.Wait(5.4f);
        Assert.Equal("Intro", Application.loadedLevelName);
        Engine.Wait(0.2f);
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.DoesNotContain("intro", Printed());
    }

    [Fact]
    public void MenuMusicMutesUnmutesAndHoldsAfterARestart()
    {
        // A real prefs file lets the muted setting outlive Engine.Reset below, where the same file
        // is set again before the second start.
        string file = Path.GetTempFileName();
        Engine.PrefsFile = file;
        Start("MainMenu");
        Assert.Contains("[music_on]", Engine.Look());
        // The trailing newline tells the unmuted line apart from "playing menu, muted".
        Assert.Contains("playing menu\n", Engine.Look());
        Engine.Tap("Music");
        Assert.Contains("[music_off]", Engine.Look());
        Assert.Contains("playing menu, muted", Engine.Look());
        Engine.Tap("Music");
        Assert.Contains("playing menu\n", Engine.Look());
        // Three taps leave the music off, so the stored option ends as Mute.
        Engine.Tap("Music");
        Assert.Equal((int)BGSOptions.Mute, Profile.GetInt("Current.Bgs"));

        Engine.Reset();
        Engine.PrefsFile = file;
        Start("MainMenu");
        Assert.Contains("[music_off]", Engine.Look());
        Assert.Contains("playing menu, muted", Engine.Look());
        File.Delete(file);
    }

    [Fact]
    public void ExitAsksPausesAndQuitsOnYes()
    {
        Start("MainMenu");
        Engine.Tap("Sair");
        Assert.Contains("Deseja sair?", Engine.Look());
        // The exit question pauses the game by setting the time scale to 0, and answering no
        // restores 1.
        Assert.Equal(0f, Time.timeScale);
        Engine.Tap("Não");
        Assert.DoesNotContain("Deseja sair?", Engine.Look());
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Engine.Quit);
        Engine.Tap("Sair");
        Engine.Tap("Sim");
        Assert.True(Engine.Quit);
    }

    [Fact]
    public void EscapeQuitsFromAnyLevel()
    {
        Start("About");
        Engine.Key("escape");
        Assert.True(Engine.Quit);
    }

    [Fact]
    public void TheoryShowsThePautaTextAndScrollsOnTheDesktop()
    {
        Start("MainMenu");
        Engine.Tap("Teoria");
        string look = Engine.Look();
        Assert.Contains("gui label \"A pauta\" title1 (80, 80, 800x20)", look);
        Assert.Contains("gui label \"Linhas e espaços\" title2", look);
        Assert.Contains("gui box \"pauta\" (80, 180, 800x100)", look);
        // Scrolling 50 moves the box from y 180 to 130, and scrolling 1000 stops it at 80, so the
        // content moves up by at most 100.
        Engine.Scroll(50);
        Assert.Contains("gui box \"pauta\" (80, 130, 800x100)", Engine.Look());
        Engine.Scroll(1000);
        Assert.Contains("gui box \"pauta\" (80, 80, 800x100)", Engine.Look());
    }

    [Fact]
    public void TheoryOnAndroidScrollsByDragWithInertiaAndStopsAtTheEnds()
    {
        Start("MainMenu", android: true);
        Engine.Tap("Teoria");
        Engine.Drag(60);
        string moving = Engine.Look();
        // The screen still changes after the drag ends, which shows inertia.
        Engine.Wait(1);
        string stopped = Engine.Look();
        Assert.NotEqual(moving, stopped);
        Assert.DoesNotContain("gui box \"pauta\" (80, 180,", stopped);
        // Dragging 900 either way ends at the two limits, y 180 and y 80.
        Engine.Drag(-900);
        Engine.Wait(1);
        Assert.Contains("gui box \"pauta\" (80, 180, 800x100)", Engine.Look());
        Engine.Drag(900);
        Engine.Wait(1);
        Assert.Contains("gui box \"pauta\" (80, 80, 800x100)", Engine.Look());
    }

    [Fact]
    public void AboutScrollsTheCreditsUpAndTheFirstLineComesBackAfterTheLast()
    {
        Start("About");
        Engine.Wait(1);
        // After one second the title's y starts with 4, so the credits have moved up from their
        // starting place.
        Assert.Contains("gui label \"Créditos\" title1 (80, 4", Engine.Look());
        Assert.DoesNotContain("Agradecimentos", Engine.Look());
        Engine.Wait(8.4f);
        string look = Engine.Look();
        // After 9.4 seconds the last line is drawn above the title, so the list has wrapped
        // around.
        Assert.True(look.IndexOf("A todos que testaram o jogo") < look.IndexOf("Créditos"));
    }

    [Fact]
    public void MenuButtonsPlayTheClick()
    {
        Start("MainMenu");
        Printed();
        Engine.Tap("Sobre");
        Assert.Contains("sound: click", Printed());
        Assert.Equal("About", Application.loadedLevelName);
    }

    [Fact]
    public void OnAndroidTapsReachTheButtonsThroughTouches()
    {
        Start("MainMenu", android: true);
        // No touch is active before the tap, so the tap itself has to arrive as a touch.
        Assert.Equal(0, Input.touchCount);
        Engine.Tap("Teoria");
        Assert.Equal("Theory", Application.loadedLevelName);
    }
}
