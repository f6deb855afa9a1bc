/*
 * Tests the time-bonus pickups, the two countdown clocks and the end screen. Each test builds
 * objects inside Host.Build so they wake with their fields already set. It then runs one frame so
 * Start has run, and fires trigger entries or advances time with Host.Run. It checks the static
 * clocks PlayerStats.secondsLeft1 and EndGame.secondsLeft1, along with texts, sounds and the
 * active scene. Every class derives from World, whose constructor resets the host and restores the
 * scripts' static fields, so a clock or counter changed by one test does not carry into the next.
 * EndScreenTests registers three scenes and enters the level in its constructor, before each test.
 */
using System;
using System.Linq;
using Photon.Pun;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class TimeBonusTests : World
{
    [Fact]
    public void BlueSecondsAddsTwentySecondsToBothClocksOnce()
    {
        Blue_Seconds pickup = null;
        Collider player = null;
        // The fields are assigned inside the build, so they are already in place when the pickup
        // wakes.
        Host.Build(() =>
        {
            pickup = New<Blue_Seconds>();
            Add<SphereCollider>(pickup.gameObject);
            pickup.audiosource = Add<AudioSource>(pickup.gameObject);
            pickup.gameobject = Obj("visual", pickup.gameObject);
            pickup._text = New<TextMeshProUGUI>("text");
            player = PlayerCollider();
        });
        // The baselines are read after the first frame, so the assertions measure only what the
        // entries add.
        Host.Frame();
        float stats = PlayerStats.secondsLeft1, end = EndGame.secondsLeft1;

        // Entering twice checks that the bonus is granted once: from 1200, both clocks must end at
        // 1220, not 1240.
        Host.Enter(pickup.GetComponent<SphereCollider>(), player);
        Host.Enter(pickup.GetComponent<SphereCollider>(), player);

        Assert.Equal(stats + 20, PlayerStats.secondsLeft1);
        Assert.Equal(end + 20, EndGame.secondsLeft1);
        Assert.False(pickup.gameobject.activeSelf);
        Assert.Equal("+20 seconds", pickup._text.text);
        // A little over four seconds later, the message is expected to be both emptied and
        // disabled.
        Host.Run(4.02f);
        Assert.Equal("", pickup._text.text);
        Assert.False(pickup._text.enabled);
    }
}

public class TimeBonusRuleTests : World
{
    /// <summary>
    /// Each row gives a pickup type and the seconds it is expected to add to both clocks.
    /// </summary>
    [Theory]
    [InlineData(typeof(Green_Seconds), 5)]
    [InlineData(typeof(Blue_Seconds), 20)]
    [InlineData(typeof(Red_Seconds), 40)]
    [InlineData(typeof(Wood_Pickup), 180)]
    public void EachTimeBonusAddsItsSecondsToBothClocksOnce(Type type, int seconds)
    {
        Component pickup = null;
        Collider trigger = null, player = null;
        Host.Build(() =>
        {
            pickup = Obj(type.Name).AddComponent(type);
            // The wood pickup gets a box collider and the others get a sphere collider; the entry
            // goes through that collider.
            trigger = type == typeof(Wood_Pickup) ? Add<BoxCollider>(pickup.gameObject) : Add<SphereCollider>(pickup.gameObject);
            Add<AudioSource>(pickup.gameObject);
            // Wire fills every inspector field still empty, so the pickup runs without any hand
            // wiring.
            Wire(pickup);
            player = PlayerCollider();
        });
        Host.Frame();
        float stats = PlayerStats.secondsLeft1, end = EndGame.secondsLeft1;

        Host.Enter(trigger, player);
        Host.Enter(trigger, player);

        Assert.Equal(stats + seconds, PlayerStats.secondsLeft1);
        Assert.Equal(end + seconds, EndGame.secondsLeft1);
        NoErrors();
    }

    [Fact]
    public void ASecondsPickupIgnoresAnythingButThePlayer()
    {
        Red_Seconds pickup = null;
        Collider spider = null;
        Host.Build(() =>
        {
            pickup = Wire(New<Red_Seconds>());
            Add<SphereCollider>(pickup.gameObject);
            // This collider has no Player tag and no PhotonView, so it represents any object that
            // is not a player.
            spider = Add<BoxCollider>(Obj("spider"));
        });
        Host.Frame();

        Host.Enter(pickup.GetComponent<SphereCollider>(), spider);

        // 1200 is the value both clocks hold after the reset and first frame, so any change here
        // would mean the entry was accepted.
        Assert.Equal(1200f, PlayerStats.secondsLeft1);
        Assert.Equal(1200f, EndGame.secondsLeft1);
        Assert.True(pickup.gameobject.activeSelf);
        Assert.True(pickup.GetComponent<SphereCollider>().enabled);
    }

