// The host's part of each level, as a scene would hold it: its objects, built in code with the field values
// that the inspector would give them. Positions only keep tappable things apart.
using System;
using UnityEngine;

/// <summary>
/// Each level is a builder method that creates that level's objects and fills their component
/// fields directly. Register maps level names to these builders, and Engine.Load runs one after
/// removing the previous level's objects that are not kept. The helpers build on each other: Obj
/// makes a positioned, scaled object with a renderer, Text adds a TextMesh, Button adds a collider
/// on the Button layer, and GoButton adds a GoButton holding a level name.
/// </summary>
public static class Levels
{
    public static void Register()
    {
        // These are set before any level is built, so that the NameToLayer calls in Button and
        // Game find the names Button and NoteButton.
        LayerMask.Names[8] = "Button";
        LayerMask.Names[9] = "NoteButton";
        // These keys are the names that Engine.Load and the scene fields of GoButton use. An
        // unknown name makes Load log an error and return before anything is removed.
        Engine.Levels["Intro"] = Intro;
        Engine.Levels["MainMenu"] = MainMenu;
        Engine.Levels["Theory"] = Theory;
        Engine.Levels["About"] = About;
        Engine.Levels["CreateProfile"] = CreateProfile;
        Engine.Levels["SwitchProfile"] = SwitchProfile;
        Engine.Levels["DeleteProfileConfirm"] = DeleteProfileConfirm;
        Engine.Levels["SelectClef"] = SelectClef;
        Engine.Levels["SelectDifficulty"] = SelectDifficulty;
        Engine.Levels["ChangeDifficultyConfirm"] = ChangeDifficultyConfirm;
        Engine.Levels["SelectRange"] = SelectRange;
        // Both game levels share one builder; the flag picks a single staff or the grand staff,
        // which adds a bass sheet.
        Engine.Levels["GameStaff"] = () => Game(false);
        Engine.Levels["GameGrandStaff"] = () => Game(true);
        // The two result levels differ only in the controller type that Result creates.
        Engine.Levels["Victory"] = () => Result<VictoryController>();
        Engine.Levels["Defeat"] = () => Result<DefeatController>();
        Engine.Levels["PracticeReport"] = PracticeReport;
        Engine.Levels["PracticeSettings"] = PracticeSettings;
    }

    /// <summary>An object with a renderer, size w by h world units.</summary>
    static GameObject Obj(string name, float x, float y, float w = 1.6f, float h = 0.5f, Transform parent = null)
    {
        GameObject go = new GameObject(name);
        go.AddComponent<Renderer>();
        // A child takes its parent's z, so parts of a raised overlay stay at its depth; a root
        // sits at z 0.
        go.transform.position = new Vector3(x, y, parent == null ? 0 : parent.position.z);
        go.transform.localScale = new Vector3(w, h, 1);
        // Callers pass world positions even for children, as with the lock symbol placed at its
        // button's x plus 0.6.
        go.transform.parent = parent;
        return go;
    }

    static GameObject Text(string name, string text, float x, float y, Transform parent = null)
    {
        GameObject go = Obj(name, x, y, 1.6f, 0.5f, parent);
        // A null text adds no TextMesh, which gives the icon-only music buttons. An empty string
        // still adds one, for the labels, indicators and hints that start blank.
        if (text != null) go.AddComponent<TextMesh>().text = text;
        return go;
    }

    /// <summary>A text with a collider on layer Button.</summary>
    static GameObject Button(string name, string text, float x, float y, Transform parent = null)
    {
        GameObject go = Text(name, text, x, y, parent);
        go.AddComponent<Collider>();
        go.layer = LayerMask.NameToLayer("Button");
        return go;
    }

    static GameObject GoButton(string name, string text, string scene, float x, float y)
    {
        GameObject go = Button(name, text, x, y);
        // The scene is one of Register's keys, such as MainMenu or SelectClef.
        go.AddComponent<GoButton>().scene = scene;
        return go;
    }

