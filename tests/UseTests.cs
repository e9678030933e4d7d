/*
 * Interaction tests in level 13: reaching objects with E or the Interact button, the focus marker,
 * typewriter descriptions, picking up items, the inventory, saving and continuing, KeyObject
 * effects, code locks, random codes, hints and donation. Several tests read PlayerPrefs keys to
 * see what was saved, and a few reload with newGame false to check the restore. Typer and
 * Inventory look up the scene's component at each use.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class UseTests
{
    /// <summary>
    /// The lookup happens at each access because Play.Load replaces the scene, and any reference
    /// kept from before would point at a destroyed object.
    /// </summary>
    static AutoTypeText Typer { get { return Object.FindObjectOfType<AutoTypeText>(); } }
    static Inventory Inventory { get { return Object.FindObjectOfType<Inventory>(); } }

    [Fact]
    public void InteractReachesOnlyWhatIsWithinThreeUnitsAhead()
    {
        Play.Load(13);
        KeyObject note = Play.Find<KeyObject>("Note");
        // At (0, 0, -2) the Note must be out of reach, while from the origin the same E press
        // reaches it.
        Play.Player.position = new Vector3(0, 0, -2);
        Play.Press(KeyCode.E);
        Assert.False(note.EventIsDone);
        Play.Player.position = Vector3.zero;
        Play.Press(KeyCode.E);
        Assert.True(note.EventIsDone);
        Play.Face("Key");
        // The on-screen InteractB button must act like E, so facing the Key and clicking puts one
        // item in the inventory.
        Engine.Click("InteractB");
        Assert.Single(Inventory.ItemsInTheInventory);
    }

    [Fact]
    public void MarkerShowsOnTheFocusedObjectAndFadesAfter()
    {
        Play.Load(13);
        SpriteRenderer icon = Play.Find<SpriteRenderer>("UseIcon");
        // The marker sits on the Note's PointForMarker child at full alpha. Once the player moves
        // to x 10, it must fade below 0.5 within 60 frames.
        Assert.Equal(GameObject.Find("Note/PointForMarker").transform.position, icon.transform.position);
        Assert.Equal(1f, icon.color.a);
        Play.Player.position = new Vector3(10, 0, 0);
        Engine.Step(60);
        Assert.True(icon.color.a < 0.5f);
    }

    [Fact]
    public void DescriptionPlaysItsSoundAndTypesTheTranslatedText()
    {
        // The prefs are set by hand the same way LanguageTests.LoadIn does, so the Russian setting
        // survives the load.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetString("Language", "Rus");
        Play.Load(13, false);
        Play.Press(KeyCode.E);
        Assert.Single(Play.Find<AudioSource>("Note").played);
        Text field = Play.Find<Text>("DescriptionField");
        // The Note's sound plays once, and the field must eventually show the whole Russian
        // description.
        Assert.True(Play.Until(() => field.text == "Записка. Ключ лежит справа, дверь рядом с ним."));
    }

    [Fact]
    public void TypewriterTypesLetterByLetterPausesAtDotsAndClearsAtTheEnd()
    {
        Play.Load(13);
        Text field = Typer.DescriptionField;
        Typer.ShowDescription("Hi. Go.");
        // "Hi. Go." is typed letter by letter. The text must reach "Hi", then "Hi.", and then hold
        // for 20 frames at the dot.
        Assert.True(Play.Until(() => field.text == "Hi"));
        Assert.True(Play.Until(() => field.text == "Hi."));
        Engine.Step(20);
        Assert.Equal("Hi.", field.text);
        // A new call while typing is ignored. TypingDesc stays true, the first text finishes and
        // clears, and GotThis keeps "Hi. Go.".
        Typer.ShowDescription("Other.");
        Assert.True(Typer.TypingDesc);
        Assert.True(Play.Until(() => field.text == "Hi. Go."));
        Assert.True(Play.Until(() => field.text == ""));
        Assert.False(Typer.TypingDesc);
        Assert.Equal("Hi. Go.", Typer.GotThis);

        // Text without a dot is also typed in full and cleared. After that, the next call is
        // accepted.
        Typer.ShowDescription("No dot");
        Assert.True(Play.Until(() => field.text == "No dot"));
        Assert.True(Play.Until(() => field.text == ""));
        Typer.ShowDescription("Other.");
        Assert.True(Play.Until(() => field.text == "Other."));
    }

    [Fact]
    public void PickUpFillsTheInventoryAndAHintItemAddsAHintInstead()
    {
        Play.Load(13);
        // The item with ID 777 is linked to a fresh KeyObject. Picking it up must not add an item
        // but must give one hint and mark that KeyObject done.
        Item coin = new GameObject("HintCoin").AddComponent<Item>();
        coin.ID = 777;
        KeyObject chained = new GameObject("Chained").AddComponent<KeyObject>();
        coin._KeyObject = chained;
        Engine.Step();
        Play.Face("Key");
        Play.Press(KeyCode.E);
        // The Key has ID 1. It lands in slot 0, is saved by name under "PickedUpItem0" and plays
        // one global sound, and its object is gone after 30 frames.
        Assert.Equal(1, Inventory.ItemsInTheInventory[0].ID);
        Assert.Equal("Key", PlayerPrefs.GetString("PickedUpItem0"));
        Assert.Single(Play.Find<AudioSource>("GlobalShortSounds").played);
        Engine.Step(30);
        Assert.Null(GameObject.Find("Key"));

        coin.PickUp();
        Assert.Single(Inventory.ItemsInTheInventory);
        Assert.Equal(1, PlayerPrefs.GetInt("Hints"));
        Assert.True(chained.EventIsDone);
    }

    [Fact]
    public void InventoryUsesTheKeyOnTheDoorAndTheGameReloadsAsSaved()
    {
        Play.Load(13);
        Play.Face("Key");
        Play.Press(KeyCode.E);
        Play.Face("Door");
        Play.Press(KeyCode.I);
        Assert.True(Inventory.Opened);
        Engine.Click("Item0");
        Assert.Equal("An old key.", Play.Find<Text>("PreviewText").text);
        Engine.Click("UseB");
        Assert.False(Inventory.Opened);
        Assert.Empty(Inventory.ItemsInTheInventory);
        Assert.True(Play.Find<KeyObject>("Door").EventIsDone);
        Engine.Step(20);
        Assert.NotNull(GameObject.Find("Exit"));

        // Continue from the menu must rebuild this state: Key and Door gone, Exit present, player
        // at x 4 and an empty inventory.
        Play.Load(0, false);
        Engine.Click("ContinueB");
        Engine.Step(2);
        Assert.Equal(13, SceneManager.GetActiveScene().buildIndex);
        Assert.Null(GameObject.Find("Key"));
        Assert.Null(GameObject.Find("Door"));
        Assert.NotNull(GameObject.Find("Exit"));
        Assert.Equal(4f, Play.Player.position.x, 3);
        Assert.Empty(Inventory.ItemsInTheInventory);
    }

    [Fact]
    public void ReadingANoteSavesWithABlinkingStatus()
    {
        Play.Load(13);
        Text status = Play.Find<Text>("SavingStatus");
        // Reading the Note starts a save. The status text must rise above alpha 0.5 within 60
        // frames, be hidden after 240 more, and the Note must be stored as "KeyObject0".
        Play.Press(KeyCode.E);
        Assert.True(Inventory.Saving);
        Assert.True(Play.Until(() => status.color.a > 0.5f, 60));
        Engine.Step(240);
        Assert.Equal(0f, status.color.a);
        Assert.Equal("Note", PlayerPrefs.GetString("KeyObject0"));
    }

    [Fact]
    public void RightItemTriggersEveryEffectAndAWrongOneFailsOnlyWithAHint()
    {
        Play.Load(13);
        GameObject box = new GameObject("Box");
        // Every effect flag is switched on so that a single correct item, ID 5, can be checked
        // against all of them.
        KeyObject ko = box.AddComponent<KeyObject>();
        ko.RequiredId = 5;
        ko.Hint = "Locked.";
        ko.Scary = true;
        ko.Model = new GameObject("Ghost");
        ko.Duration = 0.5f;
        ko.ProduceSound = true;
        ko._AudioSource = box.AddComponent<AudioSource>();
        ko.Sound = AudioClip.Create("Creak", 10, 1, 100, false);
        ko.ActiavateAnotherObject = true;
        ko.NextObject = new GameObject("Next");
        ko.ProduceParticles = true;
        new GameObject("Dust").AddComponent<ParticleSystem>().transform.SetParent(box.transform);
        ko.LightingEffect = true;
        new GameObject("Lamp").AddComponent<Light>().transform.SetParent(box.transform);
        ko.Intensity = 4;
        ko.PlayAnAnimation = true;
        ko.AC = box.AddComponent<Animator>();
        ko.NameOfAnim = "Open";
        ko.DestroyAnotherObject = true;
        ko.WhatToDestroy = new GameObject("Wall");
        ko.DescriptionObject = Play.Find<Description>("Note");
        ko.ChangeDescTo = "Read.";
        ko.TriggerAnotherKeyObject = new GameObject("Chained").AddComponent<KeyObject>();
        Engine.Step();
        // NextObject must be inactive after one frame, so that becoming active later shows the
        // trigger.
        Assert.False(ko.NextObject.activeSelf);

        // Giving item 3 to the Note must type nothing. Giving item 4 to the box must type "It
        // doesn't work." and leave it not done.
        Play.Find<KeyObject>("Note").AcceptUsedItem(3);
        Assert.Equal("", Typer.GotThis);
        ko.AcceptUsedItem(4);
        Assert.Equal("It doesn't work.", Typer.GotThis);
        Assert.False(ko.EventIsDone);

        ko.AcceptUsedItem(5);
        // After five frames every effect must be visible: model, one sound, next object, five
        // particles, light above 1, the "Open" animation, the changed Note description, the linked
        // KeyObject, and "Box" among saved key objects.
        Engine.Step(5);
        Assert.True(ko.Model.activeSelf);
        Assert.Single(ko._AudioSource.played);
        Assert.True(ko.NextObject.activeSelf);
        Assert.Equal(5, ko._ParticleSystem.emitted);
        Assert.True(box.GetComponentInChildren<Light>().intensity > 1);
        Assert.Equal("Open", ko.AC.playing);
        Assert.Equal("Read.", Play.Find<Description>("Note")._Description);
        Assert.True(ko.TriggerAnotherKeyObject.EventIsDone);
        Assert.Contains("Box", Inventory.NameOfKeyObjects);
        // Sixty more frames are past the 0.5 Duration. The model must be hidden again and the Wall
        // destroyed.
        Engine.Step(60);
        Assert.False(ko.Model.activeSelf);
        Assert.Null(GameObject.Find("Wall"));
    }

    [Fact]
    public void CodeLockHoldsThePlayerWrapsDigitsAndOpensOnTheRightCode()
    {
        Play.Load(13);
        GameObject safe = new GameObject("Safe");
        safe.transform.position = new Vector3(-3, 1.6f, 2);
        safe.AddComponent<BoxCollider>();
        KeyObject ko = safe.AddComponent<KeyObject>();
        ko.RequiredPassword = "1090";
        Engine.Step();
        // Face moves the player to (-3, 0, 0.5): the safe's y minus 1.6 and z minus 1.5.
        Play.Face("Safe");
        Play.Press(KeyCode.E);
        PlayerController player = Object.FindObjectOfType<PlayerController>();
        // E on a password lock shows the panel, locks the player and shows the cursor. After 60
        // frames the panel must rest at y 0.
        Assert.True(ko.PasswordShown);
        Assert.False(player.Can);
        Assert.True(Cursor.visible);
        Engine.Step(60);
        Assert.Equal(0f, GameObject.Find("Password").transform.position.y, 0);

        // Digits start at 0, as the wrap to 9 shows. Down1 gives 9, Up1 gives 0 again, and then
        // Up0 and Down2 form 1-0-9-0, which must open the lock and free the player.
        Engine.Click("Down1");
        Assert.Equal("9", ko.InputFields[1].text);
        Engine.Click("Up1");
        Assert.Equal("0", ko.InputFields[1].text);
        Engine.Click("Up0");
        Engine.Click("Down2");
        Engine.Step();
        Assert.True(ko.EventIsDone);
        Assert.True(player.Can);
        Assert.False(Cursor.visible);
    }

    [Fact]
    public void RandomCodeIsKeptAcrossScenesAndRenewedWithG()
    {
        Play.Load(13);
        GameObject safe = new GameObject("Safe");
        // On the lock object the generator fills RequiredPassword. On the label it appends the
        // code to the existing text. Both use the four-digit code saved as "RandomPassword".
        safe.AddComponent<RandomPasswordGen>();
        KeyObject ko = safe.AddComponent<KeyObject>();
        Text label = new GameObject("Label").AddComponent<Text>();
        label.text = "Code: ";
        label.gameObject.AddComponent<RandomPasswordGen>();
        Engine.Step();
        string code = PlayerPrefs.GetString("RandomPassword");
        Assert.Matches("^[0-9]{4}$", code);
        Assert.Equal(code, ko.RequiredPassword);
        Assert.Equal("Code: " + code, label.text);

        // In another scene, with prefs kept, a new generator must read the same code. After the
        // key is overwritten, G must write a fresh four-digit code.
        Play.Load(14, false);
        RandomPasswordGen again = new GameObject("Safe").AddComponent<RandomPasswordGen>();
        Engine.Step();
        Assert.Equal(code, again.RandomPassword);
        PlayerPrefs.SetString("RandomPassword", "none");
        Play.Press(KeyCode.G);
        Assert.Matches("^[0-9]{4}$", PlayerPrefs.GetString("RandomPassword"));
    }

    [Fact]
    public void HintsFallBackWithoutAFocusReloadRunOutAndAreCapped()
    {
        Play.Load(13);
        Guider guider = Play.Find<Guider>("HintB");
        Text hint = Play.Find<Text>("HintText");
        // With one hint and nothing in focus, the click gives the fallback text without spending
        // the hint. The reload bar then starts to fill.
        guider.AddHints(1);
        Engine.Click("HintB");
        Assert.Equal("I should look around better...", hint.text);
        Assert.Equal(1, guider.myHints);
        Engine.Step();
        Assert.True(guider.ReloadBar.offsetMin.y > 0);

        // Clicking straight after the reload starts still gives the fallback. After 310 frames the
        // Door's hint appears and the hint is spent, leaving Hints at 0.
        Play.Face("Door");
        Engine.Step();
        Engine.Click("HintB");
        Assert.Equal("I should look around better...", hint.text);
        Engine.Step(310);
        Engine.Click("HintB");
        Assert.Equal("It is locked. I need a key.", hint.text);
        Assert.Equal(0, PlayerPrefs.GetInt("Hints"));
        // After another 310 frames, a click with no hints left must begin with the out-of-hints
        // message.
        Engine.Step(310);
        Engine.Click("HintB");
        Assert.StartsWith("You don't have hints.", hint.text);

        // Adding 150 hints must show "99", the displayed cap. GotHintB must hide the window within
        // 30 frames.
        guider.AddHints(150);
        Engine.Step();
        Assert.Equal("99", guider.HintsText.text);
        Engine.Click("GotHintB");
        Engine.Step(30);
        Assert.False(guider.HintWindow.gameObject.activeSelf);
    }

    [Fact]
    public void DonationGivesUnlimitedHints()
    {
        Play.Load(13);
        IAP store = new GameObject("Store").AddComponent<IAP>();
        store.myGuider = Play.Find<Guider>("HintB");
        // Donated must store "true" under "Donated" and set the guider to 999 hints, the same
        // value New Game restores for donors.
        store.Donated();
        Assert.Equal("true", PlayerPrefs.GetString("Donated"));
        Assert.Equal(999, store.myGuider.myHints);
    }
}