    [Fact]
    public void OnlyThisClientsPlayerSetsTheWoodPlankAsASupportAndTheTimeExtendedTextShowsForThreeSeconds()
    {
        Wood_Pickup wood = null;
        Collider spider = null;
        Host.Build(() =>
        {
            wood = New<Wood_Pickup>();
            Add<BoxCollider>(wood.gameObject);
            Add<AudioSource>(wood.gameObject);
            Wire(wood);
            spider = Add<BoxCollider>(Obj("spider"));
        });
        Host.Frame();

        // Neither the spider nor another client's player may take the plank; only the local
        // player's entry below does.
        Host.Enter(wood.GetComponent<BoxCollider>(), spider);
        Host.Enter(wood.GetComponent<BoxCollider>(), RemotePlayerCollider());
        // The plank is still active and the clock is unchanged, which shows both entries were
        // refused.
        Assert.True(wood.wooden_plank.activeSelf);
        Assert.Equal(1200f, PlayerStats.secondsLeft1);
        Host.Enter(wood.GetComponent<BoxCollider>(), PlayerCollider());

        Assert.False(wood.wooden_plank.activeSelf);
        Assert.True(wood.wooden_establishment.activeSelf);
        Assert.Equal("YOUR TIME HAS EXTENDED", wood.textmeshPro.text);
        // The collect clip goes as a one-shot on the pickup's own source. The wired audiosource
        // field is a separate source on its own object, so it is checked separately.
        Assert.Contains(wood.collectedSound, wood.GetComponent<AudioSource>().oneShots);
        Assert.True(wood.audiosource.isPlaying);
        // 2.9 seconds leaves the text on and 3.02 turns it off, which brackets a three-second
        // display.
        Host.Run(2.9f);
        Assert.True(wood.textmeshPro.enabled);
        Host.Run(0.12f);
        Assert.False(wood.textmeshPro.enabled);
    }
}

public class ClockTests : World
{
    /// <summary>
    /// Set by BuildEndGame and read by each test in this class.
    /// </summary>
    EndGame end;
    Collider player;

    /// <summary>
    /// The counter texts are real TextMeshPro objects because the tests read their text.
    /// Base_counter_display is private and is set by name. secondsLeft is set to 10 before the
    /// script wakes.
    /// </summary>
    void BuildEndGame()
    {
        Host.Build(() =>
        {
            end = New<EndGame>();
            Add<BoxCollider>(end.gameObject);
            end.base_counter_text = New<TextMeshProUGUI>("BaseCounter");
            Set(end, "Base_counter_display", end.base_counter_text.gameObject);
            end.end_counter_text = New<TextMeshProUGUI>("EndCounter");
            end.end_game_counter = end.end_counter_text.gameObject;
            Wire(end);
            end.secondsLeft = 10;
            // This runs after Wire, which creates these colliders. Turning them off lets the tests
            // see the end trigger turn them on.
            foreach (Collider c in Colliders()) c.enabled = false;
            player = PlayerCollider();
        });
        Host.Frame();
    }

    /// <summary>
    /// These are the four colliders the end trigger is expected to toggle together.
    /// </summary>
    Collider[] Colliders() => new[] { end.C_ollider1, end.C_ollider2, end.C_ollider3, end.C_ollider4 };

    [Fact]
    public void PlayerStatsStartsAt20MinutesAndShowsTheClockAsMinutesAndTwoDigitSeconds()
    {
        // Start overwrites this 1000. After 0.5 s the display reads 19:59, from 1199.5 = 19 min
        // 59.5 s with the seconds truncated, which shows the start value is 1200.
        PlayerStats.secondsLeft1 = 1000;
        TextMeshProUGUI display = null;
        Host.Build(() =>
        {
            display = New<TextMeshProUGUI>("display");
            Set(New<PlayerStats>(), "Base_counter_display", display.gameObject);
        });

        Host.Run(0.5f);
        Assert.Equal("19:59", display.text);
        // 65.52 shows as 1:05: minutes are unpadded, and seconds are truncated and padded to two
        // digits. 0.01 shows as 0:00.
        PlayerStats.secondsLeft1 = 65.52f;
        Host.Frame();
        Assert.Equal("1:05", display.text);
        PlayerStats.secondsLeft1 = 0.01f;
        Host.Frame();
        Assert.Equal("0:00", display.text);
    }

