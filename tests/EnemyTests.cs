/*
 * Exercises patrol, trap and spider scripts by building small scenes inside Host.Build, stepping
 * frames or simulated seconds with Host.Frame and Host.Run, and asserting on component state and
 * static counters. PatrolTests and SpiderChaseTests build their own objects. The Deaths base
 * spawns the local player and builds each trap on an object with its own box collider. Each death
 * test then enters that collider with the player's body and checks lives, points, ammo, movement
 * blockers and death-screen objects at chosen times. Expected values such as five lives before a
 * death and four after assume every test starts from the same static counters.
 */
using System.Linq;
using Photon.Pun;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PatrolTests : World
{
    [Fact]
    public void EnemyNavMeshVisitsItsPointsInOrderAndWraps()
    {
        EnemyNavMesh enemy = null;
        Transform[] points = new Transform[3];
        Host.Build(() =>
        {
            enemy = New<EnemyNavMesh>();
            Add<UnityEngine.AI.NavMeshAgent>(enemy.gameObject);
            for (int i = 0; i < 3; i++)
            {
                points[i] = Obj("point" + i).transform;
                // The three points sit on the x axis at i * 2 + 2, so i = 0, 1, 2 gives x = 2, 4,
                // 6; only destination.x is then needed to tell which point the agent is heading
                // for.
                points[i].position = new Vector3(i * 2 + 2, 0, 0);
            }
            enemy.points = points;
        });
        var agent = enemy.GetComponent<UnityEngine.AI.NavMeshAgent>();

        // Records a destination only when it differs from the last one recorded, so repeated
        // frames toward the same point count once. The loop stops at four distinct entries or
        // after 600 frames, so an agent that never moves on fails the assertion instead of looping
        // forever.
        var visited = new System.Collections.Generic.List<float>();
        for (int frame = 0; frame < 600 && visited.Count < 4; frame++)
        {
            Host.Frame();
            float x = agent.destination.x;
            if (visited.Count == 0 || visited[visited.Count - 1] != x) visited.Add(x);
        }

        // 2, 4 and 6 in array order, then 2 again: after the last point the patrol wraps to the
        // first rather than stopping or reversing.
        Assert.Equal(new[] { 2f, 4f, 6f, 2f }, visited);
    }

    [Fact]
    public void EnemyNavMeshWithoutPointsStaysWhereItIs()
    {
        EnemyNavMesh enemy = null;
        Host.Build(() =>
        {
            enemy = New<EnemyNavMesh>();
            Add<UnityEngine.AI.NavMeshAgent>(enemy.gameObject);
            // With no points assigned, both the destination and the position must still read the
            // starting x = 3 after one simulated second.
            enemy.transform.position = new Vector3(3, 0, 0);
        });

        Host.Run(1);

        Assert.Equal(3f, enemy.GetComponent<UnityEngine.AI.NavMeshAgent>().destination.x);
        Assert.Equal(3f, enemy.transform.position.x);
        NoErrors();
    }
}

/// <summary>A local player spawned as the level does, and traps wired as a scene would.</summary>
public abstract class Deaths : World
{
    /// <summary>
    /// The death-screen text every trap is expected to show once its timer reaches that point.
    /// </summary>
    protected const string Died = "YOU DIED IN THE PYRAMID...";

    /// <summary>
    /// Resolves through PlayerManager.LocalInstance on each access, so Controller and Body can only
    /// be used after Spawn has created the local player.
    /// </summary>
    protected static PlayerController Controller => PlayerManager.LocalInstance.controller.GetComponent<PlayerController>();
    protected static Collider Body => Controller.GetComponent<BoxCollider>();
    /// <summary>
    /// A static count, so it reads the same value whichever trap or test changed it.
    /// </summary>
    protected static float Lives => PlayerController.PlayerLifeCount;

