/*
 * Unit tests for the program's smaller parts, one class each: Range membership and random picks,
 * PriorityList ordering, Profile storage in PlayerPrefs, the values each difficulty loads, the
 * touch path from a camera ray to a button's OnTap, and AudioManager's background sound. They call
 * these types directly, and read back the printed log with Printed and the scene with Engine.Look.
 */
using UnityEngine;
using Xunit;

public class RangeTests : World
{
    [Fact]
    public void ValuesAndInclusivePairs()
    {
        // With false the array lists single values, so 7 and 9 are in and 8 between them is not.
        Range values = new Range(new int[] { 7, 9 }, false);
        Assert.True(values.HasValue(7) && values.HasValue(9));
        Assert.False(values.HasValue(8));

        // With true the array is read as inclusive pairs: (3, 5) gives 3, 4, 5 and (8, 9) gives 8,
        // 9, leaving out 6, 7 and 10.
        Range pairs = new Range(new int[] { 3, 5, 8, 9 }, true);
        foreach (int i in new int[] { 3, 4, 5, 8, 9 }) Assert.True(pairs.HasValue(i));
        Assert.False(pairs.HasValue(6) || pairs.HasValue(7) || pairs.HasValue(10));
    }

    [Fact]
    public void AReversedPairStopsButKeepsTheEarlierPairs()
    {
        // Pairs (1, 2), (5, 4), (7, 8): the reversed second pair stops the reading, so only 1 and
        // 2 are in, the later pair 7 to 8 is lost too, and a problem is printed.
        Range range = new Range(new int[] { 1, 2, 5, 4, 7, 8 }, true);
        Assert.True(range.HasValue(1) && range.HasValue(2));
        Assert.False(range.HasValue(4) || range.HasValue(5) || range.HasValue(7));
        Assert.Contains("Range problem!", Printed());
    }

    [Fact]
    public void AnEmptySecondaryFallsBackToPrimaryWhateverTheRatio()
    {
        // Ratio 0 sends every pick to the secondary values, as the second case shows with 9; an
        // empty secondary falls back to the primary's only value, 4, across 20 tries.
        Range range = new Range(new int[] { 4, 4 }, true, new int[0], false, 0f);
        for (int i = 0; i < 20; i++) Assert.Equal(4, range.RandomValue);

        Range secondary = new Range(new int[] { 4, 4 }, true, new int[] { 9 }, false, 0f);
        Assert.Equal(9, secondary.RandomValue);
    }
}

public class PriorityListTests : World
{
    [Fact]
    public void EqualPrioritiesKeepTheirInsertionOrder()
    {
        // Items sort by ascending priority and equal priorities keep their insertion order: b, d
        // (priority 1) come before a, c (priority 5).
        PriorityList<string> list = new PriorityList<string>();
        list.Add(5, "a");
        list.Add(1, "b");
        list.Add(5, "c");
        list.Add(1, "d");
        Assert.Equal(new[] { "b", "d", "a", "c" }, list.getItems());
        // After d is removed, c keeps priority 5 and a sits at index 1, behind b.
        list.Remove("d");
        Assert.Equal(5, list.PriorityOf("c"));
        Assert.Equal(1, list.IndexOf("a"));
    }
}

public class ProfileTests : World
{
    [Fact]
    public void CreatePutsTheNewestIdFirstAndSwitchesToIt()
    {
        // Three creations give ids 0, 1, 2, listed newest first, and the last one becomes current.
        Profile.Create();
        Profile.Create();
        Profile.Create();
        Assert.Equal(new[] { 2, 1, 0 }, Profile.IdsList);
        Assert.Equal(2, Profile.Id);
    }

    [Fact]
    public void ValuesAreKeptPerProfile()
    {
        Profile.Create();
        Profile.SetString("Name", "Ana");
        Profile.SetInt("LastLevel0", 3);
        Profile.Create();
        Profile.SetString("Name", "Bia");
        // Values are kept per profile, so profile 1 reads 0 for the key profile 0 set, and
        // GetStringList gives each profile's name newest first.
        Assert.Equal(0, Profile.GetInt("LastLevel0"));
        Assert.Equal(new[] { "Bia", "Ana" }, Profile.GetStringList("Name"));
        Profile.Switch(0);
        Assert.Equal(3, Profile.GetInt("LastLevel0"));
    }

    [Fact]
    public void DeletingTheCurrentProfileGoesBackToThePreviousOne()
    {
        Profile.Create();
        Profile.SetString("Name", "Ana");
        Profile.Create();
        Profile.SetString("Name", "Bia");
        // Deleting Bia (id 1) returns to Ana, and the test expects profile keys named Profile,
        // then the id, then the key, so Profile1Name is gone.
        Profile.Delete();
        Assert.Equal(new[] { 0 }, Profile.IdsList);
        Assert.Equal(0, Profile.Id);
        Assert.Equal("Ana", Profile.GetString("Name"));
        Assert.False(PlayerPrefs.HasKey("Profile1Name"));
    }