    [Fact]
    public void EndGameRunsTheBaseClockThenSwitchesToTheEndCounterAtElevenSeconds()
    {
        EndGame.secondsLeft1 = 1000;
        BuildEndGame();
        // Start resets the clock to 1200, and the one frame in BuildEndGame has already taken
        // 0.02, which gives 1199.98 to three places.
        Assert.Equal(1200f - 0.02f, EndGame.secondsLeft1, 3);
        Assert.True(end.base_counter_text.gameObject.activeSelf);

        Host.Run(0.5f);
        Assert.Equal("19:59", end.base_counter_text.text);
        // One frame takes 11.03 to 11.01, still above eleven, so nothing switches. The second
        // frame takes it to 10.99, and the switch happens.
        EndGame.secondsLeft1 = 11.03f;
        Host.Frame();
        Assert.False(end.greyFade_in.GetBool("Times_Up_Grey_fade_in"));
        // secondsLeft is still 10, so the end counter has not started ticking.
        Assert.Equal(10, end.secondsLeft);
        Host.Frame();

        Assert.True(end.greyFade_in.GetBool("Times_Up_Grey_fade_in"));
        Assert.False(end.base_counter_text.gameObject.activeSelf);
        // The base counter is both hidden and made fully transparent.
        Assert.Equal(0f, end.base_counter_text.color.a);
        Assert.True(end.end_game_counter.activeSelf);
        Assert.True(end.countdown_bep.isPlaying);
        // One second after the switch, the end counter reads 00:09 from 10, with both fields
        // padded to two digits.
        Host.Run(1.02f);
        Assert.Equal("00:09", end.end_counter_text.text);
        NoErrors();
    }

    [Fact]
    public void PlayerZeroInTheEndTriggerStartsTheEndCounterAndTheScoreSceneFollowsIt()
    {
        // The score scene is registered so the final load has a target; it builds nothing.
        Host.AddScene("ScoreMenu_SinglePlayer", () => { });
        BuildEndGame();

        // Launcher.myNumberInRoom keeps its reset value here, which this test treats as player
        // zero.
        Host.Enter(end.GetComponent<BoxCollider>(), player);

        // The entry turns on all four colliders and beeps once.
        Assert.All(Colliders(), c => Assert.True(c.enabled));
        Assert.Equal(1, end.countdown_bep.plays);
        Host.Run(1.1f);
        Assert.Equal("00:09", end.end_counter_text.text);
        // About 11.3 s after the entry, the counter has reached 0 and is hidden, the end zone is
        // raised, and audioclip1 has played once as a one-shot.
        Host.Run(10.2f);
        Assert.Equal(0, end.secondsLeft);
        Assert.False(end.end_game_counter.activeSelf);
        Assert.True(end.anim.GetBool("EndZone_Up"));
        Assert.Equal(new[] { end.audioclip1 }, end.countdown_bep.oneShots);
        // Adding up the runs, the score scene loads between 28.1 and 28.3 seconds after the entry.
        Host.Run(16.8f);
        Assert.NotEqual("ScoreMenu_SinglePlayer", SceneManager.active.name);
        Host.Run(0.2f);
        Assert.Equal("ScoreMenu_SinglePlayer", SceneManager.active.name);
        NoErrors();
    }

    [Fact]
    public void TheEndCounterShowsTwoDigitSeconds()
    {
        BuildEndGame();
        // From 25, one second gives 00:24, padded the same way as 00:09.
        end.secondsLeft = 25;
        Host.Enter(end.GetComponent<BoxCollider>(), player);
        Host.Run(1.1f);
        Assert.Equal("00:24", end.end_counter_text.text);
    }

    [Fact]
    public void AnotherPlayerInTheEndTriggerGoesStraightToTheMultiplayerScore()
    {
        Host.AddScene("ScoreMenu_MultiPlayer", () => { });
        BuildEndGame();
        // Slot 1 is another player. Its entry skips the counter, and the multiplayer score loads
        // within the next frame, with the colliders still off and no beep.
        Launcher.myNumberInRoom = 1;

        Host.Enter(end.GetComponent<BoxCollider>(), player);
        Host.Frame();

        Assert.Equal("ScoreMenu_MultiPlayer", SceneManager.active.name);
        Assert.All(Colliders(), c => Assert.False(c.enabled));
        Assert.Equal(0, end.countdown_bep.plays);
    }
}

public class EndScreenTests : World
{
    PauseMenu pause;
    TextMeshProUGUI text;