    /// <summary>The script on an object with its own trigger collider, its death screen hidden.</summary>
    protected static T Trap<T>(string enter = null) where T : MonoBehaviour
    {
        // Builds the trap script, adds a BoxCollider to the trap's own object, and stores that
        // collider in trigger_Collider or boxCollider for whichever of those public fields the
        // type declares. GetField returns null when a field is missing, so only the declared
        // fields are set.
        T trap = null;
        Host.Build(() =>
        {
            trap = New<T>();
            var own = Add<BoxCollider>(trap.gameObject);
            foreach (string f in new[] { "trigger_Collider", "boxCollider" })
            {
                if (typeof(T).GetField(f) != null) Set(trap, f, own);
            }
            // Only spike traps read an entry name; a null argument leaves their own value in
            // place.
            if (enter != null) Set(trap, "onTriggerEnterParameterName", enter);
            Wire(trap);
        });
        // Every public field holding a GameObject, or an Image whose object is used, is
        // deactivated after wiring. The death screens therefore start hidden, and tests can assert
        // that a trap turned them on.
        foreach (object value in typeof(T).GetFields().Select(f => f.GetValue(trap)))
        {
            (value as GameObject ?? (value as Image)?.gameObject)?.SetActive(false);
        }
        return trap;
    }

    /// <summary>
    /// Returns the first BoxCollider on the trap, which is the one Trap added and wired as the
    /// trap's trigger.
    /// </summary>
    protected static Collider Own(Component trap) => trap.GetComponent<BoxCollider>();
}

public class SpiderTests : Deaths
{
    /// <summary>
    /// Builds a spider at (0, 2, 6) scaled (2, 4, 2) with its own collider and lets one frame pass
    /// before the test acts on it.
    /// </summary>
    static SpiderHealth Spider()
    {
        SpiderHealth spider = null;
        Host.Build(() =>
        {
            spider = Wire(New<SpiderHealth>("spider"));
            spider.transform.position = new Vector3(0, 2, 6);
            spider.transform.localScale = new Vector3(2, 4, 2);
            Add<BoxCollider>(spider.gameObject);
        });
        Host.Frame();
        return spider;
    }

    [Fact]
    public void TwoPistolShotsKillTheSpiderAndShowItsRemains()
    {
        // Two rounds with the pistol enabled. After pressing "2" and waiting a second, the first
        // click leaves 25 health with the remains still hidden. Half a second later the second
        // click destroys the spider, which Assert.False checks through Unity's destroyed-object
        // bool. Its remains and particle system then become active.
        Spawn();
        SpiderHealth spider = Spider();
        PickupScript.canShootWithPistol = true;
        PlayerController.Pistol_Ammo = 2;
        Press("2");
        Host.Run(1);

        Press("mouse 0");
        Assert.Equal(25f, spider.spiderHealth);
        Assert.False(spider.gameobject1.activeSelf);

        Host.Run(0.5f);
        Press("mouse 0");
        Assert.False(spider);
        Assert.True(spider.gameobject1.activeSelf);
        Assert.True(spider.particlesystem.isPlaying);
    }

    [Fact]
    public void ASpiderOwnedByAnotherPlayerIgnoresDamageHere()
    {
        // The spider's view is handed to another player in an offline room, so a 50-point hit sent
        // here must leave its health at 50 and the object alive.
        PhotonNetwork.OfflineMode = true;
        PhotonNetwork.CreateRoom("tomb");
        SpiderHealth spider = Spider();
        spider.PV.TransferOwnership(Host.AddPlayer("Ra"));

        ((IDamageable)spider).TakeDamage(50);
        Host.Frame();

        Assert.True(spider);
        Assert.Equal(50f, spider.spiderHealth);
    }

    [Fact]
    public void ABiteKillsThePlayerAndBlocksForNineSeconds()
    {
        // The bite blocks movement and shows spiderkill_ui within one frame. By one second the
        // player has lost a life, ten points, all pistol ammo and the pistol itself. The death
        // text appears by two seconds, and at nine seconds (1 + 1 + 7) the screen is hidden and
        // the blocker back to 0.
        Spawn();
        var spider = Trap<Spider_Attack>();
        PlayerController.Pistol_Ammo = 3;
        PickupScript.canShootWithPistol = true;

        Host.Enter(Own(spider), Body);
        Host.Frame();
        Assert.Equal(1, Spider_Attack.movementBlocker);
        Assert.True(Get<GameObject>(Controller, "spiderkill_ui").activeSelf);

        Host.Run(1);
        Assert.Equal(-10, PlayerStats.Points);
        Assert.Equal(0, PlayerController.Pistol_Ammo);
        Assert.False(PickupScript.canShootWithPistol);
        Assert.Equal(4, Lives);
        Assert.True(spider.gameobject.activeSelf && spider.image.gameObject.activeSelf);

        Host.Run(1);
        Assert.Equal(Died, spider.textmeshPro.text);
        Host.Run(7);
        Assert.False(spider.gameobject.activeSelf || spider.image.gameObject.activeSelf);
        Assert.Equal(0, Spider_Attack.movementBlocker);
    }

