/*
 * Drives the career screens through the engine, from choosing a clef to choosing a difficulty and
 * a level, with a profile named Ana made before each test. The tests seed profile values, start a
 * scene, tap buttons by their text, then check the scene that loads, the Options it sets and the
 * text that Engine.Look returns.
 */
using UnityEngine;
using Xunit;

public class CareerTests : World
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this runs before every test.
    /// </summary>
    public CareerTests()
    {
        Profile.Create();
        Profile.SetString("Name", "Ana");
    }

    [Fact]
    public void SelectClefShowsEachClefsDifficultyAndProgressAndLoadsTheChosenOne()
    {
        Profile.SetInt("DifficultyBass", 2);
        Profile.SetInt("LastLevelBass", 3);
        Start("SelectClef");
        string look = Engine.Look();
        Assert.Contains("TrebleDifficulty \"Elementar\"", look);
        Assert.Contains("BassDifficulty \"Médio\"", look);
        // With last level 3 the bass progress bar is expected at a texture offset of 0.25, and
        // difficulty 2 reads Médio.
        Assert.Contains("BassProgress [progress] offset (0.25, 0)", look);
        // Reading Printed here discards what the scene printed on start, so the next check sees
        // only the tap's output.
        Printed();
        Engine.Tap("Clave de Fá");
        // Choosing the bass clef loads its difficulty 2, which needs 20 hits, as DifficultyTests
        // also expects.
        Assert.Contains("Min Hits: 20", Printed());
        Assert.Equal("SelectRange", Application.loadedLevelName);
        Assert.Equal(Clefs.Bass, Options.Clef);
        Assert.Contains("Title \"Clave de Fá\"", Engine.Look());
    }

    [Fact]
    public void ChangingTheDifficultyAsksAndResetsThatClefsProgress()
    {
        Profile.SetInt("LastLevelAlto", 4);
        Start("SelectClef");
        // The second argument picks the third button with this text; the checks that follow are on
        // the alto clef's values.
        Engine.Tap("Mudar", 3);
        Assert.Equal("SelectDifficulty", Application.loadedLevelName);
        Assert.Contains("Current \"Elementar\"", Engine.Look());
        // Difficulty0 is Elementar, the one already current, and it goes straight to SelectRange
        // with no confirmation.
        Engine.Tap("Difficulty0");
        Assert.Equal("SelectRange", Application.loadedLevelName);

        Open("SelectDifficulty");
        Engine.Tap("Difícil");
        Assert.Equal("ChangeDifficultyConfirm", Application.loadedLevelName);
        // Não returns to SelectDifficulty and leaves the alto progress at 4.
        Engine.Tap("Não");
        Assert.Equal("SelectDifficulty", Application.loadedLevelName);
        Assert.Equal(4, Profile.GetInt("LastLevelAlto"));

        Engine.Tap("Difícil");
        Engine.Tap("Sim");
        Assert.Equal("SelectRange", Application.loadedLevelName);
        Assert.Equal(3, Profile.GetInt("DifficultyAlto"));
        // Confirming stores difficulty 3 and resets the alto progress to 0, so level 2 is drawn
        // grey like a closed level.
        Assert.Equal(0, Profile.GetInt("LastLevelAlto"));
        string look = Engine.Look();
        Assert.Contains("Current \"Difícil\"", look);
        Assert.Contains("Level2 \"Nível 2\" colour grey", look);
    }

    [Fact]
    public void ALevelIsOpenUpToTheLastWonPlusOne()
    {
        // With last won level 2, levels up to 3 are open and level 4 is grey.
        Options.Clef = Clefs.Treble;
        Profile.SetInt("LastLevelTreble", 2);
        // -1 names no level as just unlocked, so no unlock animation runs here.
        Profile.SetInt("JustUnlockedLevelTreble", -1);
        Start("SelectRange");
        string look = Engine.Look();
        Assert.Contains("Level3 \"Nível 3\" at", look);
        Assert.Contains("Level4 \"Nível 4\" colour grey", look);
        // A tap on the grey level 4 is expected to stay on SelectRange.
        Engine.Tap("Nível 4");
        Assert.Equal("SelectRange", Application.loadedLevelName);
        Engine.Tap("Nível 3");
        Assert.Equal("GameStaff", Application.loadedLevelName);
        Assert.Equal(3, Options.Level);
        // Treble level 3 is expected to span positions 6 to 16 inclusive.
        Assert.True(Options.Range.HasValue(6) && Options.Range.HasValue(16));
        Assert.False(Options.Range.HasValue(5) || Options.Range.HasValue(17));
    }

    [Fact]
    public void TheJustUnlockedLevelPlaysItsAnimationOnce()
    {
        Options.Clef = Clefs.Grand;
        Profile.SetInt("LastLevelGrand", 3);
        Profile.SetInt("JustUnlockedLevelGrand", 3);
        Start("SelectRange");
        // The unlock sound is expected on the first visit only; the second Open must not repeat
        // it.
        Assert.Contains("sound: unlock", Printed());
        Open("SelectRange");
        Assert.DoesNotContain("sound: unlock", Printed());
        Engine.Tap("Nível 4");
        Assert.Equal("GameGrandStaff", Application.loadedLevelName);
        // Grand staff level 4 is expected to carry a ratio of 0.7 and reach positions 2 to 20.
        Assert.Equal(0.7f, Options.Range.Ratio);
        Assert.True(Options.Range.HasValue(2) && Options.Range.HasValue(20));
    }
}
