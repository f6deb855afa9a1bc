/*
 * These xUnit tests drive game components through the World base class and its Host. Each test
 * builds objects inside Host.Build, advances time with Frame or Run, and simulates trigger entries
 * with Enter and keys with Press. It then asserts on the static PlayerStats counters, UI colours,
 * animator flags and the active scene. Rune, altar and randomizer behaviour come first, then the
 * Escape/F1 interplay of the pause menus, then small visual and audio effects, and last the event
 * listener/post mechanism. Static fields such as the rune counts and PauseMenu.GameIsPaused are
 * read directly, so each test expects them at their starting values, with counts at zero unless it
 * sets them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Photon.Pun;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RuneTests : World
{
    /// <summary>
    /// Color32 channels run 0–255 and convert to float Color, so Dark is near-black at alpha
    /// 191/255 ≈ 0.75 (an unpicked icon) and Lit is opaque white (a picked-up icon).
    /// </summary>
    static readonly Color Dark = new Color32(5, 5, 5, 191), Lit = new Color32(255, 255, 255, 255);
    /// <summary>
    /// Counts and Meshes are parallel: index i names the PlayerStats field and the altar mesh for
    /// the same rune, and the altar theory's indices (NAI 0 … NOON 5) depend on this order; mesh
    /// names are lookup keys and are used exactly as written.
    /// </summary>
    static readonly string[] Counts = { "blackrune", "yellowrune", "brownrune", "greenrune", "bluerune", "whiterune" };
    static readonly string[] Meshes = { "black_rune_mesh", "yellow_rune_mesh", "brown_rune_mesh", "Green_rune_mesh", "Blue_rune_mesh", "White_rune_mesh" };

    /// <summary>
    /// Set while building and passed as the entering collider to Host.Enter.
    /// </summary>
    Collider player;

    /// <summary>
    /// Reads a public static int of PlayerStats by name; GetValue(null) because the field is
    /// static, and a misspelt name makes GetField return null so the call throws.
    /// </summary>
    static int Count(string name) => (int)typeof(PlayerStats).GetField(name).GetValue(null);


    /// <summary>
    /// Builds a wired altar with a trigger collider and the given rune code, hides all six rune
    /// meshes so a test can see which one the altar turns on, and makes the player collider; call
    /// it inside Host.Build.
    /// </summary>
    rune_altar Altar(string code)
    {
        rune_altar altar = Wire(New<rune_altar>());
        Add<BoxCollider>(altar.gameObject);
        altar.RUNE_NAME = code;
        foreach (string mesh in Meshes) Get<MeshRenderer>(altar, mesh).enabled = false;
        player = PlayerCollider();
        return altar;
    }

    /// <summary>
    /// The fire strength is a float on the fire renderer's material, read straight from the shader
    /// property.
    /// </summary>
    static float Brightness(rune_altar altar) => altar.fireFX_renderer.material.GetFloat("_Brightnessmultiply");

    [Theory]
    [InlineData(typeof(Esi_rune_blue), "bluerune", "ESI")]
    [InlineData(typeof(Gib_rune_yellow), "yellowrune", "GIB")]
    [InlineData(typeof(Nai_rune_black), "blackrune", "NAI")]
    [InlineData(typeof(Noon_rune_white), "whiterune", "NOON")]
    [InlineData(typeof(Ono_rune_brown), "brownrune", "ONO")]
    [InlineData(typeof(Qel_rune_green), "greenrune", "QEL")]
    public void ARunePickupCountsOnceLightsItsIconAndNamesTheRune(Type type, string count, string name)
    {
        Component rune = null;
        GameObject graphics = null;
        Host.Build(() =>
        {
            rune = Obj(type.Name).AddComponent(type);
            Add<BoxCollider>(rune.gameObject);
            graphics = New<MeshRenderer>("graphics").gameObject;
            Set(rune, type == typeof(Noon_rune_white) ? "gameobject_graphics" : "gameobject_holder", graphics);
            Wire(rune);
            player = PlayerCollider();
        });
        Host.Frame();
        // The icon is found as the type's single public Image field; Single throws if a rune type
        // has none or more than one.
        var icon = (Image)type.GetFields().Single(f => f.FieldType == typeof(Image)).GetValue(rune);
        var message = Get<TextMeshProUGUI>(rune, "rune_picked_up");
        Assert.Equal(Dark, icon.color);

        Host.Enter(rune.GetComponent<BoxCollider>(), player);
        Host.Enter(rune.GetComponent<BoxCollider>(), player);
        Host.Frame();

        Assert.Equal(1, Count(count));
        Assert.Equal(Lit, icon.color);
        // Passes whether the graphics are hidden by deactivating the object or by disabling its
        // renderer.
        Assert.False(graphics.activeSelf && graphics.GetComponent<MeshRenderer>().enabled);
        Assert.True(Get<AudioSource>(rune, "audiosource").isPlaying);
        Assert.Equal(name + " RUNE AQUIRED", message.text);
        Assert.True(message.enabled);
        // The pickup message must be gone three seconds later.
        Host.Run(3f);
        Assert.False(message.enabled);
        NoErrors();
    }

    [Fact]
    public void TheRandomizerShowsExactlyOneOfItsTwoRunes()
    {
        var randomizers = new List<runeRandomizer>();
        Host.Build(() =>
        {
            for (int i = 0; i < 12; i++)
            {
                var r = New<runeRandomizer>();
                r.rune1 = Obj("rune1");
                r.rune2 = Obj("rune2");
                randomizers.Add(r);
            }
        });
        // Both runes start inactive, so anything active after the first frame was switched on by
        // the randomizer.
        Assert.All(randomizers, r => Assert.False(r.rune1.activeSelf || r.rune2.activeSelf));

        Host.Frame();

        // XOR holds only when exactly one of the pair is active.
        Assert.All(randomizers, r => Assert.True(r.rune1.activeSelf ^ r.rune2.activeSelf));
        Assert.Contains(randomizers, r => r.rune1.activeSelf);
        Assert.Contains(randomizers, r => r.rune2.activeSelf);
    }

    [Fact]
    public void APickedUpQelRuneOpensTheQelAltarAndItsFireBrightens()
    {
        Qel_rune_green rune = null;
        rune_altar altar = null;
        Host.Build(() =>
        {
            rune = Wire(New<Qel_rune_green>());
            Add<BoxCollider>(rune.gameObject);
            altar = Altar("QEL");
        });
        Host.Frame();

        Host.Enter(rune.GetComponent<BoxCollider>(), player);
        Host.Enter(altar.GetComponent<BoxCollider>(), player);
        Host.Frame();

        Assert.Equal(0, PlayerStats.greenrune);
        Assert.Equal(Dark, rune.qel_green_Rune_image.color);
        Assert.True(altar.Wall_Up_anim1.GetBool("A_Wall_Up") && altar.Wall_Down_anim2.GetBool("A_Wall_Down"));
        Assert.True(altar.rune_anim_activated.GetBool("rune_altar_activated_up_down"));
        // The altar disables its own trigger once activated, so it cannot fire twice.
        Assert.False(altar.GetComponent<BoxCollider>().enabled);
        Assert.Equal("QEL RUNE ALTAR ACTIVATED", altar.Rune_altar_activated_text.text);
        float first = Brightness(altar);
        Host.Run(1f);
        // Brightness is already above zero at the first read and keeps rising over the next
        // second; the text is hidden by 3 s in total (1 + 2).
        Assert.True(Brightness(altar) > first && first > 0);
        Host.Run(2f);
        Assert.False(altar.Rune_altar_activated_text.enabled);
        NoErrors();
    }

    [Theory]
    [InlineData("NAI", 0)]
    [InlineData("GIB", 1)]
    [InlineData("ONO", 2)]
    [InlineData("QEL", 3)]
    [InlineData("ESI", 4)]
    [InlineData("NOON", 5)]
    public void AnAltarTakesOnlyTheRuneOfItsCodeAndRaisesItsMesh(string code, int rune)
    {
        // Every colour starts at 1 so the test can see that only the matching rune is taken.
        foreach (string count in Counts) typeof(PlayerStats).GetField(count).SetValue(null, 1);
        rune_altar altar = null;
        Host.Build(() => altar = Altar(code));
        Host.Frame();

        Host.Enter(altar.GetComponent<BoxCollider>(), player);

        for (int i = 0; i < 6; i++)
        {
            // Example: for GIB (index 1) yellowrune drops to 0 and only the yellow mesh is shown,
            // while the other five stay at 1 and hidden.
            Assert.Equal(i == rune ? 0 : 1, Count(Counts[i]));
            Assert.Equal(i == rune, Get<MeshRenderer>(altar, Meshes[i]).enabled);
        }
        // plays and oneShots are counters on the test AudioSource; only GIB adds a one-shot on top
        // of the single Play.
        Assert.Equal(1, altar.audiosource.plays);
        Assert.Equal(code == "GIB" ? 1 : 0, altar.audiosource.oneShots.Count);
    }

    [Fact]
    public void WithoutItsRuneTheAltarSaysSoThenWaitsSevenSecondsBeforeSayingItAgain()
    {
        // A rune of the wrong colour is held to show it is neither accepted nor consumed.
        PlayerStats.blackrune = 1;
        rune_altar altar = null;
        Host.Build(() => altar = Altar("QEL"));
        Host.Frame();
        TextMeshProUGUI text = altar.Rune_altar_activated_text;

        Host.Enter(altar.GetComponent<BoxCollider>(), player);

        Assert.Equal("YOU DON'T HAVE A QEL RUNE", text.text);
        Assert.True(text.enabled);
        Assert.Equal(1, PlayerStats.blackrune);
        Assert.False(altar.Wall_Up_anim1.GetBool("A_Wall_Up"));
        // The refusal text hides after about 3 s; 3.02 leaves a small margin over the frame step.
        Host.Run(3.02f);
        Assert.False(text.enabled);
        // At 6.92 s in total a new entry stays silent, and at 7.02 s the message returns, so the
        // cooldown ends between the two.
        Host.Run(3.9f);
        Host.Enter(altar.GetComponent<BoxCollider>(), player);
        Assert.False(text.enabled);
        Host.Run(0.1f);
        Host.Enter(altar.GetComponent<BoxCollider>(), player);
        Assert.True(text.enabled);
        // A refused altar never starts its fire.
        Assert.Equal(0f, Brightness(altar));
    }

    [Fact]
    public void TheAltarFireStopsBrighteningJustPastThree()
    {
        PlayerStats.whiterune = 1;
        rune_altar altar = null;
        Host.Build(() => altar = Altar("NOON"));
        Host.Frame();
        Host.Enter(altar.GetComponent<BoxCollider>(), player);

        // After 17 s the brightness sits just above 3 and does not move during one more second, so
        // it is capped there.
        Host.Run(17f);
        float reached = Brightness(altar);
        Host.Run(1f);

        Assert.InRange(reached, 3f, 3.01f);
        Assert.Equal(reached, Brightness(altar));
    }
}

public class PauseTests : World
{
    /// <summary>
    /// Built by BuildPauseMenu and read by every pause test.
    /// </summary>
    PauseMenu pause;

    /// <summary>
    /// The frame after Press lets the components' Update see the key.
    /// </summary>
    static void Tap(string key)
    {
        Press(key);
        Host.Frame();
    }

    /// <summary>
    /// Starts the pause UI inactive; the optional callback adds more objects in the same build
    /// before the first frame.
    /// </summary>
    void BuildPauseMenu(Action more = null)
    {
        Host.Build(() =>
        {
            pause = Wire(New<PauseMenu>());
            pause.pauseMenuUI.SetActive(false);
            more?.Invoke();
        });
        Host.Frame();
    }

    [Fact]
    public void EscapePausesAndEscapeAgainResumes()
    {
        BuildPauseMenu();

        Tap("escape");
        Assert.True(PauseMenu.GameIsPaused && pause.pauseMenuUI.activeSelf);
        Assert.True(Cursor.visible);
        Assert.True(Get<Animator>(pause, "myAnimationController").GetBool("PauseMenu"));

        Tap("escape");
        Assert.False(PauseMenu.GameIsPaused || pause.pauseMenuUI.activeSelf);
        // Resuming locks the cursor again and restores a time scale of 1.
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Assert.Equal(1f, Time.timeScale);
        NoErrors();
    }

    [Fact]
    public void F1ShowsAndHidesTheOverlayAndThePauseMenuAndTheOverlayBlockEachOther()
    {
        BuildPauseMenu();
        Assert.False(pause.cam.enabled || pause.canvas.enabled || pause.base_time_counter.activeSelf);

        // While paused, F1 does not show the overlay; after resuming it does, and while it is
        // shown Escape does not pause.
        Tap("escape");
        Tap("f1");
        Assert.False(pause.canvas.enabled);
        Tap("escape");
        Tap("f1");
        Assert.True(pause.cam.enabled && pause.canvas.enabled && pause.base_time_counter.activeSelf);
        Tap("escape");
        Assert.False(PauseMenu.GameIsPaused || pause.pauseMenuUI.activeSelf);
        Tap("f1");
        Assert.False(pause.cam.enabled || pause.canvas.enabled || pause.base_time_counter.activeSelf);
        Tap("escape");
        Assert.True(pause.pauseMenuUI.activeSelf);
    }

    [Fact]
    public void TheAttributesCanvasTogglesOnF1WhileThePauseMenuIsClosedAndHidingItLetsEscapePause()
    {
        Attributes_Canvas attributes = null;
        BuildPauseMenu(() => attributes = Wire(New<Attributes_Canvas>()));
        Assert.False(attributes.canvas.enabled);

        Tap("escape");
        Tap("f1");
        Assert.False(attributes.canvas.enabled);
        Tap("escape");
        Tap("f1");
        Assert.True(attributes.cam.enabled && attributes.canvas.enabled && attributes.base_time_counter.activeSelf);
        // While the attributes canvas is shown the pause menu is disabled through
        // pauseMenu_Enabler; hiding it re-enables Escape.
        Assert.False(PauseMenu.pauseMenu_Enabler);
        Tap("f1");
        Assert.False(attributes.cam.enabled || attributes.canvas.enabled || attributes.base_time_counter.activeSelf);
        Assert.True(!PauseMenu.GameIsPaused && PauseMenu.pauseMenu_Enabler);
        Tap("escape");
        Assert.True(PauseMenu.GameIsPaused && pause.pauseMenuUI.activeSelf);
    }

    [Fact]
    public void TheTutorialPauseMenuPausesResumesAndQuitsToTheLoadingScene()
    {
        // An empty Loading_Scene is registered so LoadMenu has a scene to switch to.
        Host.AddScene("Loading_Scene", () => { });
        PauseMenu_tutorial.isQuitingFromGame_with_Button_TUT = true;
        PauseMenu_tutorial menu = null;
        Host.Build(() => menu = Wire(New<PauseMenu_tutorial>()));
        Host.Frame();
        // The quit flag, preset to true, is cleared once the tutorial menu starts.
        Assert.False(PauseMenu_tutorial.isQuitingFromGame_with_Button_TUT);

        Tap("escape");
        Assert.True(PauseMenu_tutorial.GameIsPaused && menu.pauseMenuUI.activeSelf && Cursor.visible);
        Tap("escape");
        Assert.False(PauseMenu_tutorial.GameIsPaused || menu.pauseMenuUI.activeSelf || Cursor.visible);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);

        // LoadMenu sets the quit flag again, and the scene switch shows after one frame.
        menu.LoadMenu();
        Host.Frame();
        Assert.True(PauseMenu_tutorial.isQuitingFromGame_with_Button_TUT);
        Assert.Equal("Loading_Scene", UnityEngine.SceneManagement.SceneManager.active.name);
    }
}

public class EffectTests : World
{
    [Fact]
    public void APlayerStartsTheVideoWhichHidesAfterFourSecondsAndGoesAtItsStopTime()
    {
        Playvideo video = null;
        Collider player = null, spider = null;
        Host.Build(() =>
        {
            video = Wire(New<Playvideo>());
            Add<BoxCollider>(video.gameObject);
            video.timeToStop = 6;
            player = PlayerCollider();
            spider = Add<BoxCollider>(Obj("spider"));
        });
        Host.Frame();
        Assert.False(video.videoPlayer.activeSelf);

        // An unrelated collider does not start the video; only the player's does.
        Host.Enter(video.GetComponent<BoxCollider>(), spider);
        Assert.False(video.videoPlayer.activeSelf);
        Host.Enter(video.GetComponent<BoxCollider>(), player);
        Assert.True(video.videoPlayer.activeSelf);

        Host.Run(4.02f);
        Assert.False(video.Video.activeSelf);
        // Unity objects convert to false once destroyed: at 4.02 s only the Video child is hidden,
        // and at 6.02 s, past timeToStop of 6, the player object is gone.
        Assert.True(video.videoPlayer);
        Host.Run(2f);
        Assert.False(video.videoPlayer);
    }

    [Fact]
    public void AnAnimatedTextureScrollsOnFromItsStartingOffsetAtItsSpeed()
    {
        MeshRenderer water = null;
        Host.Build(() =>
        {
            water = New<MeshRenderer>("water");
            water.material.SetTextureOffset("_MainTex", new Vector2(0.5f, 0f));
            Add<animated_texture>(water.gameObject).speedY = 0.2f;
        });

        Host.Run(1f);

        // After one second y moves by speedY (0 + 0.2) and x from 0.5 to 0.6, compared to 4
        // decimal places.
        Assert.Equal(0.6f, water.material.mainTextureOffset.x, 4);
        Assert.Equal(0.2f, water.material.mainTextureOffset.y, 4);
    }

    [Fact]
    public void AMadeSwordSwingPlaysItsSoundOnce()
    {
        GameObject prefab = Host.Prefab(Obj("SwordSwing"));
        Add<AudioSource>(prefab);
        Add<Play_Sword_Swing>(prefab);

        // The instance plays its sound once; the prefab asset itself never plays.
        GameObject swing = UnityEngine.Object.Instantiate(prefab, Vector3.zero, Quaternion.identity);
        Host.Run(0.1f);

        Assert.Equal(1, swing.GetComponent<AudioSource>().plays);
        Assert.Equal(0, prefab.GetComponent<AudioSource>().plays);
    }

    [Fact]
    public void TheTorchAnimatorFollowsIsMovingWhichThePlayerSetsWhenStandingStill()
    {
        Animator torch = null;
        Host.Build(() =>
        {
            torch = Add<Animator>(Obj("Torch"));
            Set(Add<Torch_Moving>(torch.gameObject), "myAnimationController", torch);
        });
        Spawn();

        Hold("w", 3);
        // While w is held the flag is false; 0.06 s later it is true, set by standing still.
        Assert.False(torch.GetBool("IsMoving_Torch"));
        Host.Run(0.06f);
        Assert.True(torch.GetBool("IsMoving_Torch"));
        NoErrors();
    }
}

public class EventTests : World
{
    /// <summary>
    /// Has no members of its own; it only gives the register and post calls a component to act on.
    /// </summary>
    class Listener : MonoBehaviour
    {
    }

    [Fact]
    public void AListenerGetsWhatIsPostedForItsIdAndNothingPostedForAnother()
    {
        var listener = New<Listener>();
        var got = new List<object>();
        listener.RegisterListener(EventID.None, got.Add);

        listener.PostEvent(EventID.None, "door");
        // A post to another id is not delivered, and a post with no payload delivers null.
        listener.PostEvent((EventID)1, "trap");
        listener.PostEvent(EventID.None);

        Assert.Equal(new object[] { "door", null }, got);
    }

    [Fact]
    public void EveryListenerOfAnIdGetsThePost()
    {
        var first = new List<object>();
        var second = new List<object>();
        New<Listener>().RegisterListener(EventID.None, first.Add);
        New<Listener>().RegisterListener(EventID.None, second.Add);

        // A third component that never registered can post, and the post reaches every handler
        // registered for that id.
        New<Listener>().PostEvent(EventID.None, 7);

        Assert.Equal(new object[] { 7 }, first);
        Assert.Equal(new object[] { 7 }, second);
    }
}
