/*
 * Plays the note-reading challenge end to end: a helper walks from SelectClef into level 1, and
 * the tests answer through the screen, read what the engine prints and shows, and move time on
 * with Engine.Wait. To answer, the tests work out the note from where the staff draws it: its
 * height over a reference in steps of 0.1 gives a slot, and the slot, counted from the clef's
 * bottom line, gives the note. They check the briefing, help, judging, hints, winning and losing,
 * the grand staff's two staves and the music button.
 */
using System;
using UnityEngine;
using Xunit;

public class PlayTests : World
{
    /// <summary>The note on the bottom line (slot 7) of the treble, bass and alto staves.</summary>
    private static readonly Notes[] BottomLine = { Notes.Mi, Notes.Sol, Notes.Fa };

    /// <summary>Goes from SelectClef into level 1 of a clef at a difficulty, as a player does.</summary>
    private void Play(string clefText, Clefs clef, int difficulty)
    {
        // Each call makes and selects a new profile, so a second Play in one test starts again
        // from level 1 at the given difficulty.
        Profile.Create();
        Profile.SetInt("Difficulty" + clef, difficulty);
        Start("SelectClef");
        Engine.Tap(clefText);
        Engine.Tap("Nível 1");
    }

    /// <summary>Closes the help that a first visit opens, and taps to start.</summary>
    private void Begin()
    {
        // The first tap closes the help a first visit opens, and the second starts the challenge.
        Engine.Tap();
        Engine.Tap();
    }

    private Staff Showing(out Clefs clef)
    {
        // On the grand staff the bass notes use a second Staff; when the main note is not drawn,
        // the note is on the bass sheet.
        Staff staff = (Staff)UnityEngine.Object.FindObjectOfType(typeof(Staff));
        clef = Options.Clef == Clefs.Grand ? Clefs.Treble : Options.Clef;
        if (staff.note.renderer.enabled) return staff;
        clef = Clefs.Bass;
        return staff.bassSheet;
    }

    private int Slot()
    {
        Staff staff = Showing(out Clefs clef);
        // Slot 16 is the reference height and each 0.1 is one step; a note 0.9 below gives 16 - 9
        // = 7, the bottom line.
        return 16 + (int)Math.Round((staff.note.position.y - staff.noteRef.position.y) / 0.1f);
    }

    private Notes Expected()
    {
        Showing(out Clefs clef);
        // Counts steps from the bottom line's note and wraps to 0 to 6, with 70 added to keep it
        // positive; treble at slot 9 gives (Mi 2 + 9 - 7 + 70) % 7 = 74 % 7 = 4, Sol.
        return (Notes)(((int)BottomLine[(int)clef] + Slot() - 7 + 70) % 7);
    }

    private void Answer(bool right)
    {
        Notes note = Expected();
        // A wrong answer taps the next note's name, wrapping from 6 back to 0.
        Engine.Tap((right ? note : (Notes)(((int)note + 1) % 7)).ToString());
    }

    [Fact]
    public void AChallengeBriefsHelpsOnTheFirstVisitAndStartsOnATap()
    {
        Play("Clave de Sol", Clefs.Treble, 0);
        string look = Engine.Look();
        // Difficulty 0's 10 hits, 5 misses in a row and 90 s are written out in the briefing.
        Assert.Contains("Briefing \"Acerte 10 notas\\nNão erre 5 notas seguidas\\nTempo: 1 min 30 s\"", look);
        Assert.Contains("gui texture \"help_bg\"", look);
        Engine.Tap();
        Assert.DoesNotContain("help_bg", Engine.Look());
        Assert.Contains("Note hidden", Engine.Look());
        Printed();
        Engine.Tap();
        Assert.Matches("sound: [A-Z]", Printed());
        // Elementar treble is expected to draw only the line slots 7 to 15.
        Assert.Contains(Slot(), new[] { 7, 9, 11, 13, 15 });
        Engine.Wait(1);
        Assert.Contains("Time \"01:28\"", Engine.Look());
        Engine.Tap("?");
        Assert.Contains("gui texture \"help_bg\"", Engine.Look());
        // Opening help pauses the game with a time scale of 0.
        Assert.Equal(0f, Time.timeScale);

        // The two taps on Sair leave the help and then the challenge; level 1 opened again shows
        // no help, as it was seen already.
        Engine.Tap("Sair");
        Engine.Tap("Sair");
        Assert.Equal("SelectRange", Application.loadedLevelName);
        Engine.Tap("Nível 1");
        Assert.DoesNotContain("help_bg", Engine.Look());
    }

