/*
 * Tests the zone trigger scripts. ZoneWorld.Place builds a script on an object carrying the box
 * and mesh colliders, renderer and audio source the zone classes fetch from their own object, then
 * adds the local player and starts it in offline mode. The test classes fire entries and check
 * animator booleans, audio plays, collider states, PlayerStats counters and timings. The tests are
 * grouped by behaviour: networked walls, single-RPC walls, walls gated by a rune or key, timed
 * sequences, local triggers, tutorial pieces and door pickups. AssertOpened defines what an opened
 * trigger looks like, and most groups end with it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Photon.Pun;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// A zone trigger as a scene holds it: on an object with the colliders, renderer and audio source
/// that the zone classes fetch from their own object, its fields wired, started, and a player.
/// </summary>
public abstract class ZoneWorld : World
{
    /// <summary>
    /// This is the player made by the most recent Place call, so a test that places two scripts
    /// enters both with the second one's player.
    /// </summary>
    protected Collider player;

    /// <summary>
    /// The script goes on an object that already holds a box collider, a mesh collider, a mesh
    /// renderer and an audio source. Entries go through that box collider and Shut reads both
    /// colliders.
    /// </summary>
    protected MonoBehaviour Place(Type type)
    {
        MonoBehaviour script = null;
        Host.Build(() =>
        {
            GameObject go = Obj(type.Name);
            Add<BoxCollider>(go);
            Add<MeshCollider>(go);
            Add<MeshRenderer>(go);
            Add<AudioSource>(go);
            script = (MonoBehaviour)go.AddComponent(type);
            // Collider is abstract, so Wire would leave Collider fields empty. Each one gets a
            // BoxCollider on its own object first.
            foreach (FieldInfo f in Fields<Collider>(script)) f.SetValue(script, Add<BoxCollider>(Obj(f.Name)));
            Wire(script);
            player = PlayerCollider();
        });
        // Offline mode is on before the first frame, so RPCs sent on entry run on this client and
        // their effects can be asserted at once.
        PhotonNetwork.OfflineMode = true;
        Host.Frame();
        return script;
    }

    /// <summary>
    /// The entry goes through the box collider; pickups read through their mesh collider are
    /// entered directly by the tests.
    /// </summary>
    protected void Enter(MonoBehaviour trigger) => Host.Enter(trigger.GetComponent<BoxCollider>(), player);

    /// <summary>
    /// An animator counts as moved once any of its bools is true; one with no bools set has not
    /// moved.
    /// </summary>
    protected static bool Moved(Animator animator) => animator.bools.ContainsValue(true);

    /// <summary>
    /// A trigger counts as shut when either of its own colliders is off.
    /// </summary>
    protected static bool Shut(MonoBehaviour trigger) => !trigger.GetComponent<BoxCollider>().enabled || !trigger.GetComponent<MeshCollider>().enabled;


    protected static void AssertOpened(MonoBehaviour trigger)
    {
        // An empty key would come from a SetBool with an empty name, so every animator must have
        // moved under a named parameter.
        Assert.All(All<Animator>(trigger), a => Assert.True(Moved(a) && !a.bools.ContainsKey("")));
        Assert.True(Shut(trigger));
        NoErrors();
    }
}

public class NetworkedWallTests : ZoneWorld
{
    [Fact]
    public void AnEntrySetsBothWallsOnTheRpcAndDisablesTheTrigger()
    {
        // This trigger is built by hand rather than with Place. Its two animators are private and
        // are set by name.
        Zone1_Trigger10_G trigger = null;
        Collider player = null;
        Host.Build(() =>
        {
            trigger = New<Zone1_Trigger10_G>();
            Add<BoxCollider>(trigger.gameObject);
            trigger.PV = Add<PhotonView>(trigger.gameObject);
            trigger.audiosource = Add<AudioSource>(trigger.gameObject);
            Set(trigger, "animator1", New<Animator>("wall1"));
            Set(trigger, "animator2", New<Animator>("wall2"));
            player = PlayerCollider();
        });
        PhotonNetwork.OfflineMode = true;
        Host.Frame();

        Host.Enter(trigger.GetComponent<BoxCollider>(), player);

        foreach (string wall in new[] { "animator1", "animator2" })
        {
            Animator animator = Get<Animator>(trigger, wall);
            // One entry must leave each wall with both its up and down bools set.
            Assert.True(animator.GetBool("A_Wall_Up") && animator.GetBool("A_Wall_Down"));
        }
        Assert.False(trigger.GetComponent<BoxCollider>().enabled);
        Assert.True(trigger.audiosource.isPlaying);
    }

    /// <summary>
    /// The second column says whether the trigger's object is expected to be destroyed within 10.1
    /// seconds of the entry.
    /// </summary>
    [Theory]
    [InlineData(typeof(Zone1_Trigger1_G), false)]
    [InlineData(typeof(Zone1_Trigger2_G), false)]
    [InlineData(typeof(Zone1_Trigger3_G), false)]
    [InlineData(typeof(Zone1_Trigger8_G), true)]
    [InlineData(typeof(Zone1_Trigger9_G), true)]
    [InlineData(typeof(Zone1_Trigger12_G), true)]
    [InlineData(typeof(Zone1_Trigger18_G), false)]
    [InlineData(typeof(Zone1_Trigger19_G), false)]
    [InlineData(typeof(Zone1_Trigger21_G), false)]
    [InlineData(typeof(Zone1_Trigger23_G), false)]
    [InlineData(typeof(Zone1_Trigger26_G), false)]
    [InlineData(typeof(Zone1_Trigger33_G), false)]
    [InlineData(typeof(Zone1_Trigger1_Upfloor), true)]
    [InlineData(typeof(Zone1_Trigger2_Upfloor), false)]
    [InlineData(typeof(Zone1_Trigger4_Upfloor), false)]
    [InlineData(typeof(Zone1_Trigger5_Upfloor), false)]
    [InlineData(typeof(Zone1_Trigger6_Upfloor), false)]
    [InlineData(typeof(Zone1_Trigger7_Under), false)]
    [InlineData(typeof(Zone1_Trigger_Under_1), false)]
    [InlineData(typeof(Zone1_Trigger_Under_3), true)]
    [InlineData(typeof(Zone1_Trigger_Under_4), false)]
    [InlineData(typeof(Zone2_Trigger1_G), false)]
    [InlineData(typeof(Zone2_Trigger1_U), false)]
    [InlineData(typeof(Zone2_Trigger2_G), false)]
    [InlineData(typeof(Zone2_Trigger3_G), false)]
    [InlineData(typeof(Zone2_Trigger3_U), false)]
    [InlineData(typeof(Zone2_Trigger4_G), false)]
    [InlineData(typeof(Zone2_Trigger5_G), false)]
    [InlineData(typeof(Zone2_Trigger7_G), false)]
    [InlineData(typeof(Zone2_Trigger8_G), false)]
    [InlineData(typeof(Zone2_Trigger9_G), false)]
    [InlineData(typeof(Zone2_Trigger12_G), false)]
    [InlineData(typeof(Zone2_Trigger14_G), false)]
    [InlineData(typeof(Zone2_Trigger15_G), false)]
    [InlineData(typeof(Zone2_Trigger17_G), false)]
    [InlineData(typeof(Zone3_Trigger2_G), false)]
    [InlineData(typeof(Zone3_Trigger5_U), false)]
    [InlineData(typeof(Zone3_Trigger9_G), false)]
    [InlineData(typeof(Zone4_Trigger1_G), true)]
    [InlineData(typeof(Zone4_Trigger2_U), true)]
    [InlineData(typeof(Zone6_Trigger1_G), true)]
    [InlineData(typeof(Stone_Falling), false)]
    public void AnEntryMovesTheWallsOnTheRpcShutsTheTriggerAndPlaysTheSound(Type type, bool destroys)
    {
        MonoBehaviour trigger = Place(type);

        Enter(trigger);

        AssertOpened(trigger);
        // Each audio source the script holds must have played exactly once.
        Assert.All(All<AudioSource>(trigger), s => Assert.Equal(1, s.plays));
        Host.Run(10.1f);
        // A destroyed Unity object compares equal to null, so this detects the destruction.
        Assert.Equal(destroys, trigger == null);
    }

    [Fact]
    public void TheCeilingRisesOnlyWhenItsRollInStartCameOutOne()
    {
        MonoBehaviour trigger = Place(typeof(Zone1_Trigger24_G));
        // RanNum is set after Start, so it replaces the roll. With 2 the entry does nothing; with
        // 1 the ceiling rises.
        Set(trigger, "RanNum", 2);
        Enter(trigger);
        Assert.False(Moved(Get<Animator>(trigger, "animator1")) || Shut(trigger));

        Set(trigger, "RanNum", 1);
        Enter(trigger);
        Assert.True(Get<Animator>(trigger, "animator1").GetBool("Ceiling_Up"));
        AssertOpened(trigger);
    }

    [Fact]
    public void TheUpperFloorWallWaitsForTheRubinCatOnItsPodiumThenRisesAndSpendsTheZone()
    {
        MonoBehaviour trigger = Place(typeof(Zone1_Trigger3_Upfloor));

        Enter(trigger);
        // Without the cat on its podium, the entry moves nothing, shuts nothing and plays nothing.
        Assert.False(Moved(Get<Animator>(trigger, "animator1")) || Shut(trigger));
        Assert.DoesNotContain(All<AudioSource>(trigger), s => s.isPlaying);

        // The podium's static flag is set directly, just as the podium script would set it.
        Rubin_Cat_Podium.rubin_cat_podium_collided = true;
        Enter(trigger);
        Assert.True(Get<Animator>(trigger, "animator1").GetBool("A_Wall_Up"));
        Assert.All(All<AudioSource>(trigger), s => Assert.True(s.isPlaying));
        Assert.True(Shut(trigger));
    }
}

public class TwinFlagTests : ZoneWorld
{
    [Theory]
    [InlineData(typeof(Zone1_Trigger7_G))]
    [InlineData(typeof(Zone1_Trigger7_G1))]
    [InlineData(typeof(Zone1_Trigger7_G2))]
    [InlineData(typeof(Zone1_Trigger15_G))]
    [InlineData(typeof(Zone1_Trigger31_G))]
    [InlineData(typeof(Zone1_Trigger32_G))]
    [InlineData(typeof(Zone3_Trigger1_G))]
    [InlineData(typeof(Zone3_Trigger4_G))]
    [InlineData(typeof(Zone3_Trigger4_G1))]
    [InlineData(typeof(Zone3_Trigger4_U))]
    public void AnEntrySendsOneRpcThatMovesTheWallsAndShutsTheTrigger(Type type)
    {
        MonoBehaviour trigger = Place(type);

        Enter(trigger);

        AssertOpened(trigger);
        // One play of the audiosource field shows the entry sent a single RPC.
        Assert.Equal(1, Get<AudioSource>(trigger, "audiosource").plays);
    }
}

public class GatedWallTests : ZoneWorld
{
    /// <summary>
    /// First, with a count of zero, the entry must move, play and shut nothing. Then, with a count
    /// of 1, it must open. Afterwards the count is 0 where the class spends it and stays 1 where it
    /// does not, and every other counter must be unchanged.
    /// </summary>
    void RefusesThenOpensAndSpends(Type type, string count, bool spends)
    {
        FieldInfo held = typeof(PlayerStats).GetField(count);
        MonoBehaviour trigger = Place(type);

        Enter(trigger);
        Assert.DoesNotContain(All<Animator>(trigger), Moved);
        Assert.DoesNotContain(All<AudioSource>(trigger), s => s.isPlaying);
        Assert.False(Shut(trigger));

        held.SetValue(null, 1);
        // The snapshot is taken after the count is set, so the comparison sees only what the entry
        // changes.
        var others = Counts().Where(f => f.Key != count).ToList();
        Enter(trigger);
        AssertOpened(trigger);
        Assert.Contains(All<AudioSource>(trigger), s => s.isPlaying);
        Assert.Equal(spends ? 0 : 1, held.GetValue(null));
        Assert.Equal(others, Counts().Where(f => f.Key != count));
    }

    /// <summary>
    /// Maps each public static int of PlayerStats to its current value; the dictionaries are
    /// compared entry by entry.
    /// </summary>
    static Dictionary<string, object> Counts() =>
        typeof(PlayerStats).GetFields(BindingFlags.Static | BindingFlags.Public).Where(f => f.FieldType == typeof(int)).ToDictionary(f => f.Name, f => f.GetValue(null));

    [Theory]
    [InlineData(typeof(Zone1_Trigger11_G), "brownrune", false)]
    [InlineData(typeof(Zone1_Trigger13_G), "yellowrune", true)]
    [InlineData(typeof(Zone1_Trigger16_G), "brownrune", false)]
    [InlineData(typeof(Zone1_Trigger17_G), "yellowrune", false)]
    [InlineData(typeof(Zone3_Trigger3_G), "yellowrune", false)]
    [InlineData(typeof(Zone3_Trigger8_G), "yellowrune", false)]
    public void ARuneWallRefusesWithoutTheRuneThenOpensAndSpendsItWhereTheClassDoes(Type type, string rune, bool spends) =>
        RefusesThenOpensAndSpends(type, rune, spends);

    /// <summary>
    /// Zone2_Trigger19_G is the only key wall in this list that opens without spending its key.
    /// </summary>
    [Theory]
    [InlineData(typeof(Zone1_Trigger22_G), "RUBIN_Pre_opener_key", true)]
    [InlineData(typeof(Zone1_Trigger25_G), "TOPAZ_Pre_opener_key", true)]
    [InlineData(typeof(Zone1_Trigger28_G), "RUBIN_Pre_opener_key", true)]
    [InlineData(typeof(Zone1_Trigger30_G), "TOPAZ_Pre_opener_key", true)]
    [InlineData(typeof(Zone1_Trigger5_Under_red_preOpener), "RUBIN_Pre_opener_key", true)]
    [InlineData(typeof(Zone1_Trigger6_Under_red_preOpener), "RUBIN_Pre_opener_key", true)]
    [InlineData(typeof(Zone2_Trigger11_G), "TOPAZ_Pre_opener_key", true)]
    [InlineData(typeof(Zone2_Trigger16_G), "EMERALD_Pre_opener_key", true)]
    [InlineData(typeof(Zone2_Trigger18_G), "EMERALD_Pre_opener_key", true)]
    [InlineData(typeof(Zone2_Trigger19_G), "EMERALD_Pre_opener_key", false)]
    [InlineData(typeof(Zone2_Trigger2_U), "EMERALD_Pre_opener_key", true)]
    [InlineData(typeof(Zone2_Trigger4_U), "EMERALD_Pre_opener_key", true)]
    [InlineData(typeof(Zone3_Trigger1_U), "TOPAZ_Pre_opener_key", true)]
    [InlineData(typeof(Zone3_Trigger2_U), "EMERALD_Pre_opener_key", true)]
    [InlineData(typeof(Zone3_Trigger3_U), "RUBIN_Pre_opener_key", true)]
    [InlineData(typeof(Zone3_Trigger5_G), "EMERALD_Pre_opener_key", true)]
    [InlineData(typeof(Zone3_Trigger6_G), "RUBIN_Pre_opener_key", true)]
    [InlineData(typeof(Zone3_Trigger7_G), "RUBIN_Pre_opener_key", true)]
    public void AKeyWallRefusesWithoutThePreOpenerKeyThenOpensAndSpendsItWhereTheClassDoes(Type type, string key, bool spends) =>
        RefusesThenOpensAndSpends(type, key, spends);

    [Theory]
    [InlineData(typeof(Zone1_Trigger25_G), "TOPAZ_Pre_opener_key")]
    [InlineData(typeof(Zone1_Trigger5_Under_red_preOpener), "RUBIN_Pre_opener_key")]
    [InlineData(typeof(Zone1_Trigger6_Under_red_preOpener), "RUBIN_Pre_opener_key")]
    public void AnExactlyOneKeyWallRefusesTwoKeys(Type type, string key)
    {
        // With two keys instead of one, the wall must stay open to entry and both keys must
        // remain.
        typeof(PlayerStats).GetField(key).SetValue(null, 2);
        MonoBehaviour trigger = Place(type);

        Enter(trigger);

        Assert.False(Shut(trigger));
        Assert.Equal(2, typeof(PlayerStats).GetField(key).GetValue(null));
    }

    [Theory]
    [InlineData(typeof(Zone1_Trigger13_G), "yellowrune")]
    [InlineData(typeof(Zone1_Trigger22_G), "RUBIN_Pre_opener_key")]
    [InlineData(typeof(Zone1_Trigger25_G), "TOPAZ_Pre_opener_key")]
    [InlineData(typeof(Zone1_Trigger28_G), "RUBIN_Pre_opener_key")]
    [InlineData(typeof(Zone1_Trigger30_G), "TOPAZ_Pre_opener_key")]
    [InlineData(typeof(Zone1_Trigger5_Under_red_preOpener), "RUBIN_Pre_opener_key")]
    [InlineData(typeof(Zone1_Trigger6_Under_red_preOpener), "RUBIN_Pre_opener_key")]
    [InlineData(typeof(Zone2_Trigger11_G), "TOPAZ_Pre_opener_key")]
    [InlineData(typeof(Zone2_Trigger16_G), "EMERALD_Pre_opener_key")]
    [InlineData(typeof(Zone2_Trigger18_G), "EMERALD_Pre_opener_key")]
    [InlineData(typeof(Zone2_Trigger2_U), "EMERALD_Pre_opener_key")]
    [InlineData(typeof(Zone2_Trigger4_U), "EMERALD_Pre_opener_key")]
    [InlineData(typeof(Zone3_Trigger1_U), "TOPAZ_Pre_opener_key")]
    [InlineData(typeof(Zone3_Trigger2_U), "EMERALD_Pre_opener_key")]
    [InlineData(typeof(Zone3_Trigger3_U), "RUBIN_Pre_opener_key")]
    [InlineData(typeof(Zone3_Trigger5_G), "EMERALD_Pre_opener_key")]
    [InlineData(typeof(Zone3_Trigger6_G), "RUBIN_Pre_opener_key")]
    [InlineData(typeof(Zone3_Trigger7_G), "RUBIN_Pre_opener_key")]
    public void AnotherClientsPlayerEnteringASpendingWallSendsNothingFromThisClient(Type type, string count)
    {
        // The count is 1, so a local player's entry would open the wall.
        FieldInfo held = typeof(PlayerStats).GetField(count);
        held.SetValue(null, 1);
        MonoBehaviour trigger = Place(type);

        // This player's view belongs to a joined player, so it stands for another client's player
        // seen by this one.
        Host.Enter(trigger.GetComponent<BoxCollider>(), RemotePlayerCollider());

        Assert.DoesNotContain(All<Animator>(trigger), Moved);
        Assert.DoesNotContain(All<AudioSource>(trigger), s => s.isPlaying);
        Assert.False(Shut(trigger));
        // Nothing moved, played or shut, and the count is untouched, so this client acted on none
        // of it.
        Assert.Equal(1, held.GetValue(null));
    }

    [Fact]
    public void WithoutABrownRuneTheWallSaysSoForThreeAndAHalfSeconds()
    {
        MonoBehaviour trigger = Place(typeof(Zone1_Trigger16_G));
        TextMeshProUGUI text = Get<TextMeshProUGUI>(trigger, "text");
        // The text is turned off first so that its being turned on by the refusal can be seen.
        text.enabled = false;

        Enter(trigger);
        Assert.True(text.enabled);
        Assert.Equal("YOU DON'T HAVE A BROWN RUNE", text.text);
        // 3.4 s keeps the text on and 3.6 s turns it off, which brackets three and a half seconds.
        Host.Run(3.4f);
        Assert.True(text.enabled);
        Host.Run(0.2f);
        Assert.False(text.enabled);
    }
}

public class TimedSequenceTests : ZoneWorld
{
    [Theory]
    [InlineData(typeof(Zone1_Trigger14_G))]
    [InlineData(typeof(Zone1_Trigger_Under_2))]
    [InlineData(typeof(Zone2_Trigger6_G))]
    [InlineData(typeof(Zone1_Trigger20_G))]
    [InlineData(typeof(Zone1_Trigger27_G))]
    [InlineData(typeof(Zone2_Trigger13_G))]
    public void AnEntryRunsTheSequenceToItsEnd(Type type)
    {
        MonoBehaviour trigger = Place(type);
        // Waiting 5.1 s before the entry gets past any arming delay, such as the double wall's
        // five seconds.
        Host.Run(5.1f);

        Enter(trigger);
        // 4.5 s is enough for every sequence in this list to finish.
        Host.Run(4.5f);

        AssertOpened(trigger);
        Assert.Contains(All<AudioSource>(trigger), s => s.isPlaying);
    }

    [Theory]
    [InlineData(typeof(Zone1_Trigger14_G), "animator2", "6_1_Moving_Wall")]
    [InlineData(typeof(Zone1_Trigger_Under_2), "animator3", "A_Wall_Down_10y")]
    [InlineData(typeof(Zone2_Trigger6_G), "animator2", "A_Wall_Up")]
    public void TheLastWallMovesOneAndAHalfSecondsLater(Type type, string wall, string parameter)
    {
        MonoBehaviour trigger = Place(type);
        Animator late = Get<Animator>(trigger, wall);

        Enter(trigger);
        // 1.4 s leaves the last wall still and 1.6 s has it moved, which brackets a
        // one-and-a-half-second delay.
        Host.Run(1.4f);
        Assert.False(late.GetBool(parameter));
        Host.Run(0.2f);
        Assert.True(late.GetBool(parameter));
    }

    [Fact]
    public void TheDoubleWallIgnoresEntriesUntilItArmsFiveSecondsAfterLoad()
    {
        MonoBehaviour trigger = Place(typeof(Zone2_Trigger13_G));

        // An entry at 4.9 s after load is ignored; by 5.1 s the same entry opens the wall.
        Host.Run(4.9f);
        Enter(trigger);
        Assert.False(Shut(trigger));
        Host.Run(0.2f);
        Enter(trigger);
        AssertOpened(trigger);
    }

    [Fact]
    public void TheSpiderRoomDimsItsLightAndRestoresItAfterFourSeconds()
    {
        MonoBehaviour trigger = Place(typeof(Zone1_Trigger20_G));
        Light light = Get<Light>(trigger, "_light");

        Enter(trigger);
        Host.Run(1f);
        // After one second the light is near zero (within 0.05), and the web has not moved yet.
        Assert.Equal(0f, light.intensity, 0.05f);
        Assert.False(Get<Animator>(trigger, "animator3").GetBool("Spider_web_movement"));
        // By 2.1 s the web is moving, and by 4.1 s the light is back at 0.9.
        Host.Run(1.1f);
        Assert.True(Get<Animator>(trigger, "animator3").GetBool("Spider_web_movement"));
        Host.Run(2f);
        Assert.Equal(0.9f, light.intensity);
    }

    [Fact]
    public void TheFallingBlockHasGravityForFourSecondsAndSoundsAfterOne()
    {
        MonoBehaviour trigger = Place(typeof(Zone1_Trigger27_G));
        Rigidbody body = Get<Rigidbody>(trigger, "RB");
        AudioSource sound = Get<AudioSource>(trigger, "audiosource");
        Assert.False(body.useGravity);

        Enter(trigger);
        Assert.True(body.useGravity);
        Assert.False(sound.isPlaying);
        // Gravity turns on with the entry, and the sound starts somewhere in the first 1.1 s.
        // Gravity is off again by 4.1 s.
        Host.Run(1.1f);
        Assert.True(sound.isPlaying);
        Host.Run(3f);
        Assert.False(body.useGravity);
    }
}

public class LocalTriggerTests : ZoneWorld
{
    /// <summary>
    /// Each row gives the number of walls that should move, and whether the trigger reacts to every
    /// entry instead of shutting after the first.
    /// </summary>
    [Theory]
    [InlineData(typeof(Zone0_Trigger1_G), 1, false)]
    [InlineData(typeof(stone_door), 1, false)]
    [InlineData(typeof(Ceiling_up), 2, false)]
    [InlineData(typeof(Zone1_Trigger4_G), 1, true)]
    [InlineData(typeof(Zone1_Trigger5_G_KEY), 4, true)]
    [InlineData(typeof(Zone1_Trigger29_G), 1, true)]
    [InlineData(typeof(Red_cat_Trigger), 1, true)]
    public void AnEntryMovesTheWallsHereOnceOrOnEveryEntry(Type type, int walls, bool repeats)
    {
        MonoBehaviour trigger = Place(type);

        Enter(trigger);
        Enter(trigger);

        // After two entries, exactly the stated number of animators has moved. Repeating triggers
        // stay open and play twice; the others are shut and played once.
        Assert.Equal(walls, All<Animator>(trigger).Count(Moved));
        Assert.Equal(!repeats, Shut(trigger));
        Assert.All(All<AudioSource>(trigger), s => Assert.Equal(repeats ? 2 : 1, s.plays));
        NoErrors();
    }

    [Fact]
    public void TheCeilingIgnoresAnythingButAPlayer()
    {
        MonoBehaviour trigger = Place(typeof(Ceiling_up));

        // An untagged object with no view must neither move the ceiling nor shut it.
        Host.Enter(trigger.GetComponent<BoxCollider>(), Add<BoxCollider>(Obj("stone")));

        Assert.DoesNotContain(All<Animator>(trigger), Moved);
        Assert.False(Shut(trigger));
    }

    [Theory]
    [InlineData("Player", true)]
    [InlineData("Untagged", false)]
    public void APlayerEntryTurnsTheWallColliderOnTwoSecondsLater(string tag, bool turnsOn)
    {
        MonoBehaviour trigger = Place(typeof(Zone1_Wall_Collider_Off));
        Collider wall = Get<Collider>(trigger, "C_ollider");
        // The wall collider starts off and only a Player-tagged entry turns it on.
        Assert.False(wall.enabled);

        // Only the tag changes between rows. The untagged visitor must leave the wall collider off
        // even after 2.1 s.
        Host.Enter(trigger.GetComponent<BoxCollider>(), Add<BoxCollider>(Obj("visitor", tag: tag)));
        Host.Run(1.9f);
        Assert.False(wall.enabled);
        Host.Run(0.2f);
        Assert.Equal(turnsOn, wall.enabled);
    }
}

public class TutorialTests : ZoneWorld
{
    [Fact]
    public void TheTutorialGateOpensOnlyAfterTheTutorialKeyIsPickedUp()
    {
        MonoBehaviour gate = Place(typeof(Zone0_Trigger2_G));
        // The gate's entries below use the player made by this second Place call.
        MonoBehaviour key = Place(typeof(Zone0_Trigger3_G));

        Enter(gate);
        Assert.False(Shut(gate));

        // The tutorial key is taken through its mesh collider. Taking it hides its renderer, turns
        // the collider off and plays its sound.
        Host.Enter(key.GetComponent<MeshCollider>(), player);
        Assert.False(key.GetComponent<MeshRenderer>().enabled || key.GetComponent<MeshCollider>().enabled);
        Assert.True(Get<AudioSource>(key, "audiosource").isPlaying);

        Enter(gate);
        Assert.True(Get<Animator>(gate, "animator1").GetBool("A_Wall_Up"));
        Assert.True(Get<AudioSource>(gate, "audiosource").isPlaying);
        AssertOpened(gate);
    }

    [Fact]
    public void TheTopazKeyOpensTheKeyDoorInItsTimedSequence()
    {
        MonoBehaviour door = Place(typeof(Zone0_Trigger5_G));
        MonoBehaviour key = Place(typeof(Zone0_Trigger4_G));
        GameObject doorKey = Get<GameObject>(door, "topaz_key");
        TextMeshProUGUI text = Get<TextMeshProUGUI>(key, "textmeshPro");

        Enter(door);
        Host.Run(12.1f);
        // Without the key, entering the door moves nothing, even after 12.1 s.
        Assert.DoesNotContain(All<Animator>(door), Moved);

        // The topaz key is entered through its box collider. It shows its text, hides itself, and
        // clears the text within 3.1 s.
        Enter(key);
        Assert.Equal("TOPAZ KEY FOUND!", text.text);
        Assert.False(key.GetComponent<MeshRenderer>().enabled || key.GetComponent<BoxCollider>().enabled);
        Host.Run(3.1f);
        Assert.False(text.enabled);

        // With the key taken, the door shows its key and moves it forward. By 2.6 s the particles
        // and cogwheel sound are running but the door has not risen.
        Enter(door);
        Assert.True(doorKey.activeSelf);
        Assert.True(Get<Animator>(door, "key_forward").GetBool("key_moving_forward"));
        Host.Run(2.6f);
        Assert.True(Get<ParticleSystem>(door, "_particlesys").isPlaying);
        Assert.True(Get<AudioSource>(door, "cogwheel_rotation_audio").isPlaying);
        Assert.False(Get<Animator>(door, "door_opening_up_or_down").GetBool("A_Wall_Up"));
        // By 9.1 s after the entry every animator has moved and the door sound plays. By 12.1 s
        // the key object is hidden again.
        Host.Run(6.5f);
        Assert.All(All<Animator>(door), a => Assert.True(Moved(a)));
        Assert.True(Get<AudioSource>(door, "door_opening_audio").isPlaying);
        Host.Run(3f);
        Assert.False(doorKey.activeSelf);
        NoErrors();
    }

    [Fact]
    public void FinishingTheTutorialShowsTheMessageThenLoadsTheLoadingScene()
    {
        // The loading scene is registered so the finish can load it; it holds only an empty
        // object.
        Host.AddScene("Loading_Scene", () => Obj("loading"));
        MonoBehaviour finish = Place(typeof(tutorial_finished));
        TextMeshProUGUI text = Get<TextMeshProUGUI>(finish, "text");

        // An untagged visitor must not finish the tutorial.
        Host.Enter(finish.GetComponent<BoxCollider>(), Add<BoxCollider>(Obj("visitor")));
        Assert.NotEqual("YOU FINISHED TUTORIAL", text.text);

        // The tutorial's player as that scene holds it: tagged "Player", no view, no room.
        Host.Enter(finish.GetComponent<BoxCollider>(), Add<BoxCollider>(Obj("tutorial player", tag: "Player")));
        Assert.Equal("YOU FINISHED TUTORIAL", text.text);
        // The same flag lets the end screen return to the menu at twelve seconds or more left.
        Assert.True(PauseMenu_tutorial.isQuitingFromGame_with_Button_TUT);
        // 1.9 s keeps the current scene and 2.1 s has the loading scene, which brackets a
        // two-second delay.
        Host.Run(1.9f);
        Assert.NotEqual("Loading_Scene", SceneManager.active.name);
        Host.Run(0.2f);
        Assert.Equal("Loading_Scene", SceneManager.active.name);
    }
}

public class DoorBannerTests : ZoneWorld
{
    [Theory]
    [InlineData(typeof(Zone1_Trigger6_G))]
    [InlineData(typeof(Zone5_Trigger1_G))]
    [InlineData(typeof(Zone5_Trigger2_RedKey_G))]
    [InlineData(typeof(Zone1_Trigger27_G_KEY))]
    [InlineData(typeof(Zone1_Diamond_key_1))]
    public void TakingThePickupMovesItsWallsPlaysTheCollectSoundAndTurnsItsColliderOff(Type type)
    {
        MonoBehaviour pickup = Place(type);

        // Pickups are taken through their mesh collider rather than the box collider used by
        // Enter.
        Host.Enter(pickup.GetComponent<MeshCollider>(), player);

        AssertOpened(pickup);
        // The collect clip must be the only one-shot on the pickup's own audio source.
        Assert.Equal(new[] { Get<AudioClip>(pickup, "collectedSound") }, pickup.GetComponent<AudioSource>().oneShots);
    }

    [Theory]
    [InlineData(typeof(Zone1_Trigger6_G), 10f)]
    [InlineData(typeof(Zone5_Trigger1_G), 3f)]
    public void TheRedDoorBannerShowsUntilThePickupGoes(Type type, float seconds)
    {
        MonoBehaviour pickup = Place(type);
        GameObject banner = Get<GameObject>(pickup, "gameobject");
        // The banner is turned off first so that the pickup turning it on can be seen.
        banner.SetActive(false);

        Host.Enter(pickup.GetComponent<MeshCollider>(), player);
        Assert.True(banner.activeSelf);
        Assert.Equal("RED DOOR OPENED!", Get<TextMeshProUGUI>(pickup, "textmeshPro").text);
        Assert.False(Get<MeshRenderer>(pickup, "meshrenderer").enabled);
        // Both the banner and the pickup object stay until just before the stated time, and both
        // are gone 0.1 s after it.
        Host.Run(seconds - 0.1f);
        Assert.True(banner.activeSelf && pickup != null);
        Host.Run(0.2f);
        Assert.False(banner.activeSelf);
        Assert.True(pickup == null);
    }
}
