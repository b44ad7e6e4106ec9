// The host's part of each level, as a scene would hold it: its objects, built in code with the field values
// that the inspector would give them. Positions only keep tappable things apart.
using System;
using UnityEngine;

public static class Levels
{
    public static void Register()
    {
        LayerMask.Names[8] = "Button";
        LayerMask.Names[9] = "NoteButton";
        Engine.Levels["Intro"] = Intro;
        Engine.Levels["MainMenu"] = MainMenu;
        Engine.Levels["Theory"] = Theory;
        Engine.Levels["About"] = About;
    }

    /// <summary>An object with a renderer, size w by h world units.</summary>
    static GameObject Obj(string name, float x, float y, float w = 1.6f, float h = 0.5f, Transform parent = null)
    {
        GameObject go = new GameObject(name);
        go.AddComponent<Renderer>();
        go.transform.position = new Vector3(x, y, parent == null ? 0 : parent.position.z);
        go.transform.localScale = new Vector3(w, h, 1);
        go.transform.parent = parent;
        return go;
    }

    static GameObject Text(string name, string text, float x, float y, Transform parent = null)
    {
        GameObject go = Obj(name, x, y, 1.6f, 0.5f, parent);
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
        go.AddComponent<GoButton>().scene = scene;
        return go;
    }

    static Texture[] Textures(params string[] names)
    {
        return Array.ConvertAll(names, n => new Texture(n));
    }

    static GUISkin Skin(params string[] styles)
    {
        return new GUISkin { customStyles = Array.ConvertAll(styles, s => new GUIStyle { name = s }) };
    }

    /// <summary>The camera, and the object with Orientation that every level has.</summary>
    static void Camera()
    {
        new GameObject("Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
        new GameObject("Orientation").AddComponent<Orientation>();
    }

    static void Intro()
    {
        Camera();
        new GameObject("Intro").AddComponent<IntroController>();
        Text("Continue", "Toque para continuar", 0, -2).AddComponent<PlatformAlternativeText>().text = "Clique para continuar";
    }

    static void MainMenu()
    {
        Camera();
        GameObject menu = new GameObject("Menu");
        menu.AddComponent<MainMenuController>();
        menu.AddComponent<BGSBehaviour>().clipName = "menu";

        GameObject music = Button("Music", null, 4, 2.8f);
        AudioMenuButton audioButton = music.AddComponent<AudioMenuButton>();
        audioButton.icon = music.renderer;
        audioButton.icons = Textures("music_on", "music_off");

        GameObject career = Button("Career", "Carreira", 0, 2);
        career.AddComponent<NewCarrerButton>();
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

        GameObject alert = new GameObject("ExitAlert");
        GameObject blocker = Button("Blocker", null, 0, 0, alert.transform);
        blocker.transform.localScale = new Vector3(9.6f, 6.4f, 1);
        blocker.transform.position = new Vector3(0, 0, -1);
        blocker.AddComponent<BlockButton>();
        Text("Question", "Deseja sair?", 0, 0.5f, alert.transform);
        foreach (ExitButtonConfirmation.ButtonType type in new[] { ExitButtonConfirmation.ButtonType.Yes, ExitButtonConfirmation.ButtonType.No })
        {
            bool yes = type == ExitButtonConfirmation.ButtonType.Yes;
            GameObject answer = Button(type.ToString(), yes ? "Sim" : "Não", yes ? -1 : 1, -0.5f, alert.transform);
            answer.transform.position = new Vector3(yes ? -1 : 1, -0.5f, -2);
            ExitButtonConfirmation confirmation = answer.AddComponent<ExitButtonConfirmation>();
            confirmation.type = type;
            confirmation.alert = alert;
        }
        exit.AddComponent<ExitButton>().alert = alert;

        AudioClip click = new AudioClip("click");
        foreach (GameObject button in new[] { music, career, go, practice, theory, about, exit })
            button.AddComponent<SoundFeedback>().tapSound = click;
    }

    static void Theory()
    {
        Camera();
        TheoryGUI gui = new GameObject("Theory").AddComponent<TheoryGUI>();
        gui.contentPlaceholder = Obj("Content", 0, 0.4f, 8, 4);
        gui.skin = Skin("title1", "title2");
        GoButton("Back", "Voltar", "MainMenu", -4, -2.9f);
    }

    static void About()
    {
        Camera();
        AboutGUI gui = new GameObject("About").AddComponent<AboutGUI>();
        gui.text = Resources.Load("Credits") as TextAsset;
        gui.creditsPlaceholder = Obj("Credits", 0, 0.4f, 8, 4);
        gui.skin = Skin("title1", "title2");
        GoButton("Back", "Voltar", "MainMenu", -4, -2.9f);
    }
}