    static Texture[] Textures(params string[] names)
    {
        // One Texture per name, in the order given. The clef lists rely on that order, with
        // treble, bass, alto and grand matching the Clefs values 0 to 3.
        return Array.ConvertAll(names, n => new Texture(n));
    }

    static GUISkin Skin(params string[] styles)
    {
        // Only each style's name is set; every other GUIStyle field keeps its default.
        return new GUISkin { customStyles = Array.ConvertAll(styles, s => new GUIStyle { name = s }) };
    }

    /// <summary>The camera, and the object with Orientation that every level has.</summary>
    static void Camera()
    {
        // At z −10 the camera is in front of everything built here; the most raised parts sit at z
        // −2.
        new GameObject("Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
        new GameObject("Orientation").AddComponent<Orientation>();
    }

    static void Intro()
    {
        Camera();
        new GameObject("Intro").AddComponent<IntroController>();
        // The TextMesh holds the tap wording and PlatformAlternativeText the click wording.
        Text("Continue", "Toque para continuar", 0, -2).AddComponent<PlatformAlternativeText>().text = "Clique para continuar";
    }

    static void MainMenu()
    {
        Camera();
        GameObject menu = new GameObject("Menu");
        menu.AddComponent<MainMenuController>();
        menu.AddComponent<BGSBehaviour>().clipName = "menu";

        // The music button has a null text because it is an icon. Its own renderer goes to
        // AudioMenuButton along with the two textures, on first and off second.
        GameObject music = Button("Music", null, 4, 2.8f);
        AudioMenuButton audioButton = music.AddComponent<AudioMenuButton>();
        audioButton.icon = music.renderer;
        audioButton.icons = Textures("music_on", "music_off");

        GameObject career = Button("Career", "Carreira", 0, 2);
        career.AddComponent<NewCarrerButton>();
        // %Name% is a placeholder in the label. ProfileVariables lists one key and one value type
        // for it, at matching indices.
        GameObject go = GoButton("Continue", "Continuar: %Name%", "SelectClef", 0, 1.3f);
        go.AddComponent<ProfileDependent>();
        ProfileVariables variables = go.AddComponent<ProfileVariables>();
        variables.types = new[] { ProfileVariables.ValueTypes.StringValue };
        variables.keys = new[] { "Name" };
        GameObject practice = GoButton("Practice", "Prática", "PracticeSettings", 0, 0.6f);
        GameObject theory = Button("Theory", "Teoria", 0, -0.1f);
        theory.AddComponent<TheoryButton>().file = "Pauta";
        GameObject about = GoButton("About", "Sobre", "About", 0, -0.8f);
        GameObject exit = Button("Exit", "Sair", 0, -1.5f);

        // The exit alert is a root whose children are a full-size blocker, the question and the
        // two answers. ExitButton and each answer hold the whole alert.
        GameObject alert = new GameObject("ExitAlert");
        GameObject blocker = Button("Blocker", null, 0, 0, alert.transform);
        blocker.transform.localScale = new Vector3(9.6f, 6.4f, 1);
        // The blocker at z −1 sits in front of the menu buttons at z 0, and the answers at z −2
        // sit in front of the blocker.
        blocker.transform.position.z = -1;
        blocker.AddComponent<BlockButton>();
        Text("Question", "Deseja sair?", 0, 0.5f, alert.transform);
        // One loop builds both answers, each named after its enum value: Yes on the left at x −1
        // with Sim, and No on the right at x 1 with Não.
        foreach (ExitButtonConfirmation.ButtonType type in new[] { ExitButtonConfirmation.ButtonType.Yes, ExitButtonConfirmation.ButtonType.No })
        {
            bool yes = type == ExitButtonConfirmation.ButtonType.Yes;
            GameObject answer = Button(type.ToString(), yes ? "Sim" : "Não", yes ? -1 : 1, -0.5f, alert.transform);
            answer.transform.position.z = -2;
            ExitButtonConfirmation confirmation = answer.AddComponent<ExitButtonConfirmation>();
            confirmation.type = type;
            confirmation.alert = alert;
        }
        exit.AddComponent<ExitButton>().alert = alert;

        AudioClip click = new AudioClip("click");
        // All seven menu buttons share one click clip; the alert's blocker and answers get no
        // SoundFeedback.
        foreach (GameObject button in new[] { music, career, go, practice, theory, about, exit })
            button.AddComponent<SoundFeedback>().tapSound = click;
    }

    static void Theory()
    {
        Camera();
        TheoryGUI gui = new GameObject("Theory").AddComponent<TheoryGUI>();
        gui.contentPlaceholder = Obj("Content", 0, 0.4f, 8, 4);
        // Only the style names title1 and title2 are supplied, the same pair that About uses.
        gui.skin = Skin("title1", "title2");
        GoButton("Back", "Voltar", "MainMenu", -4, -2.9f);
    }

    static void About()
    {
        Camera();
        AboutGUI gui = new GameObject("About").AddComponent<AboutGUI>();
        // Resources.Load returns an Object, and the as cast leaves text null if Credits is missing
        // or is not a TextAsset.
        gui.text = Resources.Load("Credits") as TextAsset;
        gui.creditsPlaceholder = Obj("Credits", 0, 0.4f, 8, 4);
        gui.skin = Skin("title1", "title2");
        GoButton("Back", "Voltar", "MainMenu", -4, -2.9f);
    }

    static void CreateProfile()
    {
        Camera();
        GameObject profile = new GameObject("Profile");
        profile.AddComponent<CreateProfileController>();
        profile.AddComponent<CreateProfileGUI>().nameFieldPlaceholder = Obj("NameField", 0, 1, 4, 0.4f);
        // Create sends the message CreateProfile to the Profile object, which carries
        // CreateProfileController and CreateProfileGUI.
        SendMessageButton create = Button("Create", "Criar", -1, -1).AddComponent<SendMessageButton>();
        create.target = profile;
        create.message = "CreateProfile";
        Button("Cancel", "Cancelar", 1, -1).AddComponent<ProfileCreateCancelButton>();
    }

    static void SwitchProfile()
    {
        Camera();
        SwitchProfileGUI gui = new GameObject("Profiles").AddComponent<SwitchProfileGUI>();
        gui.listPlaceholder = Obj("List", -0.2f, 0.6f, 4.4f, 4);
        // Item spans x −2.4 to 1.6 and y 2.1 to 2.6, the top row of List (y −1.4 to 2.6). Delete,
        // at 1.85 with width 0.5, spans 1.6 to 2.1, right next to the item.
        gui.itemPlaceholder = Obj("Item", -0.4f, 2.35f, 4, 0.5f);
        gui.deleteButtonPlaceholder = Obj("Delete", 1.85f, 2.35f, 0.5f, 0.5f);
        gui.clickAudio = new AudioClip("click");
        GoButton("New", "Novo perfil", "CreateProfile", 3.5f, 1);
        Button("ClearAll", "Apagar todos", 3.5f, 0).AddComponent<ProfileClearButton>();
        GoButton("Back", "Voltar", "MainMenu", -4, -2.9f);
    }

    static void DeleteProfileConfirm()
    {
        Camera();
        GameObject question = Text("Question", "Apagar o perfil %Name%?", 0, 1);
        ProfileVariables variables = question.AddComponent<ProfileVariables>();
        variables.types = new[] { ProfileVariables.ValueTypes.StringValue };
        variables.keys = new[] { "Name" };
        // Yes and No are laid out like CreateProfile's two buttons, at x −1 and 1 and y −1.
        Button("Yes", "Sim", -1, -1).AddComponent<ProfileDeleteButton>();
        Button("No", "Não", 1, -1).AddComponent<ProfileDeleteCancelButton>();
    }

    static void SelectClef()
    {
        Camera();
        // The text starts empty; ProfileValue is given the Name key and the string type.
        ProfileValue name = Text("Name", string.Empty, 0, 2.6f).AddComponent<ProfileValue>();
        name.type = ProfileValue.ValueTypes.StringValue;
        name.key = "Name";
        string[] texts = { "Clave de Sol", "Clave de Fá", "Clave de Dó", "Pauta dupla" };
        // Four clef columns: x = −3.3 + 2.2·i gives −3.3, −1.1, 1.1 and 3.3. The cast yields
        // Treble, Bass, Alto and Grand in the same order as texts.
        for (int i = 0; i < 4; i++)
        {
            Clefs clef = (Clefs)i;
            float x = -3.3f + 2.2f * i;
            GameObject button = Button(clef.ToString(), texts[i], x, 0.5f);
            // At 2 by 2 the button spans y −0.5 to 1.5. The label at 0.1, the progress bar at −0.1
            // and Change at −0.3 therefore all fall inside it.
            button.transform.localScale = new Vector3(2, 2, 1);
            button.AddComponent<ClefButton>().clef = clef;
            // Each part is parented to its clef button and named after the clef, for example
            // TrebleDifficulty.
            Text(clef + "Difficulty", string.Empty, x, 0.1f, button.transform).AddComponent<DifficultyIndicator>();
            GameObject progress = Obj(clef + "Progress", x, -0.1f, 1.6f, 0.2f, button.transform);
            progress.renderer.material.mainTexture = new Texture("progress");
            progress.AddComponent<ProgressIndicator>();
            GameObject change = Button(clef + "Change", "Mudar", x, -0.3f, button.transform);
            // Change overlaps its clef button, so it is raised to z −1, in front of the button at
            // z 0.
            change.transform.position.z = -1;
            change.AddComponent<ChangeDifficultyButton>();
        }
        GoButton("Back", "Voltar", "MainMenu", -4, -2.9f);
    }

    static void ClefImage(float x, float y)
    {
        // The texture order treble, bass, alto, grand follows the Clefs values.
        Obj("Clef", x, y, 1, 2).AddComponent<Clef>().clefTextures = Textures("treble", "bass", "alto", "grand");
    }

    static void SelectDifficulty()
    {
        Camera();
        ClefImage(-3.5f, 0.5f);
        // This indicator has current set, unlike the per-clef indicators in SelectClef.
        Text("Current", string.Empty, 0, 2.6f).AddComponent<DifficultyIndicator>().current = true;
        for (int i = 0; i < 4; i++)
            Button("Difficulty" + i, Difficulties.Labels[i], 0, 1.5f - 0.8f * i).AddComponent<DifficultyButton>().difficulty = i;
        GoButton("Back", "Voltar", "SelectClef", -4, -2.9f);
    }

    static void ChangeDifficultyConfirm()
    {
        Camera();
        Text("Warning", "Mudar a dificuldade apaga o progresso desta clave. Continuar?", 0, 1);
        Button("Yes", "Sim", -1, -1).AddComponent<ChangeDifficultyConfirmButton>();
        // No is a plain GoButton back to SelectDifficulty; only Yes carries a component of its
        // own.
        GoButton("No", "Não", "SelectDifficulty", 1, -1);
    }

    static void SelectRange()
    {
        Camera();
        ClefAlternativeText title = Text("Title", string.Empty, 0, 2.6f).AddComponent<ClefAlternativeText>();
        // keys and texts are parallel arrays, in Clefs order.
        title.keys = new[] { Clefs.Treble, Clefs.Bass, Clefs.Alto, Clefs.Grand };
        title.texts = new[] { "Clave de Sol", "Clave de Fá", "Clave de Dó", "Pauta dupla" };
        ClefImage(-3.5f, 0.5f);
        Text("Current", string.Empty, 0, 2).AddComponent<DifficultyIndicator>().current = true;
        // One list per level, indexed by level − 1. Levels 1 and 2 list single slots (the odd ones
        // 7–15, the even ones 6–16). From level 3 on, each list holds two numbers and
        // primaryIsRange is set; 22 is the highest slot that Hints labels.
        int[][] primary = { new[] { 7, 9, 11, 13, 15 }, new[] { 6, 8, 10, 12, 14, 16 }, new[] { 6, 16 }, new[] { 6, 16 }, new[] { 2, 20 }, new[] { 0, 22 } };
        AudioClip unlock = new AudioClip("unlock");
        for (int level = 1; level <= 6; level++)
        {
            // Two rows of three: x = −2 + 2·((level − 1) mod 3) gives −2, 0 and 2. Levels 1–3 sit
            // at y 0.8 and levels 4–6 at y −0.6, so level 5 lands at (0, −0.6).
            GameObject go = Button("Level" + level, "Nível " + level, -2 + 2 * ((level - 1) % 3), level <= 3 ? 0.8f : -0.6f);
            RangeButton range = go.AddComponent<RangeButton>();
            range.level = level;
            range.primary = primary[level - 1];
            range.primaryIsRange = level > 2;
            // Only level 4 gets a secondary list, read as a range, and a ratio of 0.7; the other
            // levels get an empty array and 1.
            range.secondary = level == 4 ? new[] { 2, 5, 17, 20 } : new int[0];
            range.secondaryIsRange = level == 4;
            range.ratio = level == 4 ? 0.7f : 1f;
            range.lockedColor = Color.grey;
            range.lockSymbol = Obj("Lock", go.transform.position.x + 0.6f, go.transform.position.y, 0.3f, 0.3f, go.transform);
            range.lockSymbol.renderer.material.mainTexture = new Texture("lock");
            // The PlayUnlockSound event and the unlock clip go on the same object as its
            // RangeButton.
            go.AddComponent<Animation>().events.Add("PlayUnlockSound");
            go.AddComponent<AudioSource>().clip = unlock;
        }
        GoButton("Back", "Voltar", "SelectClef", -4, -2.9f);
    }

    /// <summary>The 35 note clips, from Sol1 a step higher each: Lá1, Si1, Dó2 ... Fá6.</summary>
    static AudioClip[] NoteAudios()
    {
        AudioClip[] clips = new AudioClip[35];
        for (int i = 0; i < clips.Length; i++)
            clips[i] = new AudioClip(NoteNames.Names[(i + 4) % 7] + (1 + (i + 4) / 7));
        return clips;
    }

    /// <summary>A staff whose slot 0 lies at floor: Note at slot 6, NoteRef at slot 16, and three ledger lines.</summary>
    static Staff Sheet(string name, float floor, Transform parent, GameObject clef)
    {
        // Slots step 0.1 units up from floor, so Note at floor + 0.6 is slot 6 and NoteRef at
        // floor + 1.6 is slot 16. The staff is centred halfway between them, at slot 11.
        GameObject go = Obj(name, 0, floor + 1.1f, 6, 1, parent);
        Staff staff = go.AddComponent<Staff>();
        go.AddComponent<AudioSource>();
        staff.note = Obj("Note", 0, floor + 0.6f, 0.2f, 0.1f, go.transform).transform;
        staff.noteRef = Obj("NoteRef", 0, floor + 1.6f, 0.2f, 0.1f, go.transform).transform;
        staff.auxiliarLines = new Transform[3];
        // All three ledger lines start at floor, slot 0, on top of each other.
        for (int i = 0; i < 3; i++) staff.auxiliarLines[i] = Obj("Aux" + (i + 1), 0, floor, 0.4f, 0.02f, go.transform).transform;
        staff.clef = clef;
        // Each call builds a new array of 35 clips, so the two sheets of the grand staff hold
        // separate arrays.
        staff.noteAudios = NoteAudios();
        return staff;
    }

    static void Hints(string name, float floor, Clefs? fixedClef)
    {
        GameObject go = new GameObject(name);
        Hints hints = go.AddComponent<Hints>();
        hints.hints = new TextMesh[23];
        for (int i = 0; i <= 22; i++)
            hints.hints[i] = Text(i.ToString(), string.Empty, -4.2f, floor + 0.1f * i, go.transform).GetComponent<TextMesh>();
        // A null fixedClef leaves the clef unfixed and stores Treble as a default. The grand staff
        // fixes Treble on one set of hints and Bass on the other.
        hints.fixedClef = fixedClef != null;
        hints.clef = fixedClef ?? Clefs.Treble;
    }

    static void Game(bool grand)
    {
        Camera();
        GameController game = new GameObject("Game").AddComponent<GameController>();
        game.time = Text("Time", string.Empty, 0, 2.9f).GetComponent<TextMesh>();
        game.briefing = Text("Briefing", "Acerte %r% notas\nNão erre %w% notas seguidas/Não erre nenhuma nota\nTempo: %m% min %s% s", 0, 2.1f).GetComponent<TextMesh>();
        game.briefingLabel = Text("BriefingLabel", "Desafio", 0, 2.5f).GetComponent<TextMesh>();
        game.overlay = Text("TapToStart", "Toque para começar", 0, 1.5f);
        game.overlay.AddComponent<PlatformAlternativeText>().text = "Clique para começar";

        GameObject clef = Obj("Clef", -3.5f, grand ? 1.5f : -0.3f, 0.6f, 1);
        clef.AddComponent<Clef>().clefTextures = Textures("treble", "bass", "alto", "grand");
        // For a single staff, floor −1.6 puts slots 0–22 at y −1.6 to 0.6. For the grand staff,
        // the treble floor is 0.1 (0.1 to 2.3), and the bass floor of −2.2 (−2.2 to 0.0) sits just
        // below it.
        float floor = grand ? 0.1f : -1.6f;
        game.staff = Sheet("Staff", floor, null, clef);
        // One row of note buttons is parented to the main staff; in the grand staff, the bass
        // sheet is handed the same Buttons transform.
        Transform buttons = game.staff.buttons = Obj("Buttons", 0, -2.6f, 7, 0.5f, game.staff.transform).transform;
        // keys[i] is the keyboard letter for note i, from c for Do to b for Si, in Notes order.
        string keys = "cdefgab";
        for (int i = 0; i < 7; i++)
        {
            Notes note = (Notes)i;
            // Seven buttons at x −3 to 3, one unit apart, each named by its Notes value and
            // labelled with NoteNames.Names[i].
            GameObject button = Text(note.ToString(), NoteNames.Names[i], -3 + i, -2.6f, buttons);
            button.transform.localScale = new Vector3(0.9f, 0.5f, 1);
            // Built from Text instead of Button because Button would put them on the Button layer;
            // these go on NoteButton instead.
            button.AddComponent<Collider>();
            button.layer = LayerMask.NameToLayer("NoteButton");
            NoteButton noteButton = button.AddComponent<NoteButton>();
            noteButton.note = note;
            noteButton.key = keys[i].ToString();
            // Each note button gets its own AudioSource holding the wrong clip.
            button.AddComponent<AudioSource>().clip = new AudioClip("wrong");
        }
        if (grand)
        {
            game.staff.bassSheet = Sheet("BassStaff", -2.2f, game.staff.transform, clef);
            game.staff.bassSheet.isBass = true;
            game.staff.bassSheet.buttons = buttons;
            Hints("TrebleHints", floor, Clefs.Treble);
            Hints("BassHints", -2.2f, Clefs.Bass);
        }
        else
        {
            Hints("Hints", floor, null);
        }

        GameObject help = Button("Help", "?", 4.4f, 2.9f);
        // The help overlay is a root with a full-size background and two balloons: balloon 1 at
        // (−2, 1) and balloon 2 at (2, −1).
        GameObject overlay = new GameObject("HelpOverlay");
        Obj("BG", 0, 0, 9.6f, 6.4f, overlay.transform).renderer.material.mainTexture = new Texture("help_bg");
        string[] texts = { "Toque no nome da nota que aparece na pauta", "Acerte as notas antes que o tempo acabe" };
        for (int i = 0; i < 2; i++)
        {
            GameObject balloon = Obj("Balloon" + (i + 1), i == 0 ? -2 : 2, i == 0 ? 1 : -1, 3, 1.2f, overlay.transform);
            balloon.renderer.material.mainTexture = new Texture("balloon");
            HelpBalloon helpBalloon = balloon.AddComponent<HelpBalloon>();
            helpBalloon.text = texts[i];
            helpBalloon.textArea = Obj("TextArea", balloon.transform.position.x, balloon.transform.position.y, 2.8f, 1, balloon.transform);
            // Only the first balloon gets a click wording, which also mentions typing the note's
            // letter.
            if (i == 0) balloon.AddComponent<PlatformAlternativeBalloon>().text = "Clique no nome da nota ou tecle a sua letra";
        }
        help.AddComponent<HelpButton>().overlay = overlay;
        // GetComponent returns the HelpButton that was added on the line above.
        game.helpButton = help.GetComponent<HelpButton>();

        Button("Quit", "Sair", -4.2f, 2.9f).AddComponent<QuitButton>();
        GameObject finish = Button("Finish", "Terminar", -2.5f, 2.9f);
        finish.AddComponent<FinishButton>();
        // Finish depends on Practice mode; Quit has no such condition.
        finish.AddComponent<ModeDependent>().mode = GameModes.Practice;
        GameObject music = Button("Music", null, 3.5f, 2.9f);
        AudioButton audioButton = music.AddComponent<AudioButton>();
        audioButton.icon = music.renderer;
        // Five icons in BGSOptions order: four background tracks, then mute at index 4.
        audioButton.icons = Textures("bg1", "bg2", "bg3", "bg4", "mute");
    }

    static void Result<T>() where T : MonoBehaviour, new()
    {
        Camera();
        T controller = new GameObject("Result").AddComponent<T>();
        TextMesh hits = Text("Hits", string.Empty, 0, 1).GetComponent<TextMesh>();
        TextMesh misses = Text("Misses", string.Empty, 0, 0).GetComponent<TextMesh>();
        // Both controller types get the same two fields through type patterns; for any other T,
        // the fields stay unset.
        if (controller is VictoryController victory) { victory.hitsField = hits; victory.missesField = misses; }
        if (controller is DefeatController defeat) { defeat.hitsField = hits; defeat.missesField = misses; }
        // Victory and Defeat both lead on to SelectRange.
        GoButton("Continue", "Continuar", "SelectRange", 0, -2);
    }

    static void PracticeReport()
    {
        Camera();
        PracticeReportController report = new GameObject("Report").AddComponent<PracticeReportController>();
        report.timeField = Text("Time", string.Empty, 0, 2).GetComponent<TextMesh>();
        report.hitsField = Text("Hits", string.Empty, 0, 1).GetComponent<TextMesh>();
        // Time, hits and misses are stacked at y 2, 1 and 0.
        report.missesField = Text("Misses", string.Empty, 0, 0).GetComponent<TextMesh>();
        GoButton("Continue", "Continuar", "MainMenu", 0, -2);
    }

    static void PracticeSettings()
    {
        Camera();
        GameObject settings = new GameObject("Settings");
        settings.AddComponent<PracticeSettingsController>();
        PracticeSettingsGUI gui = settings.AddComponent<PracticeSettingsGUI>();
        gui.clefs = Textures("treble", "bass", "alto", "grand");
        gui.selectClefPlaceholder = Obj("ClefGrid", 0, 1.5f, 6, 1);
        gui.rangeLinesTogglePlaceholder = Obj("Lines", -2, 0, 2, 0.4f);
        gui.rangeSpacesTogglePlaceholder = Obj("Spaces", 0.5f, 0, 2, 0.4f);
        gui.rangeAuxTogglePlaceholder = Obj("Aux", 0, -0.8f, 4, 0.4f);
        gui.clickAudio = new AudioClip("click");
        gui.skin = Skin("SelectionGrid");
        // Play sends PlayPractice to the Settings object, which holds PracticeSettingsController
        // and the GUI.
        SendMessageButton play = Button("Play", "Jogar", 0, -2).AddComponent<SendMessageButton>();
        play.target = settings;
        play.message = "PlayPractice";
        GoButton("Back", "Voltar", "MainMenu", -4, -2.9f);
    }
}
