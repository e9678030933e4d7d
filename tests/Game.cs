/*
 * Tests of the main menu and of language handling. Each test loads a scene by build index through
 * Play, clicks named buttons or presses keys through Engine, and steps frames. It then checks the
 * active scene, PlayerPrefs keys and components in the scene. Play.Load clears every PlayerPrefs
 * key unless its second argument is false, so tests that check what survives a restart seed keys
 * first and reload with false. Language tests set the "Language" key before the level loads,
 * because texts and fonts are checked only after the scene starts.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void GameStartsAtTheMenuAndNewGameLoadsTheFirstLevel()
    {
        Play.Load(0);
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        // Click returns whether the named button could be pressed, and the test asserts on that
        // result; here the New Game button must accept the click.
        Assert.True(Engine.Click("NewGame"));
        // One frame is stepped before the scene is checked, so the load requested by the click can
        // take effect.
        Engine.Step();
        Assert.Equal(13, SceneManager.GetActiveScene().buildIndex);
        Assert.NotNull(Object.FindObjectOfType<PlayerController>());
    }

    [Fact]
    public void LanguageButtonsSaveTheLanguageAndAnUnknownOneFallsBackToEnglish()
    {
        Play.Load(0);
        Engine.Click("Russian");
        Assert.Equal("Rus", PlayerPrefs.GetString("Language"));
        Engine.Click("English");
        Assert.Equal("Eng", PlayerPrefs.GetString("Language"));
        // Language is forced to "Rus" first, so that the fallback below shows up as a change back
        // to "Eng".
        PlayerPrefs.SetString("Language", "Rus");
        // Index 5 matches none of the language buttons. The test expects "Eng" to be stored and a
        // log line starting with "Error".
        Object.FindObjectOfType<DetectLanguage>().SaveLanguage(5);
        Assert.Equal("Eng", PlayerPrefs.GetString("Language"));
        Assert.Contains(Engine.Log, line => line.StartsWith("Error"));
    }

    [Fact]
    public void NewGameKeepsLanguageCodeAndDonationOnly()
    {
        Play.Load(0);
        // Four keys are seeded. New Game must keep Language and RandomPassword and remove
        // SavedLevel. With Donated set to "true", Hints must come back as 999 after the wipe.
        PlayerPrefs.SetString("Language", "Rus");
        PlayerPrefs.SetString("RandomPassword", "1234");
        PlayerPrefs.SetString("Donated", "true");
        PlayerPrefs.SetInt("SavedLevel", 14);
        Engine.Click("NewGame");
        Assert.Equal("Rus", PlayerPrefs.GetString("Language"));
        Assert.Equal("1234", PlayerPrefs.GetString("RandomPassword"));
        Assert.Equal(999, PlayerPrefs.GetInt("Hints"));
        Assert.False(PlayerPrefs.HasKey("SavedLevel"));
    }

    [Fact]
    public void ContinueIsDimmedWithoutASaveAndLoadsTheSavedSpotWithOne()
    {
        Play.Load(0);
        // Without a SavedLevel key the Continue click must fail, and its text must be dimmed to
        // alpha 0.2, compared to three decimal places.
        Assert.False(Engine.Click("ContinueB"));
        Assert.Equal(0.2f, Play.Find<Text>("ContinueB").color.a, 3);

        PlayerPrefs.SetInt("SavedLevel", 14);
        PlayerPrefs.SetFloat("X", 3);
        PlayerPrefs.SetFloat("Y", 0);
        PlayerPrefs.SetFloat("Z", -2);
        PlayerPrefs.SetString("InTheGame", "In the game");
        // The menu is reloaded with newGame false, so the save keys seeded above survive
        // Play.Load.
        Play.Load(0, false);
        Assert.True(Engine.Click("ContinueB"));
        Engine.Step(2);
        Assert.Equal(14, SceneManager.GetActiveScene().buildIndex);
        // X and Z come back as saved (3 and -2), but the saved Y of 0 must return as 0.1.
        Assert.Equal(new Vector3(3, 0.1f, -2), Play.Player.position);
    }

    [Fact]
    public void DeleteClearsTheSaveAndExitQuits()
    {
        Play.Load(0);
        PlayerPrefs.SetInt("SavedLevel", 13);
        Engine.Click("Delete");
        Assert.False(PlayerPrefs.HasKey("SavedLevel"));
        Engine.Click("Exit");
        // Quitting is observed through Application.hasQuit rather than by the process ending. The
        // test then calls MainM directly and expects build index 0 after one frame.
        Assert.True(Application.hasQuit);
        Object.FindObjectOfType<MainMenu>().MainM();
        Engine.Step();
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void PauseMenuGoesBackToTheMainMenu()
    {
        Play.Load(13);
        // Escape must open the pause menu so that its MainMenuB button becomes clickable.
        Play.Press(KeyCode.Escape);
        Assert.True(Engine.Click("MainMenuB"));
        Engine.Step();
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }
}

public class LanguageTests
{
    /// <summary>
    /// Clears every key and sets only the language, then loads level 13 with newGame false. Passing
    /// true would make Play.Load delete the language just set.
    /// </summary>
    static void LoadIn(string language)
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetString("Language", language);
        Play.Load(13, false);
    }

    [Fact]
    public void TextsAndFontsFollowTheLanguageAndUnknownTextIsKept()
    {
        LoadIn("Rus");
        Assert.Equal("Нажми на предмет...", Play.Find<Text>("PreviewText").text);
        // Russian texts are expected to switch to the second font in Scenes.Fonts.
        Assert.Same(Scenes.Fonts[1], Play.Find<Text>("DescriptionField").font);
        Translate translate = Play.Find<Translate>("PreviewText");
        Assert.Equal("Старый ключ.", translate.GetTranslation("An old key."));
        // The log is cleared so the check below can only match the error raised by the unknown
        // lookup.
        Engine.Log.Clear();
        // Text with no translation entry is returned unchanged and reported by an Error log line
        // that names it.
        Assert.Equal("Unknown words", translate.GetTranslation("Unknown words"));
        Assert.Contains(Engine.Log, line => line.StartsWith("Error") && line.Contains("Unknown words"));
    }

    [Fact]
    public void ObjectsOfAnotherLanguageAreDestroyed()
    {
        LoadIn("Rus");
        GameObject english = new GameObject("Twitter");
        english.AddComponent<SocialMediaLang>().myLang = "Eng";
        GameObject russian = new GameObject("VK");
        russian.AddComponent<SocialMediaLang>().myLang = "Rus";
        // One frame lets the new components start. The "Eng" object must then be destroyed, so its
        // Unity bool conversion is false, and the "Rus" object must remain.
        Engine.Step();
        Assert.False(english);
        Assert.True(russian);
    }

    [Fact]
    public void VoiceTrackPlaysInTheLanguageAfterTheWait()
    {
        LoadIn("Rus");
        GameObject voice = new GameObject("Voice");
        PlayTranslatedText track = voice.AddComponent<PlayTranslatedText>();
        track.Source = voice.AddComponent<AudioSource>();
        track.EngTrack = AudioClip.Create("Eng", 100, 1, 100, false);
        track.RusTrack = AudioClip.Create("Rus", 100, 1, 100, false);
        track.TimeToWait = 0.5f;
        // The checks at 20 and at 35 frames bracket the 0.5 wait: nothing may play by the first,
        // and by the second only RusTrack has played, once.
        Engine.Step(20);
        Assert.Empty(track.Source.played);
        Engine.Step(15);
        Assert.Equal(new[] { track.RusTrack }, track.Source.played);
    }
}