    [Fact]
    public void DeletingWithoutAPreviousProfileLeavesNoneSelected()
    {
        Profile.Create();
        Profile.Create();
        // Unlike the test above, where Create made 1 current over 0, here Switch(1) made it
        // current, and deleting it is expected to leave Id at -1 while profile 0 stays.
        Profile.Switch(1);
        Profile.Delete();
        Assert.Equal(-1, Profile.Id);
        Assert.Equal(new[] { 0 }, Profile.IdsList);

        Profile.Switch(0);
        Profile.Delete();
        Assert.Empty(Profile.IdsList);
    }

    [Fact]
    public void ClearRemovesEveryProfile()
    {
        Profile.Create();
        Profile.SetString("Name", "Ana");
        // Clear drops every id with its keys and leaves Id at -1.
        Profile.Clear();
        Assert.Empty(Profile.IdsList);
        Assert.Equal(-1, Profile.Id);
        Assert.False(PlayerPrefs.HasKey("Profile0Name"));
    }
}

public class DifficultyTests : World
{
    [Theory]
    [InlineData(0, 90f, 10, 5, 2f, true)]
    [InlineData(1, 60f, 15, 3, 2f, false)]
    [InlineData(2, 60f, 20, 2, 1f, false)]
    [InlineData(3, 45f, 25, 1, 1f, false)]
    public void SettingTheDifficultyLoadsItsFile(int difficulty, float time, int hits, int misses, float errorTime, bool hints)
    {
        // Each row is one difficulty's expected file values; for example, 2 gives 60 s, 20 hits
        // needed, 2 misses in a row allowed, 1 s error time and no hints.
        Options.Difficulty = difficulty;
        Assert.Equal(time, Options.Time);
        Assert.Equal(hits, Options.MinHits);
        Assert.Equal(misses, Options.MaxSequencedErrors);
        Assert.Equal(errorTime, Options.ErrorTime);
        Assert.Equal(hints, Options.ShowHints);
        Assert.Contains("Level loaded", Printed());
    }
}

public class TouchTests : World
{
    /// <summary>
    /// The target adds the button processor on Start, so a tap reaches its OnTap only through the
    /// camera ray and Physics.Raycast.
    /// </summary>
    class Target : MonoBehaviour
    {
        public int taps;
        void Start() { TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor)); }
        void OnTap() { taps++; }
    }

    private Target target;

    public TouchTests()
    {
        // The Touch scene holds a camera at z -10 and a unit box at (2, 1) on the Button layer.
        Engine.Levels["Touch"] = () =>
        {
            new GameObject("Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
            GameObject button = new GameObject("Button");
            button.layer = LayerMask.NameToLayer("Button");
            button.AddComponent<Collider>();
            button.transform.position = new Vector3(2, 1, 0);
            target = button.AddComponent<Target>();
        };
        Engine.Load("Touch");
        Engine.Frame();
    }

    [Fact]
    public void ATapOnAButtonReachesItsOnTap()
    {
        Assert.True(Engine.Tap("Button"));
        Assert.Equal(1, target.taps);
    }

    [Fact]
    public void ATapElsewhereReachesNothing()
    {
        // A tap with no target is expected to miss the box.
        Engine.Tap();
        Assert.Equal(0, target.taps);
    }

    [Fact]
    public void BackGroundBlockingStopsTheProcessorsAfterIt()
    {
        // Inserting BackGroundBlocking at index 0 puts it ahead of the button processor, so the
        // tap never reaches OnTap.
        TouchController.AddTouchProcessor(0, typeof(BackGroundBlocking));
        Engine.Tap("Button");
        Assert.Equal(0, target.taps);
    }
}

public class AudioManagerTests : World
{
    [Fact]
    public void KeepLeavesTheClipThatIsPlaying()
    {
        // PlayBGS loops by default; a third argument of true with the same clip already playing
        // prints nothing, while a second argument of false plays the clip again without a loop.
        AudioManager.PlayBGS("menu");
        Assert.Equal("sound: menu, loop", Printed().Trim());
        AudioManager.PlayBGS("menu", false, true);
        Assert.Equal("", Printed());
        AudioManager.PlayBGS("menu", false);
        Assert.Equal("sound: menu", Printed().Trim());
    }

    [Fact]
    public void MuteAndUnmute()
    {
        AudioManager.PlayBGS("bg1");
        // Muting leaves bg1 playing but marked muted; Unmute clears the mark.
        AudioManager.MuteBGS();
        Assert.Contains("playing bg1, muted", Engine.Look());
        AudioManager.Unmute();
        Assert.Contains("playing bg1\n", Engine.Look());
    }
}