    [Fact]
    public void TheSpiderIgnoresContactsForASecondThenBitesAgainDuringTheDeathScreen()
    {
        Spawn();
        var spider = Trap<Spider_Attack>();

        // The second contact at 0.5 s falls inside the one-second lockout and costs nothing, so
        // lives are still 4. The third contact at 1.5 s is counted: lives drop to 3 and points to
        // -20, at ten points per bite.
        Host.Enter(Own(spider), Body);
        Host.Run(0.5f);
        Host.Enter(Own(spider), Body);
        Host.Run(1);
        Assert.Equal(4, Lives);

        Host.Enter(Own(spider), Body);
        Host.Run(1);
        Assert.Equal(3, Lives);
        Assert.Equal(-20, PlayerStats.Points);
    }
}

public class SpiderChaseTests : World
{
    Spider_Patroling spider;
    GameObject player;

    /// <summary>
    /// A player tagged GameController for ChasePlayer to target, a spider carrying an AIPath, and a
    /// dust prefab with a ParticleSystem assigned as the end-of-path effect.
    /// </summary>
    public SpiderChaseTests()
    {
        Host.Build(() =>
        {
            player = Obj("player", tag: "GameController");
            spider = New<Spider_Patroling>();
            Add<Pathfinding.AIPath>(spider.gameObject);
            spider.endOfPathEffect = Host.Prefab(new GameObject("dust"));
            spider.endOfPathEffect.AddComponent<ParticleSystem>();
        });
    }

    /// <summary>
    /// Counts the ParticleSystem objects FindObjectsOfType returns in the scene; the first arrival
    /// is expected to raise this to 1.
    /// </summary>
    int Effects => Object.FindObjectsOfType<ParticleSystem>().Length;

    /// <summary>
    /// Moves the player to x, orders a chase, and gives the spider three seconds to arrive.
    /// </summary>
    void ChaseTo(float x)
    {
        player.transform.position = new Vector3(x, 0, 0);
        spider.ChasePlayer();
        Host.Run(3);
    }

    [Fact]
    public void ChasePlayerWalksTheSpiderToThePlayerAndLeavesOneEffect()
    {
        // Right after the call the AIPath destination is the player's x = 10 and the spider
        // already faces +x within 0.01. Three seconds later it stands at x = 10 and has left one
        // effect.
        player.transform.position = new Vector3(10, 0, 0);
        spider.ChasePlayer();

        Assert.Equal(10f, ((Pathfinding.AIPath)spider.GetComponent<Pathfinding.IAstarAI>()).destination.x);
        Assert.True(Vector3.Distance(spider.transform.forward, new Vector3(1, 0, 0)) < 0.01f);
        Host.Run(3);
        Assert.Equal(10f, spider.transform.position.x);
        Assert.Equal(1, Effects);
    }

    [Fact]
    public void AnArrivalWithinOneUnitOfTheLastEffectLeavesNone()
    {
        // 10.8 lies 0.8 from the effect left at 10, under one unit, so no effect is added. 12 lies
        // 2 units from it and adds a second one.
        ChaseTo(10);
        ChaseTo(10.8f);
        Assert.Equal(1, Effects);

        ChaseTo(12);
        Assert.Equal(2, Effects);
    }
}

