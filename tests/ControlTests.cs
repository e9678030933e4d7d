using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class ControlTests
{
    static PlayerController LoadWith(string type)
    {
        PlayerPrefs.DeleteAll();
        // The key ends in a space and must match exactly;
        // ControlTypeIsSavedAndSetsTheFlagsAndTheUI reads the same key back.
        PlayerPrefs.SetString("Type of controlling is ", type);
        Play.Load(13, false);
        return Object.FindObjectOfType<PlayerController>();
    }

    [Fact]
    public void KeysWalkAndShiftSprintsWithWiderViewAndHeadBob()
    {
        Play.Load(13);
        Transform pivot = GameObject.Find("CameraPivot").transform;
        Engine.Hold(KeyCode.W);
        Engine.Step(30);
        // After 30 steps of walking, the pivot is already off 1.6, which shows the head bob is
        // running.
        Assert.NotEqual(1.6f, pivot.localPosition.y);
        Engine.Step(30);
        // Walking covers 5 units in 60 steps and sprinting then covers 10 more in 60, so Shift
        // doubles the speed.
        Assert.Equal(5f, Play.Player.position.z, 1);
        Engine.Hold(KeyCode.W, KeyCode.RightShift);
        Engine.Step(60);
        Assert.Equal(15f, Play.Player.position.z, 1);
        Assert.Equal(70f, Play.Find<Camera>("PlayerCamera").fieldOfView, 0);
    }

    [Fact]
    public void FootstepsPlayTheClipsOfTheAreaWalkedOn()
    {
        Play.Load(13);
        GameObject grass = new GameObject("Grass");
        BoxCollider area = grass.AddComponent<BoxCollider>();
        // A 20 by 20 trigger around the origin covers the player's starting spot, so the first
        // steps land on it; the clip lasts 10 / 100 = 0.1 s.
        area.size = new Vector3(20, 2, 20);
        area.isTrigger = true;
        AudioClip step = AudioClip.Create("Grass step", 10, 1, 100, false);
        grass.AddComponent<FootSteps>().Sounds = new[] { step };
        Engine.Hold(KeyCode.W);
        Engine.Step(30);
        Assert.Contains(step, Play.Player.GetComponent<AudioSource>().played);
    }

    [Fact]
    public void StandardTouchMovesOnTheLeftAndTurnsOnTheRight()
    {
        LoadWith("Standard");
        for (int i = 0; i < 30; i++)
        {
            // A finger on the left side sliding up by 10 per frame walks the player forward.
            Engine.Touch(new Vector2(100, 100 + i * 10));
            Engine.Step();
        }
        Assert.True(Play.Player.position.z > 1);
        Engine.Touch();
        Engine.Step();
        for (int i = 0; i < 30; i++)
        {
            // A finger on the right side sliding right by 5 per frame turns the player to the
            // right.
            Engine.Touch(new Vector2(600 + i * 5, 300));
            Engine.Step();
        }
        Assert.True(Play.Player.forward.x > 0.1f);

        Engine.Touch();
        Engine.Step();
        Engine.Touch(new Vector2(100, 100), new Vector2(600, 300));
        Engine.Step();
        // Lifting the left finger leaves the right one held still, which must neither walk nor
        // turn the player.
        Engine.Lift(0);
        Engine.Step();
        Vector3 stood = Play.Player.position;
        Engine.Touch(new Vector2(600, 300));
        Engine.Step(30);
        Assert.Equal(stood, Play.Player.position);
    }

    [Fact]
    public void OneTouchHeldStillSendsThePlayerToTheTouchedFloorPoint()
    {
        LoadWith("One Touch");
        Image bar = Play.Find<Image>("ClockBar");
        Engine.Touch(new Vector2(400, 590));
        Engine.Step(61);
        // A touch held still for 61 steps fills ClockBar to 1, which is when the destination is
        // set.
        Assert.Equal(1f, bar.fillAmount, 2);
        Vector3 goal = Play.Player.GetComponent<NavMeshAgent>().destination;
        Assert.True(goal.z > 3);
        Engine.Touch();
        Engine.Step(120);
        // After 120 steps the agent has reached the goal within Vector3's equality tolerance, and
        // the Target marker sits at the goal's z.
        Assert.Equal(goal, Play.Player.position);
        Assert.Equal(goal.z, Play.Find<Projector>("Target").transform.position.z, 1);
    }

    [Fact]
    public void OneTouchMarkerFollowsTheDestinationAndFadesNearThePlayer()
    {
        LoadWith("One Touch");
        Projector marker = Play.Find<Projector>("Target");
        Play.Player.GetComponent<NavMeshAgent>().destination = new Vector3(0, 0, 6);
        Engine.Step(30);
        Assert.Equal(6f, marker.transform.position.z, 1);
        // Red stays at 1 while the player is far from the marker; after 150 more steps of walking
        // toward it, the colour fades.
        Assert.Equal(1f, marker.material.color.r);
        Engine.Step(150);
        Assert.True(marker.material.color.r < 0.9f);
    }

    [Fact]
    public void ControlTypeIsSavedAndSetsTheFlagsAndTheUI()
    {
        Play.Load(13);
        PlayerController player = Object.FindObjectOfType<PlayerController>();
        GameObject chooser = new GameObject("Chooser");
        GameObject ui = new GameObject("InGameUI");
        // The UI starts inactive, so the assertions below show that TypesOfControlling itself
        // showed it.
        ui.SetActive(false);
        TypesOfControlling types = chooser.AddComponent<TypesOfControlling>();
        types.InGameUI = ui;
        Engine.Step();
        Assert.Equal("Standard", PlayerPrefs.GetString("Type of controlling is "));
        Assert.True(player.Android);
        Assert.True(ui.activeSelf);
        Assert.False(chooser.activeSelf);

        ui.SetActive(false);
        chooser.SetActive(true);
        // Choosing WASD turns the touch flag off and keeps both the in-game UI and the chooser
        // hidden.
        types.EnableUI("WASD");
        Engine.Step();
        Assert.False(player.Android);
        Assert.False(ui.activeSelf);
        Assert.False(chooser.activeSelf);
    }

    [Fact]
    public void ControlsPanelSlidesInWhileTheScreenIsClearAndIsGoneInWASD()
    {
        Play.Load(13);
        Transform panel = GameObject.Find("ControlsPanel").transform;
        Engine.Step(120);
        Assert.Equal(-200f, panel.position.y, 0);
        Object.FindObjectOfType<ScreenOverlay>().intensity = 1;
        Engine.Step(120);
        // A clear screen holds the panel at y -200; an overlay at full intensity moves it to -300.
        Assert.Equal(-300f, panel.position.y, 0);
        LoadWith("WASD");
        // Find skips inactive objects, so in WASD mode the panel is inactive or destroyed.
        Assert.Null(GameObject.Find("ControlsPanel"));
    }

    [Fact]
    public void MouseTurnsTheViewUntilPauseOrInventoryFreeTheCursor()
    {
        Play.Load(13);
        // Mouse motion of (2, 1) per step turns the player right and tilts the camera up.
        Engine.Mouse = new Vector2(2, 1);
        Engine.Step(10);
        Assert.True(Play.Player.forward.x > 0.1f);
        Assert.True(GameObject.Find("PlayerCamera").transform.forward.y > 0.1f);
        Assert.False(Cursor.visible);

        Play.Press(KeyCode.Escape);
        Vector3 facing = Play.Player.forward;
        Engine.Step(10);
        // While paused, the same mouse motion leaves the facing unchanged.
        Assert.Equal(facing, Play.Player.forward);
        Assert.True(Cursor.visible);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);

        Engine.Click("Continue");
        // Opening the inventory shows the cursor again and switches mouse look off.
        Play.Press(KeyCode.I);
        Assert.True(Cursor.visible);
        Assert.False(Play.Find<SimpleSmoothMouseLook>("PlayerCamera").enabled);
    }

    [Fact]
    public void EscapeAndContinueTogglePauseAndHoldMovementMeanwhile()
    {
        Play.Load(13);
        Play.Press(KeyCode.Escape);
        GameObject pause = GameObject.Find("PauseUI");
        Assert.NotNull(pause);
        Engine.Hold(KeyCode.W);
        Engine.Step(30);
        // Holding W while paused must not move the player from z = 0.
        Assert.Equal(0f, Play.Player.position.z);
        Engine.Click("Continue");
        Assert.False(pause.activeSelf);
        Assert.True(Play.Find<SimpleSmoothMouseLook>("PlayerCamera").enabled);
        Engine.Step(30);
        Assert.True(Play.Player.position.z > 2);
    }

    [Fact]
    public void DebugButtonSwitchesToTouchControl()
    {
        Play.Load(13);
        PlayerController player = Object.FindObjectOfType<PlayerController>();
        player.DebugMode = true;
        // The GUI stub's Button matches by its label, so this text must equal the debug button's
        // label exactly.
        Engine.PressGUI("Switch controll");
        Engine.Step();
        Assert.True(player.Android);
    }
}
