/*
 * Tests creating, switching and deleting profiles through the menus, and that the chosen profile
 * comes back after a restart when PlayerPrefs is kept in a file. MakeProfile walks from MainMenu
 * through Carreira, past SwitchProfile once a profile exists, into CreateProfile, and the tests
 * use it to set up several profiles.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class ProfileFlowTests : World
{
    /// <summary>Makes a profile through the menus, from MainMenu, ending in SelectClef.</summary>
    private void MakeProfile(string name)
    {
        Open("MainMenu");
        Engine.Tap("Carreira");
        // Carreira opens CreateProfile while no profile exists and SwitchProfile after that, so
        // this extra tap is needed only from the second profile on.
        if (Application.loadedLevelName == "SwitchProfile") Engine.Tap("Novo perfil");
        Engine.Tap("ProfileName");
        Engine.Type(name);
        Engine.Tap("Criar");
    }

    [Fact]
    public void CareerCreatesTheFirstProfileAndSwitchesOnceOneExists()
    {
        Start("MainMenu");
        Engine.Tap("Carreira");
        Assert.Equal("CreateProfile", Application.loadedLevelName);
        MakeProfile("Ana");
        Open("MainMenu");
        Engine.Tap("Carreira");
        Assert.Equal("SwitchProfile", Application.loadedLevelName);
    }

    [Fact]
    public void CreateStoresTheNameCutAt20AndOpensSelectClef()
    {
        Start("MainMenu");
        // The 25-character name is expected to be cut to its first 20 characters.
        MakeProfile("Ana Maria da Silva Santos");
        Assert.Equal("SelectClef", Application.loadedLevelName);
        Assert.Equal(new[] { 0 }, Profile.IdsList);
        Assert.Equal(0, Profile.Id);
        Assert.Equal("Ana Maria da Silva S", Profile.GetString("Name"));
        Assert.Contains("Name \"Ana Maria da Silva S\"", Engine.Look());
    }

    [Fact]
    public void AnEmptyNameCreatesNothingAndCancelGoesBack()
    {
        Start("MainMenu");
        Engine.Tap("Carreira");
        // Creating with an empty name, or one typed and then erased, stays on CreateProfile and
        // makes no profile.
        Engine.Tap("Criar");
        Assert.Equal("CreateProfile", Application.loadedLevelName);
        Assert.Empty(Profile.IdsList);
        Engine.Tap("ProfileName");
        Engine.Type("Ab");
        Engine.Key("backspace");
        Engine.Key("backspace");
        Engine.Tap("Criar");
        Assert.Empty(Profile.IdsList);
        // Cancelar returns to MainMenu while no profile exists, but to SwitchProfile once one
        // does.
        Engine.Tap("Cancelar");
        Assert.Equal("MainMenu", Application.loadedLevelName);

        MakeProfile("Ana");
        Open("CreateProfile");
        Engine.Tap("Cancelar");
        Assert.Equal("SwitchProfile", Application.loadedLevelName);
    }

    [Fact]
    public void SwitchListsNewestFirstAndTheChoiceHoldsAfterARestart()
    {
        // The temp file keeps PlayerPrefs across Engine.Reset, which acts as a restart; PrefsFile
        // has to be set again after it.
        string file = Path.GetTempFileName();
        Engine.PrefsFile = file;
        Start("MainMenu");
        Assert.DoesNotContain("Continuar", Engine.Look());
        MakeProfile("Ana");
        MakeProfile("Bia");
        Open("SwitchProfile");
        string look = Engine.Look();
        // Bia, made last, is listed above Ana.
        Assert.True(look.IndexOf("button \"Bia\"") < look.IndexOf("button \"Ana\""));
        Engine.Tap("Ana");
        Assert.Equal("SelectClef", Application.loadedLevelName);
        Assert.Contains("Name \"Ana\"", Engine.Look());

        Engine.Reset();
        Engine.PrefsFile = file;
        Start("MainMenu");
        // After the restart MainMenu offers to continue with Ana, the profile chosen last.
        Assert.Contains("\"Continuar: Ana\"", Engine.Look());
        Engine.Tap("Continuar: Ana");
        Assert.Equal("SelectClef", Application.loadedLevelName);
        File.Delete(file);
    }

    [Fact]
    public void DeleteAsksThenRemovesTheProfileOrKeepsIt()
    {
        Start("MainMenu");
        MakeProfile("Ana");
        MakeProfile("Bia");
        Open("SwitchProfile");
        // The second X belongs to Ana, listed after Bia.
        Engine.Tap("X", 2);
        Assert.Contains("\"Apagar o perfil Ana?\"", Engine.Look());
        Engine.Tap("Não");
        Assert.Equal("SwitchProfile", Application.loadedLevelName);
        Assert.Equal(2, Profile.IdsList.Length);
        // Não keeps both profiles, with Bia (id 1) still stored as Profile.Current.
        Assert.Equal(1, PlayerPrefs.GetInt("Profile.Current"));

        Engine.Tap("X", 2);
        Engine.Tap("Sim");
        Assert.Equal("SwitchProfile", Application.loadedLevelName);
        Assert.Equal(new[] { "Bia" }, Profile.GetStringList("Name"));
        Assert.False(PlayerPrefs.HasKey("Profile0Name"));

        // Deleting the only profile left returns to MainMenu, drops Continuar and stores -1 as
        // Profile.Current.
        Engine.Tap("X");
        Engine.Tap("Sim");
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.Empty(Profile.IdsList);
        Assert.DoesNotContain("Continuar", Engine.Look());
        Assert.Equal(-1, PlayerPrefs.GetInt("Profile.Current"));
    }

    [Fact]
    public void ClearAllRemovesEveryProfile()
    {
        Start("MainMenu");
        MakeProfile("Ana");
        MakeProfile("Bia");
        Open("SwitchProfile");
        Engine.Tap("Apagar todos");
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.Empty(Profile.IdsList);
        Assert.DoesNotContain("Continuar", Engine.Look());
    }
}