public class KillingObjectTests : Deaths
{
    [Fact]
    public void TouchingItShowsTheDeathScreenKillsAndBlocksForSevenSeconds()
    {
        // Entry takes effect within the same call: blocker 1, screen and image shown, death text,
        // animator bool, audio and one life lost. The blocker still reads 1 at 6.9 s and clears at
        // 7.0 s, when the screen is hidden again.
        Spawn();
        var trap = Trap<KillingObject>();

        Host.Enter(Own(trap), Body);
        Assert.Equal(1, KillingObject.movementBlocker);
        Assert.True(trap.gameobject.activeSelf && trap.image.gameObject.activeSelf);
        Assert.Equal(Died, trap.textmeshPro.text);
        Assert.True(Get<Animator>(trap, "YouDied_inPyramid_anim").GetBool("You Died in the Pyramid"));
        Assert.True(trap.audiosource.isPlaying);
        Assert.Equal(4, Lives);

        Host.Run(6.9f);
        Assert.Equal(1, KillingObject.movementBlocker);
        Host.Run(0.1f);
        Assert.Equal(0, KillingObject.movementBlocker);
        Assert.False(trap.gameobject.activeSelf || trap.image.gameObject.activeSelf);
    }

    [Fact]
    public void ItReArmsOnlyAfterSeventeenSeconds()
    {
        Spawn();
        var trap = Trap<KillingObject>();

        // A second entry at 16.9 s is ignored and lives stay at 4. At 17.0 s the trap is armed
        // again and the next entry takes a second life.
        Host.Enter(Own(trap), Body);
        Host.Run(16.9f);
        Host.Enter(Own(trap), Body);
        Assert.Equal(4, Lives);

        Host.Run(0.1f);
        Host.Enter(Own(trap), Body);
        Assert.Equal(3, Lives);
    }
}

public class SpikeTests : Deaths
{
    [Theory]
    [InlineData("Floor")]
    [InlineData("Ceiling")]
    [InlineData("Wall")]
    public void EachNamedSpikeFiresItsTriggerAndKillsAfterAFraction(string name)
    {
        // Runs once per accepted name; the name passed to Trap becomes the entry parameter.
        Spawn();
        var trap = Trap<Trap_Floor_Spike>(name);

        // Entry fires the named trigger and "Open", disables the trigger collider, plays audioClip
        // once and blocks movement. Lives stay at 5 until the kill lands by 0.36 s, when the
        // greyed-out image appears.
        Host.Enter(trap.trigger_Collider, Body);
        Assert.Contains(name, trap.animator.triggers);
        Assert.Contains("Open", trap.animator.triggers);
        Assert.False(trap.trigger_Collider.enabled);
        Assert.Equal(new[] { trap.audioClip }, trap.GetComponent<AudioSource>().oneShots);
        Assert.True(trap.audiosource.isPlaying);
        Assert.Equal(1, KillingObject.movementBlocker);
        Assert.Equal(5, Lives);

        Host.Run(0.36f);
        Assert.Equal(4, Lives);
        Assert.True(trap.Greyed_out_image.gameObject.activeSelf);
    }

    [Fact]
    public void TheSpikeShowsTheTextThenResetsAfter685Seconds()
    {
        Spawn();
        var trap = Trap<Trap_Floor_Spike>("Floor");
        // The exit name is changed after wiring, so the trap reads it at reset time rather than at
        // build time.
        trap.onTriggerExitParameterName = "Back";

        Host.Enter(trap.trigger_Collider, Body);
        // Shown at 1.86 s; the collider is still off at 6.80 s (1.86 + 4.94) and back on at 6.86
        // s. By then the blocker is clear, both screens are hidden, the exit trigger has fired and
        // "Open" is no longer in the list.
        Host.Run(1.86f);
        Assert.True(trap.gameobject.activeSelf);
        Assert.Equal(Died, trap.textmeshPro.text);
        Host.Run(4.94f);
        Assert.False(trap.trigger_Collider.enabled);

        Host.Run(0.06f);
        Assert.True(trap.trigger_Collider.enabled);
        Assert.Equal(0, KillingObject.movementBlocker);
        Assert.False(trap.gameobject.activeSelf || trap.Greyed_out_image.gameObject.activeSelf);
        Assert.Contains("Back", trap.animator.triggers);
        Assert.DoesNotContain("Open", trap.animator.triggers);
    }

    [Fact]
    public void AnUnknownNameIgnoresEntryYetLeavingStillCloses()
    {
        // "floor" in lower case matches none of Floor, Ceiling or Wall, so entry fires nothing. No
        // Spawn is needed because nothing reaches the player's life count.
        var trap = Trap<Trap_Floor_Spike>("floor");
        Collider player = PlayerCollider();

        Host.Enter(trap.trigger_Collider, player);
        Host.Run(1);
        Assert.Empty(trap.animator.triggers);
        Assert.True(trap.trigger_Collider.enabled);
        Assert.Equal(0, KillingObject.movementBlocker);

        // Exit is still handled for the unmatched name: it fires "Close" and plays exactly one
        // sound.
        Host.Contact(trap.trigger_Collider, player, "OnTriggerExit");
        Assert.Contains("Close", trap.animator.triggers);
        Assert.Single(trap.GetComponent<AudioSource>().oneShots);
    }