    public EndScreenTests()
    {
        // The menu scene holds a RoomManager, which the quit test expects to be destroyed.
        Host.AddScene("Menu", () => New<RoomManager>());
        Host.AddScene("Level", () =>
        {
            Scenes.SpawnPoints(1);
            // The level gets one spawn point and a wired PauseMenu, which the tests call into.
            pause = Wire(New<PauseMenu>());
        });
        Host.AddScene("Loading_Scene", () =>
        {
            text = New<TextMeshProUGUI>("EndText");
            // SCORE is preset so the tests can tell whether Load_0_Scene rewrote the text.
            text.text = "SCORE";
            New<Load_0_Scene>().text = text;
        });
        Scenes.RegisterPlayerPrefabs();
        // An offline room is created before the scenes load, so the level spawns the local player.
        // The two frames after LoadLevel let the level start and the local PlayerManager appear.
        PhotonNetwork.OfflineMode = true;
        PhotonNetwork.CreateRoom("tomb");
        SceneManager.LoadScene(0);
        Host.Frame();
        PhotonNetwork.LoadLevel(1);
        Host.Frame();
        Host.Frame();
    }

    static string Scene => SceneManager.active.name;

    [Fact]
    public void QuittingByThePauseMenuButtonLeavesTheRoomAndReturnsToTheMenuAfterThreeSeconds()
    {
        RoomManager rooms = RoomManager.Instance;
        PlayerManager manager = PlayerManager.LocalInstance;
        // Unity objects convert to false once destroyed, so these references later show that the
        // quit destroyed them.
        Assert.True(rooms && manager);

        pause.LoadMenu();
        Host.Frame();

        Assert.Equal("Loading_Scene", Scene);
        Assert.False(rooms);
        Assert.False(manager);
        Assert.Empty(PhotonNetwork.PlayerList);
        // Leaving the room is expected to switch offline mode off as well.
        Assert.False(PhotonNetwork.OfflineMode);
        Assert.True(Cursor.visible);
        Host.Run(2.9f);
        Assert.Equal("Loading_Scene", Scene);
        Host.Run(0.2f);
        Assert.Equal("Menu", Scene);
        NoErrors();
    }

    [Fact]
    public void TheEndScreenClearsKeysAndRunesButKeepsThePoints()
    {
        // This collects every public static int field of PlayerStats. Setting each to 2 lets
        // cleared fields read 0 while kept ones still read 2.
        var counters = typeof(PlayerStats).GetFields().Where(f => f.IsStatic && f.FieldType == typeof(int)).ToList();
        foreach (var f in counters) f.SetValue(null, 2);

        PhotonNetwork.LoadLevel("Loading_Scene");
        Host.Frame();

        // Fields whose names end in key or rune must be cleared, and every other counter must keep
        // its 2.
        foreach (var f in counters) Assert.Equal(f.Name.EndsWith("key") || f.Name.EndsWith("rune") ? 0 : 2, f.GetValue(null));
        // Exactly eighteen counters are expected to be cleared.
        Assert.Equal(18, counters.Count(f => (int)f.GetValue(null) == 0));
    }

    /// <summary>
    /// At 10.9 s with the end key the player lost. At 11.5 s the preset SCORE stays. At 12 s with
    /// the key the player got out. Without the key, even 600 s leaves SCORE.
    /// </summary>
    [Theory]
    [InlineData(10.9f, 1, "YOU LOST IN THE PYRAMID...")]
    [InlineData(11.5f, 1, "SCORE")]
    [InlineData(12f, 1, "YOU GOT OUT FROM THE PYRAMID")]
    [InlineData(600f, 0, "SCORE")]
    public void TheEndScreenSaysLostUnderElevenSecondsAndGotOutFromTwelveWithTheEndKey(float seconds, int endKey, string shown)
    {
        EndGame.secondsLeft1 = seconds;
        END_DOOR_TABLETS.end_trap_defense_key = endKey;

        PhotonNetwork.LoadLevel("Loading_Scene");
        Host.Frame();

        Assert.Equal(shown, text.text);
    }

    /// <summary>
    /// Only 12 s with the tutorial flag returns to the menu. The level flag at 11.9 s and no flag
    /// at 600 s both stay on the loading scene.
    /// </summary>
    [Theory]
    [InlineData(600f, false, false, false)]
    [InlineData(11.9f, true, false, false)]
    [InlineData(12f, false, true, true)]
    public void OnlyAQuitByAPauseMenuButtonWithTwelveSecondsLeftGoesBackToTheMenu(float seconds, bool level, bool tutorial, bool back)
    {
        EndGame.secondsLeft1 = seconds;
        PauseMenu.isQuitingFromGame_with_Button = level;
        PauseMenu_tutorial.isQuitingFromGame_with_Button_TUT = tutorial;

        PhotonNetwork.LoadLevel("Loading_Scene");
        // 3.1 s is just past the three-second wait before any return to the menu.
        Host.Run(3.1f);

        Assert.Equal(back ? "Menu" : "Loading_Scene", Scene);
    }
}
