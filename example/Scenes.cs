using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// The build list, built in code as the scene files would hold it: 0 the main menu, 13 the first
/// level, 14 the level behind its door. Art and sound are blank placeholders.
/// </summary>
public static class Scenes
{
    public static readonly Font[] Fonts = { new Font("Latin"), new Font("Cyrillic") };
    public const string NoteText = "A note. The key lies to the right, the door is next to it.";

    public static void Register()
    {
        Engine.AddScene(0, "MainMenu", MainMenuScene);
        Engine.AddScene(13, "Level1", () => Level(13));
        Engine.AddScene(14, "Level2", () => Level(14));
    }

    static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent);
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    static T Add<T>(string name, Transform parent = null) where T : Component, new()
    {
        return Make(name, parent).AddComponent<T>();
    }

    static Button UIButton(string name, Transform parent, UnityAction onClick = null)
    {
        Button button = Add<Button>(name, parent);
        if (onClick != null) button.onClick.AddListener(onClick);
        return button;
    }

    static Text UIText(string name, Transform parent, string text = "")
    {
        Text field = Add<Text>(name, parent);
        field.text = text;
        field.font = Fonts[0];
        return field;
    }

    // English and Russian in pairs.
    static Translate Translations(GameObject go, params string[] pairs)
    {
        Translate translate = go.AddComponent<Translate>();
        translate.addaptedFonts = Fonts;
        translate.TranslatedText = new List<Translate.Translation>();
        for (int i = 0; i < pairs.Length; i += 2)
            translate.TranslatedText.Add(new Translate.Translation { translations = new[] { pairs[i], pairs[i + 1] } });
        return translate;
    }

    static AudioClip Clip(string name)
    {
        return AudioClip.Create(name, 22050, 1, 44100, false);
    }

    static BoxCollider Box(GameObject go, float x, float y, float z)
    {
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.size = new Vector3(x, y, z);
        return box;
    }

    static void MainMenuScene()
    {
        Transform canvas = Make("Canvas").transform;
        MainMenu menu = Make("Menu").AddComponent<MainMenu>();
        DetectLanguage language = Make("Language").AddComponent<DetectLanguage>();
        menu.ContinueB = UIText("ContinueB", canvas, "Continue").gameObject;
        menu.ContinueB.AddComponent<Button>().onClick.AddListener(menu.Continue);
        UIButton("NewGame", canvas, menu.NewGame);
        UIButton("Delete", canvas, menu.DeleteSaves);
        UIButton("Exit", canvas, menu.Exit);
        UIButton("English", canvas, () => language.SaveLanguage(0));
        UIButton("Russian", canvas, () => language.SaveLanguage(1));
    }

    static void Level(int index)
    {
        Box(Make("Floor", null, 0, -0.5f, 0), 60, 1, 60);

        Transform canvas = Make("Canvas").transform;
        Make("UI_Camera", canvas).AddComponent<Camera>();
        Make("Move", canvas);
        Make("Look", canvas);
        Add<Image>("ClockBar", canvas);
        Make("PivotCHLB", canvas);
        Make("ShowPos", canvas);
        Make("HidePos", canvas, -400, 0, 0);
        GameObject inventoryPanel = Make("Inventory", canvas, -400, 0, 0);
        Inventory inventory = Make("InventoryManager").AddComponent<Inventory>();
        inventory.ItemButtons = new GameObject[4];
        for (int i = 0; i < 4; i++)
            UIButton("Item" + i, inventoryPanel.transform).gameObject.AddComponent<Image>();
        UIButton("UseB", inventoryPanel.transform);
        UIButton("PreviewImage", inventoryPanel.transform).gameObject.AddComponent<Image>();
        Translations(UIText("PreviewText", inventoryPanel.transform).gameObject,
            "Click on an item...", "Нажми на предмет...",
            "An old key.", "Старый ключ.");
        inventory.DefaulIcon = new Sprite { name = "Empty" };
        inventory.ItemsInTheGame = new List<Inventory.Item>
        {
            new Inventory.Item { ID = 1, Icon = new Sprite { name = "KeyIcon" }, PickupSound = Clip("PickUp"), Description = "An old key." },
            new Inventory.Item { ID = 777, PickupSound = Clip("PickUp"), Description = "A hint." }
        };
        UIText("SavingStatus", canvas);

        GameObject hintB = UIButton("HintB", canvas).gameObject;
        Guider guider = hintB.AddComponent<Guider>();
        guider.img = hintB.AddComponent<Image>();
        guider.HintsText = UIText("HintsCount", hintB.transform);
        guider.ReloadBar = new GameObject("ReloadBar", typeof(RectTransform)).transform as RectTransform;
        guider.ReloadBar.SetParent(hintB.transform);
        guider.HintWindow = Make("HintWindow", canvas).transform;
        guider.HintTextField = UIText("HintText", guider.HintWindow);
        UIButton("GotHintB", guider.HintWindow, guider.GotHint);
        guider.ShowPos = Make("HintShowPos", canvas).transform;
        guider.HidePos = Make("HintHidePos", canvas, 0, 300, 0).transform;
        PlaceObjectOnAPlace controls = Make("ControlsPanel", canvas, 0, -300, 0).AddComponent<PlaceObjectOnAPlace>();
        controls.ShowPos = Make("ControlsShowPos", canvas, 0, -200, 0).transform;
        UIButton("InventoryB", canvas);
        UIButton("InteractB", canvas);
        Button pauseB = UIButton("PauseB", canvas);

        // The typer starts first and empties the field, so its Translate meets an empty text.
        Text description = UIText("DescriptionField", canvas);
        AutoTypeText typer = description.gameObject.AddComponent<AutoTypeText>();
        typer.DescriptionField = description;
        typer.DelayForType = 0.02f;
        typer.DelayForDot = 0.5f;
        typer.DelayForEnd = 1f;
        Translations(description.gameObject,
            "", "",
            NoteText, "Записка. Ключ лежит справа, дверь рядом с ним.",
            "It doesn't work.", "Не работает.");

        GameObject password = Make("Password", canvas);
        Make("PasswordStartPos", canvas, 0, -500, 0);
        Make("PasswordFinalPos", canvas);
        for (int i = 0; i < 4; i++)
        {
            GameObject field = Make("InputField" + i, password.transform, i * 60, 0, 0);
            UIText("Digit", field.transform, "0");
            UIButton("Up" + i, field.transform);
            UIButton("Down" + i, field.transform);
        }

        GameObject pauseUI = Make("PauseUI", canvas);
        UIButton("Continue", pauseUI.transform);
        Button mainMenuB = UIButton("MainMenuB", pauseUI.transform);
        mainMenuB.onClick.AddListener(mainMenuB.gameObject.AddComponent<MainMenuOnPause>().MainM);
        GameObject preferencesUI = Make("PreferencesUI", canvas);
        UIButton("PreferencesB", pauseUI.transform, () => preferencesUI.SetActive(true));
        Preferences preferences = preferencesUI.AddComponent<Preferences>();
        preferences.Sensitivity = Add<Slider>("Sensitivity", preferencesUI.transform);
        UIButton("Low", preferencesUI.transform, () => preferences.ChangeQuality(0));
        UIButton("High", preferencesUI.transform, () => preferences.ChangeQuality(5));
        UIButton("EffectsOff", preferencesUI.transform, () => preferences.CameraEffects(false));
        UIButton("EffectsOn", preferencesUI.transform, () => preferences.CameraEffects(true));
        UIButton("SavePrefs", preferencesUI.transform, preferences.SavePrefs);
        UIButton("Back", preferencesUI.transform, () => preferencesUI.SetActive(false));

        // The player comes after the UI, so the panels it hides in Start have started first.
        GameObject player = Make("Player");
        player.tag = "Player";
        player.AddComponent<CharacterController>().center = new Vector3(0, 1, 0);
        player.AddComponent<AudioSource>();
        player.AddComponent<NavMeshAgent>();
        Transform pivot = Make("CameraPivot", player.transform, 0, 1.6f, 0).transform;
        GameObject camera = Make("PlayerCamera", pivot);
        camera.AddComponent<Camera>().fieldOfView = 55;
        camera.AddComponent<SimpleSmoothMouseLook>().Player = player.transform;
        camera.AddComponent<ScreenOverlay>();
        camera.AddComponent<ColorCorrectionCurves>();
        Add<Projector>("Target", player.transform).gameObject.AddComponent<MoveSmoothlyObjectToTarget>();
        Add<SpriteRenderer>("UseIcon");
        Add<SpriteRenderer>("Interact");

        PlayerController controller = player.AddComponent<PlayerController>();
        controller.PC_Pivot = pivot;
        controller.restPosition = pivot.localPosition;
        pauseB.onClick.AddListener(controller.Pause);

        if (index == 13)
        {
            GameObject note = Make("Note", null, 0, 1.6f, 2);
            Box(note, 0.5f, 0.5f, 0.2f);
            note.AddComponent<KeyObject>();
            Description paper = note.AddComponent<Description>();
            paper._Description = NoteText;
            paper._AudioSource = note.AddComponent<AudioSource>();
            paper.Sound = Clip("Paper");
            note.AddComponent<Marker>();
            Make("PointForMarker", note.transform, 0, 0.4f, 0);

            GameObject key = Make("Key", null, 2, 1.6f, 2);
            Box(key, 0.5f, 0.5f, 0.2f);
            key.AddComponent<Item>().ID = 1;
            key.AddComponent<Marker>();
            Make("PointForMarker", key.transform, 0, 0.4f, 0);

            GameObject exit = Make("Exit", null, 4, 1.6f, 2.5f);
            Box(exit, 0.5f, 3, 0.2f);
            ChangeLevel toLevel2 = Door(exit, 14, 4, 0, 1);

            GameObject door = Make("Door", null, 4, 1.6f, 2);
            Box(door, 0.5f, 3, 0.2f);
            KeyObject lockedDoor = door.AddComponent<KeyObject>();
            lockedDoor.RequiredId = 1;
            lockedDoor.Hint = "It is locked. I need a key.";
            Translations(door, lockedDoor.Hint, "Заперто. Нужен ключ.");
            lockedDoor.ProduceSound = true;
            lockedDoor._AudioSource = door.AddComponent<AudioSource>();
            lockedDoor.Sound = Clip("Unlock");
            lockedDoor.ActiavateAnotherObject = true;
            lockedDoor.NextObject = toLevel2.gameObject;
            lockedDoor.DestroyAnotherObject = true;
            lockedDoor.WhatToDestroy = door;
            door.AddComponent<Marker>();
            Make("PointForMarker", door.transform, 0, 1.6f, 0);
        }
        else
        {
            GameObject back = Make("ExitBack", null, 0, 1.6f, 2);
            Box(back, 0.5f, 3, 0.2f);
            Door(back, 13, 0, 0, 0);
        }
    }

    // A ChangeLevel to the level given, and where the player stands on arriving back from it.
    static ChangeLevel Door(GameObject go, int level, float x, float y, float z)
    {
        ChangeLevel change = go.AddComponent<ChangeLevel>();
        change.TransferToLevel = level;
        change._AudioSource = go.AddComponent<AudioSource>();
        change.SoundIn = Clip("DoorOpen");
        change.SoundOut = Clip("DoorClose");
        change.SpawnPoint = Make("SpawnPoint", null, x, y, z).transform;
        return change;
    }
}