    [Fact]
    public void WithoutAnAnimatorTheSpikeUsesItsOwnOrLogsAndHidesTheScreen()
    {
        // Both spikes lose their animator. The one given an Animator component picks it up by the
        // next frame. The bare one logs exactly one error line and hides its death screen, which
        // is switched on here so the hiding can be seen.
        var own = Trap<Trap_Floor_Spike>();
        var bare = Trap<Trap_Floor_Spike>();
        own.animator = bare.animator = null;
        Animator animator = Add<Animator>(own.gameObject);
        bare.gameobject.SetActive(true);

        Host.Frame();

        Assert.Same(animator, own.animator);
        Assert.Equal(new[] { "Error: No animator component on this script!" }, Host.Log.Where(l => l.StartsWith("Error:")));
        Assert.False(bare.gameobject.activeSelf);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    public void OnceTheEndKeyIsSetTheEndZoneSpikeIsInert(int key)
    {
        // Any non-zero end key, 1 or 2 here, disables the end-zone spike: no trigger, the collider
        // stays on and no sound plays.
        END_DOOR_TABLETS.end_trap_defense_key = key;
        var trap = Trap<EndZone_Trap_Floor_Spike>("Floor");

        Host.Enter(trap.trigger_Collider, PlayerCollider());
        Host.Run(1);

        Assert.Empty(trap.animator.triggers);
        Assert.True(trap.trigger_Collider.enabled);
        Assert.False(trap.audiosource.isPlaying);
    }

    [Fact]
    public void BeforeTheEndKeyTheEndZoneSpikeKillsWithoutBlockingMovement()
    {
        // With the end key at 0 the end-zone spike kills like the normal spike, but the movement
        // blocker stays 0 throughout. By 6.86 s it has shown the death text, re-enabled its
        // collider and hidden the screen again.
        Spawn();
        var trap = Trap<EndZone_Trap_Floor_Spike>("Wall");

        Host.Enter(trap.trigger_Collider, Body);
        Assert.Contains("Wall", trap.animator.triggers);
        Host.Run(0.36f);
        Assert.Equal(4, Lives);
        Assert.Equal(0, KillingObject.movementBlocker);

        Host.Run(6.5f);
        Assert.Equal(Died, trap.textmeshPro.text);
        Assert.True(trap.trigger_Collider.enabled);
        Assert.False(trap.gameobject.activeSelf);
    }

    [Theory]
    [InlineData(typeof(KillingObject), null)]
    [InlineData(typeof(Spider_Attack), null)]
    [InlineData(typeof(Trap_Grinder), null)]
    [InlineData(typeof(Trap_Floor_Spike), "Floor")]
    [InlineData(typeof(EndZone_Trap_Floor_Spike), "Ceiling")]
    [InlineData(typeof(Zone1_FallToUnderGround_U), null)]
    public void AnotherPlayerInATrapLeavesThisClientsPlayerAlone(System.Type type, string enter)
    {
        Spawn();
        PlayerController.Pistol_Ammo = 3;
        // InlineData cannot supply a generic type argument, so the protected static Trap method is
        // found by reflection and closed over each row's type.
        var trap = (Component)typeof(Deaths).GetMethod("Trap", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic)
            .MakeGenericMethod(type).Invoke(null, new object[] { enter });

        // A remote player's collider enters. Two seconds later nothing local has changed: lives,
        // points, ammo and both blockers are untouched. No GameObject or Image field other than
        // the trap's own object is active.
        Host.Enter(Own(trap), RemotePlayerCollider());
        Host.Run(2);

        Assert.Equal(5, Lives);
        Assert.Equal(0, PlayerStats.Points);
        Assert.Equal(3, PlayerController.Pistol_Ammo);
        Assert.Equal(0, KillingObject.movementBlocker + Spider_Attack.movementBlocker);
        Assert.DoesNotContain(All<GameObject>(trap).Concat(All<Image>(trap).Select(i => i.gameObject)), g => g.activeSelf && g != trap.gameObject);
        // A later 10-point hit leaving 90 health shows that no extra fall damage was armed, which
        // covers the Zone1 row.
        Controller.TakeDamage(10);
        Assert.Equal(90f, Controller.currentHealth);
    }

    [Fact]
    public void TheGrinderKillsOnEntryAndReArmsAfter685Seconds()
    {
        Spawn();
        var trap = Trap<Trap_Grinder>();

        // The grinder matches the spike's timeline without any entry name: collider off and one
        // sound at entry, a life lost by 0.36 s, text by 1.86 s, and at 6.86 s the screen is
        // hidden, the collider back on and the blocker clear.
        Host.Enter(trap.trigger_Collider, Body);
        Assert.False(trap.trigger_Collider.enabled);
        Assert.Equal(new[] { trap.audioClip }, trap.GetComponent<AudioSource>().oneShots);
        Host.Run(0.36f);
        Assert.Equal(4, Lives);
        Assert.True(trap.Greyed_out_image.gameObject.activeSelf);

        Host.Run(1.5f);
        Assert.Equal(Died, trap.textmeshPro.text);
        Assert.True(trap.gameobject.activeSelf);
        Host.Run(5);
        Assert.False(trap.gameobject.activeSelf);
        Assert.True(trap.trigger_Collider.enabled);
        Assert.Equal(0, KillingObject.movementBlocker);
    }
}

public class StoneIceAndFallTests : Deaths
{
    [Fact]
    public void EnteringDropsTheStoneForAllAndPlaysTheSoundHere()
    {
        // Offline mode is set before the first frame; one local entry sets the falling-stone bool,
        // disables the stone's collider and plays its sound.
        PhotonNetwork.OfflineMode = true;
        var stone = Trap<Stone_Falling>();
        Host.Frame();

        Host.Enter(Own(stone), PlayerCollider());

        Assert.True(Get<Animator>(stone, "animator").GetBool("1_zone_Trap_Falling_Stone"));
        Assert.False(Own(stone).enabled);
        Assert.True(stone.audiosource.isPlaying);
    }