    [Fact]
    public void TheBriefingTakesTheOneMissWordingOrNoMissLine()
    {
        Play("Clave de Sol", Clefs.Treble, 3);
        Assert.Contains("Briefing \"Acerte 25 notas\\nNão erre nenhuma nota\\nTempo: 0 min 45 s\"", Engine.Look());
        // At difficulty 3 one allowed miss reads Não erre nenhuma nota; with 0 the misses line
        // goes, and a second after starting the game has not ended.
        Options.MaxSequencedErrors = 0;
        Open("GameStaff");
        Assert.Contains("Briefing \"Acerte 25 notas\\nTempo: 0 min 45 s\"", Engine.Look());
        Engine.Tap();
        Engine.Wait(1);
        Assert.Equal("GameStaff", Application.loadedLevelName);
    }

    [Fact]
    public void AnswersAreJudgedFlashedAndLockedUntilTheNextNote()
    {
        Play("Clave de Fá", Clefs.Bass, 1);
        Begin();
        Notes expected = Expected();
        Printed();
        // Keys c to b map to note values 0 to 6, so this keyboard answer is the expected note.
        Engine.Key(new[] { "c", "d", "e", "f", "g", "a", "b" }[(int)expected]);
        Assert.Contains("Input: " + expected + " Expected: " + expected, Printed());
        Assert.Equal(1, Score.Hits);
        // The right answer's button flashes with red below 1 and green 1.
        Assert.Matches(expected + " \"[^\"]*\" colour \\(0\\.\\d+, 1,", Engine.Look());
        // Answers are locked until the next note, so a second tap prints nothing.
        Engine.Tap(expected.ToString());
        Assert.DoesNotContain("Input", Printed());
        Engine.Wait(0.5f);

        expected = Expected();
        Answer(false);
        string printed = Printed();
        Assert.Contains("Expected: " + expected, printed);
        Assert.Contains("sound: wrong", printed);
        string look = Engine.Look();
        Assert.Matches(expected + " \"[^\"]*\" colour \\(0\\.\\d+, 1,", look);
        // The wrong button flashes with red 1 and green below 1, and the right one is still shown.
        Assert.Matches("\" colour \\(1, 0\\.\\d+,", look);
        Assert.Equal(0, Score.Misses);
        // The miss counts only after difficulty 1's 2 s error time, when a new note sounds.
        Engine.Wait(2);
        Assert.Equal(1, Score.Misses);
        Assert.Matches("sound: [A-Z]", Printed());
    }

    [Fact]
    public void HintsNameTheRangesPositionsOnlyAtElementar()
    {
        // Only at Elementar do the alto range's slots 7 and 15 carry hints, Fá and Sol; slot 8 has
        // none.
        Play("Clave de Dó", Clefs.Alto, 0);
        string look = Engine.Look();
        Assert.Contains("  7 \"Fá\"", look);
        Assert.Contains("  15 \"Sol\"", look);
        Assert.DoesNotContain("  8 \"", look);

        Play("Clave de Dó", Clefs.Alto, 1);
        Assert.DoesNotContain("  7 \"", Engine.Look());
    }

