/*
 * Tests practice mode: each test opens its settings from MainMenu, toggles the clef and the kinds
 * of notes, then plays or finishes. The constructor discards what opening printed, so each test
 * sees only its own output.
 */
using UnityEngine;
using Xunit;

public class PracticeTests : World
{
    public PracticeTests()
    {
        Start("MainMenu");
        Engine.Tap("Prática");
        Printed();
    }

    [Fact]
    public void SettingsToggleWithAClickButKeepLinesOrSpacesOn()
    {
        Assert.Equal("PracticeSettings", Application.loadedLevelName);
        Engine.Tap("alto");
        Assert.Contains("sound: click", Printed());
        Assert.Contains("cell \"alto\" selected", Engine.Look());
        // Turning off Linhas clicks; Espaços, the only kind left on, then can't be turned off,
        // stays on and disabled, and gives no click.
        Engine.Tap("Linhas");
        Assert.Contains("sound: click", Printed());
        Engine.Tap("Espaços");
        Assert.DoesNotContain("click", Printed());
        string look = Engine.Look();
        Assert.Contains("toggle \"Linhas\" off", look);
        Assert.Contains("toggle \"Espaços\" on disabled", look);
        Engine.Tap("Incluir Suplementares");
        Assert.Contains("toggle \"Incluir Suplementares\" on", Engine.Look());
    }

    [Fact]
    public void PlayRunsPracticeOnTheChosenClefAndNotes()
    {
        // Lines only, with ledger notes, on the grand staff: the odd positions checked are in the
        // range and the even ones are out.
        Engine.Tap("Espaços");
        Engine.Tap("Incluir Suplementares");
        Engine.Tap("grand");
        Engine.Tap("Jogar");
        Assert.Equal("GameGrandStaff", Application.loadedLevelName);
        Assert.Equal(GameModes.Practice, Options.Mode);
        Assert.Equal(Clefs.Grand, Options.Clef);
        foreach (int line in new[] { 1, 3, 5, 7, 15, 17, 21 }) Assert.True(Options.Range.HasValue(line));
        foreach (int space in new[] { 0, 6, 16, 22 }) Assert.False(Options.Range.HasValue(space));
        string look = Engine.Look();
        Assert.DoesNotContain("Briefing", look);
        Assert.Contains("Finish \"Terminar\"", look);
        Engine.Tap();
        Engine.Tap();
        // Practice has no time limit: after 70 s the game goes on and the clock has counted up to
        // 01:10.
        Engine.Wait(70);
        Assert.Equal("GameGrandStaff", Application.loadedLevelName);
        Assert.Contains("Time \"01:10\"", Engine.Look());
    }

    [Fact]
    public void FinishShowsTheReport()
    {
        Engine.Tap("Jogar");
        Assert.Equal("GameStaff", Application.loadedLevelName);
        Engine.Tap();
        Engine.Tap();
        // Terminar at 61.5 s opens the report with 01:01 and no answers counted.
        Engine.Wait(61.5f);
        Engine.Tap("Terminar");
        Assert.Equal("PracticeReport", Application.loadedLevelName);
        string look = Engine.Look();
        Assert.Contains("Time \"01:01\"", look);
        Assert.Contains("Hits \"0\"", look);
        Assert.Contains("Misses \"0\"", look);
    }
}