    [Fact]
    public void AnIceParticleOnAPlayerIsLoggedAndOnAnythingElseNot()
    {
        var ice = Trap<Ice_trap_Col_Reg>();
        // The particle system is added after the script is built, and the test reads it through
        // ice.part after a frame.
        Add<ParticleSystem>(ice.gameObject);
        Host.Frame();

        Host.ParticleHit(ice.part, Obj("wall"));
        Assert.DoesNotContain("Player hit with ice", Host.Log);
        Host.ParticleHit(ice.part, PlayerCollider().gameObject);
        Assert.Contains("Player hit with ice", Host.Log);
    }

    [Fact]
    public void FallingUnderGroundDropsThePlayerAndAddsFiftyToAHit()
    {
        Spawn();
        var fall = Trap<Zone1_FallToUnderGround_U>();

        // Besides the animation, sound and disabled collider, the fall makes a 10-point hit cost
        // 60. Health drops to 40 and the health bar fill to 0.4, compared to three decimals.
        Host.Enter(fall.boxCollider, Body);
        Assert.True(Get<Animator>(fall, "FalltoUnderGround_Anim").GetBool("1_zone_FalltoUnderGround"));
        Assert.True(fall.audiosource.isPlaying);
        Assert.False(fall.boxCollider.enabled);

        Controller.TakeDamage(10);
        Assert.Equal(40f, Controller.currentHealth);
        Assert.Equal(0.4f, Controller.healthbarImage.fillAmount, 3);
    }

    [Fact]
    public void AfterTheFallEveryHitCarriesTheFiftySoTheSecondKills()
    {
        Spawn();
        Host.Enter(Trap<Zone1_FallToUnderGround_U>().boxCollider, Body);

        // The first 60-point hit leaves 40 health. The second exceeds it and kills, costing one
        // life and ten points.
        Controller.TakeDamage(10);
        Controller.TakeDamage(10);

        Assert.Equal(4, Lives);
        Assert.Equal(-10, PlayerStats.Points);
    }
}