    [Fact]
    public void EnoughHitsWinAndOpenTheNextLevel()
    {
        Play("Clave de Sol", Clefs.Treble, 0);
        Begin();
        for (int i = 0; i < 10; i++)
        {
            // Ten right answers meet difficulty 0's 10 hits; one wrong answer after that still
            // ends in Victory once the 90 s run out, with 10 hits and 1 miss.
            Answer(true);
            Engine.Wait(0.5f);
        }
        Answer(false);
        Engine.Wait(90);
        Assert.Equal("Victory", Application.loadedLevelName);
        string look = Engine.Look();
        Assert.Contains("Hits \"10\"", look);
        Assert.Contains("Misses \"1\"", look);
        Printed();
        Engine.Tap("Continuar");
        // Continuing plays the unlock sound and shows level 2 open.
        Assert.Contains("sound: unlock", Printed());
        Assert.Contains("Level2 \"Nível 2\" at", Engine.Look());
    }

    [Fact]
    public void TooFewHitsOrTooManyMissesInARowLose()
    {
        Play("Clave de Sol", Clefs.Treble, 2);
        Begin();
        // At difficulty 2 one hit falls short of 20 when the 60 s end; in the second run two
        // misses in a row, each counted after its 1 s error time, reach the limit of 2.
        Answer(true);
        Engine.Wait(60);
        Assert.Equal("Defeat", Application.loadedLevelName);
        Assert.Contains("Hits \"1\"", Engine.Look());

        Play("Clave de Sol", Clefs.Treble, 2);
        Begin();
        Answer(false);
        Engine.Wait(1);
        Assert.Equal("GameStaff", Application.loadedLevelName);
        Answer(false);
        Engine.Wait(1.1f);
        Assert.Equal("Defeat", Application.loadedLevelName);
        Assert.Contains("Misses \"2\"", Engine.Look());
    }

    [Fact]
    public void AChallengeWithNoHitsNeededEndsInTheReport()
    {
        Play("Clave de Sol", Clefs.Treble, 2);
        // With no hits needed, the end of time goes to PracticeReport instead of Victory or
        // Defeat.
        Options.MinHits = 0;
        Begin();
        Engine.Wait(60);
        Assert.Equal("PracticeReport", Application.loadedLevelName);
    }

    [Fact]
    public void TheGrandStaffJudgesEachNoteByItsOwnStaff()
    {
        Play("Pauta dupla", Clefs.Grand, 0);
        string look = Engine.Look();
        // The grand staff hints both bottom lines, Mi on the treble and Sol on the bass, as
        // BottomLine lists them.
        Assert.Contains("  7 \"Mi\"", look);
        Assert.Contains("  7 \"Sol\"", look);
        Begin();
        bool treble = false, bass = false;
        for (int i = 0; i < 12; i++)
        {
            Showing(out Clefs clef);
            treble |= clef == Clefs.Treble;
            bass |= clef == Clefs.Bass;
            Answer(true);
            Engine.Wait(0.5f);
        }
        Assert.True(treble && bass);
        Assert.Equal(12, Score.Hits);
    }

    [Fact]
    public void MusicCyclesTheFourTracksAndMuteAndIsKept()
    {
        Play("Clave de Sol", Clefs.Treble, 0);
        Begin();
        Assert.Contains("playing bg1", Engine.Look());
        // Each tap on Music moves to the next track; after bg4 it mutes with bg4 still playing and
        // stores Mute as Current.Bgs, and the next tap goes back to bg1.
        foreach (string track in new[] { "bg2", "bg3", "bg4" })
        {
            Engine.Tap("Music");
            Assert.Contains("Music [" + track + "]", Engine.Look());
            Assert.Contains("playing " + track + "\n", Engine.Look());
        }
        Engine.Tap("Music");
        Assert.Contains("Music [mute]", Engine.Look());
        Assert.Contains("playing bg4, muted", Engine.Look());
        Assert.Equal((int)BGSOptions.Mute, Profile.GetInt("Current.Bgs"));
        Engine.Tap("Music");
        Assert.Contains("playing bg1\n", Engine.Look());
    }
}
