/*
 * Level-play tests covering doors, intro screens, the tutorial, fog, a pushable crate,
 * preferences, small visual effects, sound zones and analytics. Most tests load level 13, build
 * GameObjects in code and wire their fields by hand. They then step frames or wait with
 * Play.Until, which fails the condition after 600 frames. The Intro and Crate helpers build the
 * same setup each time, so a test can build a fresh copy after a reload and check what was saved.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class LevelTests
{
    [Fact]
    public void DoorFadesOutLoadsTheLevelAndTheArrivingSideFadesIn()
    {
        Play.Load(14);
        ChangeLevel door = Play.Find<ChangeLevel>("ExitBack");
        // One E press at the position where scene 14 loads uses the ExitBack door. Straight away,
        // SoundIn must have played, the PlayerController must be disabled and the ScreenOverlay
        // fade-out must have started.
        Play.Press(KeyCode.E);
        Assert.Equal(new[] { door.SoundIn }, door._AudioSource.played);
        Assert.False(Object.FindObjectOfType<PlayerController>().enabled);
        Assert.True(Object.FindObjectOfType<ScreenOverlay>().intensity > 0);
        // Play.Until waits up to 600 frames for the door to load build index 13.
        Assert.True(Play.Until(() => SceneManager.GetActiveScene().buildIndex == 13));
        Engine.Step();
        ChangeLevel exit = Play.Find<ChangeLevel>("Exit");
        // On arrival the player stands at (4, 0, 1) and the Exit door has played one sound. The
        // overlay starts above 1.5, and by the time it disables itself its intensity must be under
        // 0.01, which completes the fade-in.
        Assert.Equal(new Vector3(4, 0, 1), Play.Player.position);
        Assert.Single(exit._AudioSource.played);
        ScreenOverlay overlay = Object.FindObjectOfType<ScreenOverlay>();
        Assert.True(overlay.intensity > 1.5f);
        Assert.True(Play.Until(() => !overlay.enabled));
        Assert.True(overlay.intensity < 0.01f);
    }

    /// <summary>
    /// Builds an intro screen: a Text holding the message, an AutoTypeText that types into it and
    /// an IntroText that drives the typer. Its Translate maps the message to itself, so translation
    /// leaves it unchanged.
    /// </summary>
    static IntroText Intro(string message, float endDelay)
    {
        GameObject screen = new GameObject("Intro");
        Text text = screen.AddComponent<Text>();
        text.text = message;
        Translate translate = screen.AddComponent<Translate>();
        // Both translation slots hold the same message, so the result does not depend on the
        // stored language.
        translate.TranslatedText[0].translations = new[] { message, message };
        AutoTypeText typer = screen.AddComponent<AutoTypeText>();
        typer.DescriptionField = text;
        typer.DelayForEnd = endDelay;
        IntroText intro = screen.AddComponent<IntroText>();
        intro._ATTObject = typer;
        intro.Message = message;
        // CharatersToSkip is set to 3. With "Wake up." the test below expects the typed text to be
        // 4 characters long when ObjectToActive appears.
        intro.CharatersToSkip = 3;
        return intro;
    }

    [Fact]
    public void IntroTypesOnceShowsItsObjectRevealsTheScreenAndHoldsThePlayerUntilDone()
    {
        Play.Load(13);
        IntroText intro = Intro("Wake up.", 6);
        intro.ObjectToActive = new GameObject("Title");
        TransitionFullScreenText fade = intro.gameObject.AddComponent<TransitionFullScreenText>();
        fade.SelfDestroy = true;
        fade.ImageToReveal = new GameObject("Black").AddComponent<Image>();
        new GameObject("Caption").AddComponent<Text>().transform.SetParent(fade.ImageToReveal.transform);
        PlayerController player = Object.FindObjectOfType<PlayerController>();
        Engine.Step();
        // On the first frame ObjectToActive must be hidden and player.Can false. Both are checked
        // before any typing finishes.
        Assert.False(intro.ObjectToActive.activeSelf);
        Assert.False(player.Can);
        Assert.True(Play.Until(() => intro.ObjectToActive.activeSelf));
        Assert.Equal(4, intro._ATTObject.DescriptionField.text.Length);
        // !intro waits until the IntroText is destroyed. By then the revealed image must be nearly
        // transparent, the player free and the cursor hidden.
        Assert.True(Play.Until(() => !intro));
        Assert.True(fade.ImageToReveal.color.a < 0.05f);
        Assert.True(player.Can);
        Assert.False(Cursor.visible);

        // A second intro with the same message must destroy itself within two frames, so the intro
        // shows only once.
        IntroText again = Intro("Wake up.", 6);
        Engine.Step(2);
        Assert.False(again);
    }

    [Fact]
    public void IntroWithALevelGoesThereWhenTyped()
    {
        Play.Load(13);
        // Index_Level is set right after creation. The short end delay of 1 lets the level change
        // happen well within Until's 600 frames.
        Intro("Go.", 1).Index_Level = 14;
        Assert.True(Play.Until(() => SceneManager.GetActiveScene().buildIndex == 14));
    }

    [Fact]
    public void TutorialGuidesStepByStepSavesTheStepAndEnds()
    {
        Play.Load(13);
        GameObject guide = new GameObject("Tutorial");
        guide.AddComponent<Translate>();
        InGameTutorial tutorial = guide.AddComponent<InGameTutorial>();
        tutorial.Player = Play.Player;
        TextMesh text = new GameObject("Text3D").AddComponent<TextMesh>();
        tutorial.Text3D = text.transform;
        tutorial.Projector = new GameObject("Projector").transform;
        tutorial.initial = new GameObject("Initial").transform;
        tutorial.AC = guide.AddComponent<Animator>();
        tutorial.pointer = new GameObject("Pointer").AddComponent<Image>();
        tutorial.Targets = new List<InGameTutorial.Target>();
        // Note and Key each serve as their own target, subTarget and button. Both give "Tap" and
        // "Press E" as their prompts.
        foreach (string name in new[] { "Note", "Key" })
        {
            Transform target = GameObject.Find(name).transform;
            tutorial.Targets.Add(new InGameTutorial.Target { expectedObject = target.gameObject, target = target, subTarget = target, button = target, WhatToClick = "Tap", WhatToClickForWASD = "Press E", TargetSize = 50 });
        }
        // After two frames the 3D text must show the keyboard prompt of the first target.
        Engine.Step(2);
        Assert.Equal("Press E", text.text);
        Play.Press(KeyCode.E);
        // Acting on the first target saves step 1 under "StepNumber". The text then turns into a
        // walking prompt with a distance to the Key.
        Assert.Equal(1, PlayerPrefs.GetInt("StepNumber"));
        Assert.Equal("Go here\n3 m", text.text);
        // Facing the Key and pressing E finishes the last step. Completed becomes true,
        // "InGameTutorial" is saved as "Complete" and the guide object is destroyed.
        Play.Face("Key");
        Play.Press(KeyCode.E);
        Assert.True(tutorial.Completed);
        Assert.Equal("Complete", PlayerPrefs.GetString("InGameTutorial"));
        Assert.False(guide);
    }

    [Fact]
    public void FogThickensAndHoldsThePlayerForItsDurationThenClears()
    {
        Play.Load(13);
        // A low starting density makes the rise above 0.3 clear.
        RenderSettings.fogDensity = 0.01f;
        PlayerController player = Object.FindObjectOfType<PlayerController>();
        // Duration is 1. After 30 frames the fog must be thick and the player disabled. After 200
        // more frames the player is enabled again and density is back under 0.05.
        new GameObject("Fog").AddComponent<EventBasedFog>().Duration = 1;
        Engine.Step(30);
        Assert.True(RenderSettings.fogDensity > 0.3f);
        Assert.False(player.enabled);
        Engine.Step(200);
        Assert.True(player.enabled);
        Assert.True(RenderSettings.fogDensity < 0.05f);
    }

    /// <summary>
    /// Builds a trigger crate whose path runs from z 1.2 to z 5.2. That is 4 units, the same as
    /// RequiredDistance, and it moves at Speed 1.
    /// </summary>
    static ForceObjectToMove Crate()
    {
        GameObject crate = new GameObject("Crate");
        crate.AddComponent<BoxCollider>().isTrigger = true;
        crate.AddComponent<AudioSource>();
        ForceObjectToMove push = crate.AddComponent<ForceObjectToMove>();
        push.initial = new GameObject("From").transform;
        push.initial.position = new Vector3(0, 0.5f, 1.2f);
        push.traget = new GameObject("To").transform;
        push.traget.position = new Vector3(0, 0.5f, 5.2f);
        push.Sound = AudioClip.Create("Scrape", 1000, 1, 100, false);
        push.Dust = new GameObject("Dust").AddComponent<ParticleSystem>();
        push.Speed = 1;
        push.RequiredDistance = 4;
        return push;
    }

    [Fact]
    public void PushedObjectMovesAlongItsPathAndResumesWhereItWasLeft()
    {
        Play.Load(13);
        ForceObjectToMove push = Crate();
        // Holding W for 15 frames walks the player into the crate. Releasing it should make the
        // crate stop and save its state under the "Crate" key.
        Engine.Hold(KeyCode.W);
        Engine.Step(15);
        Engine.Hold();
        Assert.True(Play.Until(() => PlayerPrefs.HasKey("Crate")));
        float left = PlayerPrefs.GetFloat("CrateDistance");
        // The saved "CrateDistance" must fall between 0.5 and 2. Dust and the scrape sound must
        // both have been used while moving.
        Assert.InRange(left, 0.5f, 2f);
        Assert.True(push.Dust.emitted > 0);
        Assert.NotEmpty(push.GetComponent<AudioSource>().played);

        // The level is reloaded without wiping and the crate rebuilt. After one frame it must
        // stand at 1.2 plus the saved distance; for example, 1.0 saved gives z 2.2.
        Play.Load(13, false);
        push = Crate();
        Engine.Step();
        Assert.Equal(1.2f + left, push.transform.position.z, 3);
    }

    [Fact]
    public void PreferencesApplyNowAndAgainOnTheNextStart()
    {
        Play.Load(13);
        Play.Press(KeyCode.Escape);
        Engine.Click("PreferencesB");
        Preferences preferences = Play.Find<Preferences>("PreferencesUI");
        // Sensitivity 0.5, the High preset (quality level 5) and effects off are applied at once,
        // then saved with SavePrefs.
        preferences.ChangeSens(0.5f);
        Engine.Click("High");
        Assert.Equal(5, QualitySettings.GetQualityLevel());
        Engine.Click("EffectsOff");
        Assert.False(Object.FindObjectOfType<ColorCorrectionCurves>().enabled);
        Engine.Click("SavePrefs");

        // Quality is dropped to 1 before the reload, so reading 5 afterwards proves the saved
        // preferences were applied again at start.
        QualitySettings.SetQualityLevel(1, true);
        Play.Load(13, false);
        Assert.Equal(0.5f, Object.FindObjectOfType<PlayerController>().sens);
        Assert.False(Object.FindObjectOfType<ColorCorrectionCurves>().enabled);
        Assert.Equal(5, QualitySettings.GetQualityLevel());
    }

    [Fact]
    public void LampFlickersUISwingsAndImageFadesOutAndIn()
    {
        Play.Load(13);
        Light lamp = new GameObject("Lamp").AddComponent<Light>();
        lamp.gameObject.AddComponent<BlinkingLamp>();
        RotateUI sign = new GameObject("Sign").AddComponent<RotateUI>();
        Image image = new GameObject("Tip").AddComponent<Image>();
        HideImageOnClick tip = image.gameObject.AddComponent<HideImageOnClick>();
        HashSet<float> seen = new HashSet<float>();
        // Over 40 frames the lamp must take more than 10 distinct intensities. The sign's Speed
        // must be negative and the image alpha must be 0.25.
        for (int i = 0; i < 40; i++)
        {
            Engine.Step();
            seen.Add(lamp.intensity);
        }
        Assert.True(seen.Count > 10);
        Assert.True(sign.Speed < 0);
        Assert.Equal(0.25f, image.color.a, 2);
        // After HideImage, 60 frames must bring the image alpha to 0 within two decimal places.
        tip.HideImage();
        Engine.Step(60);
        Assert.Equal(0f, image.color.a, 2);
    }

    [Fact]
    public void SoundTriggerPlaysOnEntryWithACooldownClicksAndAnalyticsAreLogged()
    {
        Play.Load(13);
        GameObject zone = new GameObject("Creaks");
        // The zone sits on the player's path. Walking forward for 30 frames and back for 30 may
        // cross it more than once, yet Delay 5 must allow only one sound.
        zone.transform.position = new Vector3(0, 1, 3);
        zone.AddComponent<BoxCollider>().isTrigger = true;
        AudioSource source = zone.AddComponent<AudioSource>();
        RandomSoundTrigger trigger = zone.AddComponent<RandomSoundTrigger>();
        trigger.Sounds = new[] { AudioClip.Create("Creak", 10, 1, 100, false) };
        trigger.Delay = 5;
        Engine.Hold(KeyCode.W);
        Engine.Step(30);
        Engine.Hold(KeyCode.S);
        Engine.Step(30);
        Assert.Single(source.played);

        // Clicking an object with CustomEventClicked must log "<name> was Clicked".
        zone.AddComponent<CustomEventClicked>();
        Assert.True(Engine.Click("Creaks"));
        Assert.Contains("Creaks was Clicked", Engine.Log);
        AnalysisOfPlayerBehaviour analysis = GameObject.Find("Note").AddComponent<AnalysisOfPlayerBehaviour>();
        analysis.mEvent = "Tutorial";
        analysis.Message = "Read the note";
        // From the origin, E reaches the Note. Its analytics component must log the event name and
        // the message marked "Done".
        Play.Player.position = Vector3.zero;
        Play.Press(KeyCode.E);
        Assert.Contains("Analytics event Tutorial: Read the note=Done", Engine.Log);
    }
}
