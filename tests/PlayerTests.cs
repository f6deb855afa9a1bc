/*
 * Tests for the first-person player and the scripts around it: free camera, spawning, walking,
 * mouse look, jumping, items, pickups, shooting, ammo, damage and death, an alternative
 * CharacterController mover, and billboards. Most tests call Spawn from the World base to get a
 * local PlayerController. They press keys or mouse axes through Host and step frames, then read
 * transforms, physics, audio play counts, static game state and Photon player properties.
 * PlayerWorld adds lookups into the player's private items and named child parts, so the
 * assertions can reach the objects they check.
 */
using System.Collections.Generic;
using System.Linq;
using Photon.Pun;
using UnityEngine;
using Xunit;
using Hashtable = ExitGames.Client.Photon.Hashtable;

/// <summary>
/// Lookup helpers shared by the player fixtures.
/// </summary>
public abstract class PlayerWorld : World
{
    /// <summary>
    /// Reads the private "items" array by reflection and returns the model object of the item at
    /// that index, which the item tests check for active state.
    /// </summary>
    protected static GameObject Model(PlayerController player, int item) => Get<Item[]>(player, "items")[item].itemGameObject;

    /// <summary>
    /// Returns the first component of type T anywhere under root whose object has the given name,
    /// and throws if none does.
    /// </summary>
    protected static T Part<T>(Component root, string name) where T : Component =>
        root.GetComponentsInChildren<T>().First(c => c.name == name);

    /// <summary>
    /// Searches only the direct children of the player for "Username", which is the name label over
    /// the player.
    /// </summary>
    protected static TMPro.TMP_Text Label(PlayerController player) =>
        player.transform.Cast<Transform>().First(t => t.name == "Username").GetComponent<TMPro.TMP_Text>();

    /// <summary>
    /// A press is followed by exactly one frame, so the game reads the key in a single Update.
    /// </summary>
    protected static void Tap(string key)
    {
        Press(key);
        Host.Frame();
    }
}

public class FreeCameraTests : World
{
    [Fact]
    public void HoldingWMovesTheCameraForwardAtTenUnitsASecond()
    {
        Camera_WASD_movement mover = null;
        Host.Build(() => mover = New<Camera_WASD_movement>());

        Hold("w", 50);

        // The comments' rate: 5 units a second from each of the two blocks, with no Shift or Space.
        Assert.InRange(mover.transform.position.z, 9.6f, 10.01f);
        Assert.InRange(mover.transform.position.x, -0.01f, 0.01f);
    }

    [Fact]
    public void ShiftSpeedsUpOneBlockSpaceSlowsTheOtherAndTheMouseTurns()
    {
        Camera_WASD_movement mover = null;
        Host.Build(() => mover = New<Camera_WASD_movement>());
        Host.Key("left shift", true);
        Hold("w", 50);
        // With left shift held, one second of W gives 20 units, twice the plain 10 per second.
        Assert.Equal(20f, mover.transform.position.z, 1);

        Host.Key("left shift", false);
        Host.Key("space", true);
        Hold("w", 50);
        // Shift off and space on: one block adds 5 and the other 5/3, because space divides that
        // block's speed by 3. That makes 20 + 5 + 5/3.
        Assert.Equal(20f + 5f + 5f / 3, mover.transform.position.z, 1);

        // 90 units on Mouse X turn the camera until forward points along +x.
        Host.Axis("Mouse X", 90);
        Host.Frame();
        Assert.Equal(1f, mover.transform.forward.x, 3);
    }
}

public class SpawnTests : World
{
    [Fact]
    public void LoadingTheLevelSpawnsTheManagerThenTheControllerAtItsSpawnPoint()
    {
        SpawnManager spawns = null;
        // The RoomManager lives in the menu scene at build index 0; the level at index 1 creates
        // four spawn points.
        Host.AddScene("menu", () => New<RoomManager>());
        Host.AddScene("level", () => spawns = Scenes.SpawnPoints(4));
        Scenes.RegisterPlayerPrefabs();
        Photon.Pun.PhotonNetwork.OfflineMode = true;
        Photon.Pun.PhotonNetwork.CreateRoom("tomb");
        // Spawn number 2 picks spawnpoints[2], which the x position check confirms.
        Launcher.myNumberInRoom = 2;
        UnityEngine.SceneManagement.SceneManager.LoadScene(0);
        Host.Frame();

        // Two frames after LoadLevel: one for the scene load, and one for the PlayerManager to
        // create the controller.
        Photon.Pun.PhotonNetwork.LoadLevel(1);
        Host.Frame();
        Host.Frame();

        var player = Object.FindObjectOfType<PlayerController>();
        Assert.Equal(spawns.spawnpoints[2].transform.position.x, player.transform.position.x);
        Assert.Same(PlayerManager.LocalInstance, Get<PlayerManager>(player, "playerManager"));
        Assert.Same(player.gameObject, PlayerManager.LocalInstance.controller);
        // Only one RoomManager exists after the level loads.
        Assert.Single(Object.FindObjectsOfType<RoomManager>());
    }

    [Fact]
    public void RoomManagerKeepsOneCopyAndSpawnsOnlyOnBuildIndexOne()
    {
        Host.AddScene("menu", () => New<RoomManager>());
        Host.AddScene("level", () => Scenes.SpawnPoints(4));
        Host.AddScene("score", () => Scenes.SpawnPoints(4));
        Scenes.RegisterPlayerPrefabs();
        PhotonNetwork.OfflineMode = true;
        PhotonNetwork.CreateRoom("tomb");
        UnityEngine.SceneManagement.SceneManager.LoadScene(0);
        Host.Frame();
        // Loading the menu scene a second time brings in another RoomManager, yet only the first
        // one remains.
        RoomManager first = RoomManager.Instance;

        UnityEngine.SceneManagement.SceneManager.LoadScene(0);
        Host.Frame();
        Assert.Same(first, Assert.Single(Object.FindObjectsOfType<RoomManager>()));

        // Build index 2 is not the level, so no PlayerManager is created and the build index is
        // logged as an error.
        PhotonNetwork.LoadLevel(2);
        Host.Run(0.04f);
        Assert.Empty(Object.FindObjectsOfType<PlayerManager>());
        Assert.Contains("ErrorInBuildIndex: 2", Host.Log);

        // Build index 1 spawns exactly one controller.
        PhotonNetwork.LoadLevel(1);
        Host.Run(0.04f);
        Assert.Single(Object.FindObjectsOfType<PlayerController>());
    }

    [Fact]
    public void GetSpawnpointCountsUpToTheNumberOfPointsThenWraps()
    {
        SpawnManager spawns = null;
        Host.Build(() => spawns = Scenes.SpawnPoints(4));
        var seen = new List<int>();
        for (int i = 0; i < 6; i++)
        {
            spawns.GetSpawnpoint();
            seen.Add(spawns.SpawnPlayerIndex);
        }
        // With four points the index climbs 1, 2, 3, 4 and then drops to 0 on the fifth call. The
        // value 4 is returned once before the reset.
        Assert.Equal(new[] { 1, 2, 3, 4, 0, 1 }, seen);
    }
}

public class MoveTests : PlayerWorld
{
    [Fact]
    public void WalkingPlaysStepsAndSwingsTheTorch()
    {
        // The torch is a separate object whose private animator is read to follow its
        // IsMoving_Torch flag.
        var player = Spawn();
        var torch = Wire(New<Torch_Moving>());
        var animator = Get<Animator>(torch, "myAnimationController");
        var steps = player.GetComponent<SoundManager>().audiosource;
        Host.Frame();

        // One second of W moves the player 2.5 to 3 units and plays three footstep clips.
        Hold("w", 50);

        Assert.InRange(player.transform.position.z, 2.5f, 3f);
        Assert.Equal(3, steps.plays);
        Assert.StartsWith("step", steps.clip.name);
        // After the key is released the static flag is false, but the torch animator only shows
        // true one frame later.
        Assert.False(PlayerController.IsMoving);
        Assert.False(animator.GetBool("IsMoving_Torch"));
        Host.Frame();
        Assert.True(animator.GetBool("IsMoving_Torch"));
    }

    [Fact]
    public void DiagonalsAreNoFasterAndShiftDoublesTheSpeed()
    {
        var player = Spawn();
        // W and D together for a second, then a second more: x and z stay equal and the distance
        // is still about 3, so the diagonal is normalized rather than faster.
        Host.Key("d", true);
        Hold("w", 50);
        Host.Key("d", false);
        Host.Run(1f);
        Vector3 stop = player.transform.position;
        Assert.Equal(stop.x, stop.z, 3);
        Assert.InRange(new Vector3(stop.x, 0, stop.z).magnitude, 2.9f, 3.1f);

        // Shift doubles the speed, so one second of S covers about 6 units.
        Host.Key("left shift", true);
        Hold("s", 50);
        Host.Run(1f);
        Assert.InRange(stop.z - player.transform.position.z, 5.8f, 6.2f);
    }

    [Fact]
    public void TheMouseTurnsAndPitchesClampedAtNinetyAndNotWhilePaused()
    {
        var player = Spawn();
        var holder = Get<GameObject>(player, "cameraHolder").transform;

        // 45 units on Mouse X already reach 90 degrees of yaw, so the mouse is scaled by 2. Mouse
        // Y of 100 would be 200 degrees and is clamped to 90, so the holder looks straight up.
        Host.Axis("Mouse X", 45);
        Host.Axis("Mouse Y", 100);
        Host.Frame();
        Assert.Equal(1f, player.transform.forward.x, 3);
        Assert.Equal(1f, holder.forward.y, 3);

        Host.Axis("Mouse X", 0);
        // -10 gives -20 degrees, from 90 down to 70, and sin 70 is about 0.9397.
        Host.Axis("Mouse Y", -10);
        Host.Frame();
        Assert.Equal(0.9397f, holder.forward.y, 3);

        // With the pause menu flag set, the next mouse input turns nothing.
        PauseMenu.PauseMenuActive = true;
        Host.Axis("Mouse X", 45);
        Host.Frame();
        Assert.Equal(1f, player.transform.forward.x, 3);
        Assert.Equal(0.9397f, holder.forward.y, 3);
    }

    [Fact]
    public void SpaceJumpsWithASoundOnlyWhileTheGroundCheckTouchesGround()
    {
        var player = Spawn();
        var body = player.GetComponent<Rigidbody>();
        var feet = Part<Collider>(player, "GroundCheck");
        var floor = Add<BoxCollider>(Obj("floor"));
        var sound = player.GetComponent<SoundManager>().audiosource;

        // No ground contact yet, so space gives no upward velocity.
        Tap("space");
        Assert.Equal(0f, body.velocity.y);

        // A contact with the player's own collider does not count as ground.
        Host.Contact(feet, player.GetComponent<Collider>(), "OnTriggerEnter");
        Tap("space");
        Assert.Equal(0f, body.velocity.y);

        // Touching another collider counts as ground. The jump adds jumpForce times the fixed step
        // to the vertical velocity and plays a clip whose name starts with "jump".
        Host.Enter(feet, floor);
        Tap("space");
        Assert.Equal(PlayerController.jumpForce * Time.fixedDeltaTime, body.velocity.y, 3);
        Assert.StartsWith("jump", sound.clip.name);
        Assert.Equal(1, sound.plays);

        // After the feet leave the floor, space no longer jumps, so the sound count stays at 1.
        Host.Contact(feet, floor, "OnTriggerExit");
        Tap("space");
        Assert.Equal(1, sound.plays);
    }

    [Fact]
    public void EitherBlockerStopsMovementAndShowsTheKillScreen()
    {
        var player = Spawn();
        var killScreen = Get<GameObject>(player, "spiderkill_ui");

        // Either static movementBlocker at 1 freezes walking and shows the spider kill screen.
        // Once both are back at 0, the kill screen hides on the next frame.
        KillingObject.movementBlocker = 1;
        Hold("w", 20);
        Assert.Equal(0f, player.transform.position.z);
        Assert.True(killScreen.activeSelf);

        KillingObject.movementBlocker = 0;
        Spider_Attack.movementBlocker = 1;
        Hold("w", 20);
        Assert.Equal(0f, player.transform.position.z);
        Assert.True(killScreen.activeSelf);

        Spider_Attack.movementBlocker = 0;
        Host.Frame();
        Assert.False(killScreen.activeSelf);
    }
}

public class ItemTests : PlayerWorld
{
    [Fact]
    public void NumberKeysEquipItemsAndPublishTheIndex()
    {
        var player = Spawn();
        // At spawn the first item is equipped and its index 0 is published as the itemIndex player
        // property.
        Assert.True(Model(player, 0).activeSelf);
        Assert.Equal(0, PhotonNetwork.LocalPlayer.properties["itemIndex"]);

        // Key "2" picks item index 1, republishes the property and turns off the torch fire sound.
        Tap("2");

        Assert.True(Model(player, 1).activeSelf);
        Assert.False(Model(player, 0).activeSelf);
        Assert.Equal(1, PhotonNetwork.LocalPlayer.properties["itemIndex"]);
        Assert.False(player.Torch_Fire_Sound.enabled);
    }

    [Fact]
    public void ARemoteCopyMirrorsItsOwnerDropsCameraBodyAndUIAndShowsTheOwnersName()
    {
        // The copy is built by the same Photon instantiate calls used for a player. Its
        // instantiation data carries the manager's ViewID.
        var local = Spawn();
        var bea = Host.AddPlayer("Bea");
        GameObject copy = null;
        Host.Build(() =>
        {
            var manager = PhotonNetwork.Instantiate(Scenes.PlayerManagerPath, Vector3.zero, Quaternion.identity);
            copy = PhotonNetwork.Instantiate(Scenes.PlayerControllerPath, new Vector3(2, 1, 0), Quaternion.identity, 0, new object[] { manager.GetComponent<PhotonView>().ViewID });
            // Every PhotonView in both objects is handed to the other player, so the copy behaves
            // as a remote player.
            foreach (var view in new[] { manager, copy }.SelectMany(g => g.transform.GetComponentsInChildren<PhotonView>())) view.TransferOwnership(bea);
        });
        Host.Frame();
        var remote = copy.GetComponent<PlayerController>();

        // The remote copy has no camera, no rigidbody and no UI, so Camera.main stays the local
        // player's camera.
        Assert.Null(remote.GetComponentInChildren<Camera>());
        Assert.Null(remote.GetComponent<Rigidbody>());
        Assert.False(Get<GameObject>(remote, "ui"));
        Assert.Same(local.GetComponentInChildren<Camera>(), Camera.main);
        Assert.Same(local, PlayerManager.LocalInstance.controller.GetComponent<PlayerController>());
        // Each label shows its owner's nickname, and only the local player's own label is hidden.
        Assert.Equal("Bea", Label(remote).text);
        Assert.Equal("Ana", Label(local).text);
        Assert.False(Label(local).gameObject.activeSelf);

        // Keys move only the local player's items. The remote copy changes item only when its
        // owner's itemIndex property changes.
        Tap("2");
        Assert.False(Model(remote, 1).activeSelf);
        bea.SetCustomProperties(new Hashtable { { "itemIndex", 1 } });
        Assert.True(Model(remote, 1).activeSelf);

        // Damage called on a remote copy leaves its health at 100.
        remote.TakeDamage(30);
        Assert.Equal(100f, remote.currentHealth);
    }

    [Fact]
    public void ChatKeepsTheLastFiveMessages()
    {
        var player = Spawn();
        // Six messages go in and only the five newest remain, so the oldest is dropped first.
        for (int i = 1; i <= 6; i++) player.AddChatMessage("m" + i);
        Assert.Equal(new[] { "m2", "m3", "m4", "m5", "m6" }, Get<List<string>>(player, "chatMessages"));
    }
}

public class PickupTests : PlayerWorld
{
    /// <summary>
    /// Places a small object with a collider and an Animator straight ahead at the given distance,
    /// one unit up. The tag decides whether it counts as a pistol.
    /// </summary>
    GameObject Lying(string name, string tag, float distance)
    {
        var thing = Obj(name, tag: tag);
        thing.transform.position = new Vector3(0, 1, distance);
        thing.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
        Add<BoxCollider>(thing);
        Add<Animator>(thing);
        return thing;
    }

    [Fact]
    public void LookingAtAPistolWithinTwoUnitsPicksItUp()
    {
        var player = Spawn();
        var pickup = player.GetComponent<PickupScript>();
        var pistol = Lying("Pistol", "Pistol", 1.5f);

        // One frame with the pistol 1.5 units ahead picks it up: it is parented to the equip
        // point, its Animator is turned off, and the light comes on.
        Host.Frame();

        Assert.True(PickupScript.canShootWithPistol);
        Assert.Same(pickup.Pistol_equipPosition, pistol.transform.parent);
        Assert.False(pistol.GetComponent<Animator>().enabled);
        Assert.True(pickup.lightOn.activeSelf);
        Assert.Equal("Pistol PICKED", pickup.Pickable_object.text);
        // The pickup message clears after three seconds.
        Host.Run(3f);
        Assert.Equal("", pickup.Pickable_object.text);
    }

    [Fact]
    public void APickupNeedsTheTagOrTheColliderFlagOnceAndTwoUnitsAtMost()
    {
        var player = Spawn();
        // A pistol 2.6 units away is beyond the two-unit reach, so nothing is picked up.
        var far = Lying("Pistol", "Pistol", 2.6f);
        Host.Frame();
        Assert.False(PickupScript.canShootWithPistol);

        // An object with no Pistol tag and no PistolPickupWithCollider is ignored even within
        // reach.
        var crate = Lying("Crate", null, 1.5f);
        Host.Frame();
        Assert.False(PickupScript.canShootWithPistol);

        // A PistolPickupWithCollider touching the player's collider does not pick anything up by
        // itself.
        var trigger = New<PistolPickupWithCollider>();
        Host.Enter(Add<BoxCollider>(trigger.gameObject), player.GetComponent<Collider>());
        Host.Frame();
        Assert.False(PickupScript.canShootWithPistol);
        Assert.Null(crate.transform.parent);

        Object.Destroy(crate);
        // An untagged object that carries PistolPickupWithCollider is picked up at 1.5 units, and
        // the message uses its own name.
        Lying("Gun", null, 1.5f).AddComponent<PistolPickupWithCollider>();
        Host.Frame();
        Assert.True(PickupScript.canShootWithPistol);
        Assert.Equal("Gun PICKED", player.GetComponent<PickupScript>().Pickable_object.text);
        Assert.Null(far.transform.parent);

        // After a pickup, a second flagged object in reach is not taken.
        var wall = Lying("Wall", null, 1.5f);
        wall.AddComponent<PistolPickupWithCollider>();
        Host.Frame();
        Assert.Null(wall.transform.parent);
    }
}

public class ShootingTests : PlayerWorld
{
    /// <summary>
    /// Puts a SpiderHealth with a collider five units ahead, at 1.8 units high.
    /// </summary>
    SpiderHealth Spider()
    {
        var spider = Wire(New<SpiderHealth>());
        spider.transform.position = new Vector3(0, 1.8f, 5);
        Add<BoxCollider>(spider.gameObject);
        return spider;
    }

    /// <summary>
    /// Sets the pickup flag and ammo, then presses "2" so the pistol, item 1, is equipped.
    /// </summary>
    PlayerController Armed(int ammo)
    {
        var player = Spawn();
        PickupScript.canShootWithPistol = true;
        PlayerController.Pistol_Ammo = ammo;
        Tap("2");
        return player;
    }

    [Fact]
    public void AClickDamagesTheSpiderInFrontSpendsABulletAndLeavesAnImpactForTwoAndAHalfSeconds()
    {
        var player = Armed(2);
        var spider = Spider();
        // The one-second wait passes the delay before the pistol can fire.
        Host.Run(1f);

        // One shot leaves the spider at 25 health and the ammo at 1. It also puts a single impact
        // object under the spider's transform.
        Press("mouse 0");

        Assert.Equal(25f, spider.spiderHealth);
        Assert.Equal(1, PlayerController.Pistol_Ammo);
        Assert.Equal("Ammo: 1", player.Ammo_number.text);
        var impact = spider.transform.Cast<Transform>().Single();
        // The impact is still there at 2.4 seconds and gone at 2.5.
        Host.Run(2.4f);
        Assert.True(impact);
        Host.Run(0.1f);
        Assert.False(impact);
    }

    [Fact]
    public void ThePistolWaitsForTheFirstSecondItsItemAndCooldownAndClicksWhenEmpty()
    {
        var player = Armed(1);
        var click = player.GetComponent<AudioSource>();
        // This click comes within the first second and does not fire. Item 1 is then selected, and
        // a later click fires nothing either, with an empty ammo text.
        Tap("mouse 0");
        Tap("1");
        Host.Run(1f);
        Tap("mouse 0");
        Assert.Equal(1, PlayerController.Pistol_Ammo);
        Assert.Equal("", player.Ammo_number.text);

        Tap("2");
        // Back on the pistol, the shot uses the last bullet.
        Tap("mouse 0");
        Assert.Equal(0, PlayerController.Pistol_Ammo);
        Assert.Equal("Ammo: 0", player.Ammo_number.text);
        // A click right after the shot is in the cooldown, so not even the empty click plays.
        Tap("mouse 0");
        Assert.Equal(0, click.plays);

        // Half a second later the empty pistol plays PistolEmptySound once.
        Host.Run(0.5f);
        Tap("mouse 0");
        Assert.Equal(1, click.plays);
        Assert.Same(player.PistolEmptySound, click.clip);
    }

    [Fact]
    public void AShotKicksTheCameraUpFlashesAndPlaysAPistolSoundForItsTimer()
    {
        var player = Armed(1);
        var effects = Add<AudioSource>(Obj("effects")).gameObject.AddComponent<PistolSoundEffects>();
        Wire(effects);
        // The sound timer is set to 0.3 seconds so that 0.4 seconds is past it.
        Set(effects, "PistolSoundTimer", 0.3f);
        var gun = (SingleShotGun)Get<Item[]>(player, "items")[1];
        var camera = player.GetComponentInChildren<Camera>().transform;
        Spider();
        Host.Run(1f);

        Tap("mouse 0");

        // The shot tilts the camera up, plays the gun's muzzle flash and audio, and picks the
        // effects clip from the shoot list.
        Assert.True(camera.forward.y > 0.01f);
        Assert.True(gun.muzzleflash.isPlaying && gun.audioSource.isPlaying);
        Assert.Contains(effects.audiosource.clip, effects.shoot);
        Host.Run(0.4f);
        Assert.False(PlayerController.isShooting);
        Assert.Equal(1, effects.audiosource.plays);
        // A second later the camera has returned to level.
        Host.Run(1f);
        Assert.Equal(0f, camera.forward.y, 3);
    }

    [Fact]
    public void PistolRecoilClimbsWithEachKickAndStopRestoresTheStartPose()
    {
        var recoil = New<PistolRecoil>();
        recoil.transform.localEulerAngles = new Vector3(0, 30, 0);
        recoil.upRecoil = new Vector3(-5, 0, 0);
        Host.Frame();

        // Two kicks of -5 on x give -10, which Unity reports as 350.
        recoil.AddRecoil();
        recoil.AddRecoil();
        Assert.Equal(350f, recoil.transform.localEulerAngles.x, 2);

        // Stopping restores the pose from before the kicks: x back at 0, and the y of 30 is kept.
        recoil.StopRecoil();
        Assert.Equal(0f, recoil.transform.localEulerAngles.x, 2);
        Assert.Equal(30f, recoil.transform.localEulerAngles.y, 2);
    }
}

public class AmmoPickupTests : World
{
    /// <summary>
    /// The theory expects one bullet from One_Bullet and none from the other two kinds.
    /// </summary>
    [Theory]
    [InlineData(typeof(One_Bullet), 1)]
    [InlineData(typeof(Two_Bullets), 0)]
    [InlineData(typeof(Three_Bullets), 0)]
    public void APlayerTouchingAmmoTurnsItOffWithASoundAndItGoesAfterHalfASecond(System.Type kind, int added)
    {
        PhotonNetwork.OfflineMode = true;
        var box = Obj("ammo");
        var trigger = Add<BoxCollider>(box);
        Add<PhotonView>(box);
        var pickup = (MonoBehaviour)box.AddComponent(kind);
        Wire(pickup);
        Host.Frame();

        // A plain collider and a remote player's collider do not trigger the pickup, so it stays
        // on until the local player's collider enters.
        Host.Enter(trigger, Add<BoxCollider>(Obj("crate")));
        Host.Enter(trigger, RemotePlayerCollider());
        Assert.True(trigger.enabled);
        Host.Enter(trigger, PlayerCollider());

        Assert.Equal(added, PlayerController.Pistol_Ammo);
        Assert.False(trigger.enabled);
        Assert.True(Get<AudioSource>(pickup, "audiosource").isPlaying);
        // The object is still there at 0.48 seconds and gone by 0.52, bracketing the half-second
        // delay.
        Host.Run(0.48f);
        Assert.True(box);
        Host.Run(0.04f);
        Assert.False(box);
    }

    [Fact]
    public void TheBulletGoesToThisClientsPlayerWhereTheAmmoBelongsToAnotherPlayer()
    {
        var box = Obj("ammo");
        var trigger = Add<BoxCollider>(box);
        Add<PhotonView>(box);
        Wire(box.AddComponent<One_Bullet>());
        Host.Frame();
        RemotePlayerCollider();
        // The box belongs to another player, yet the bullet goes to this client's player.
        box.GetComponent<PhotonView>().TransferOwnership(Host.AddPlayer("Cy"));

        Host.Enter(trigger, PlayerCollider());

        Assert.Equal(1, PlayerController.Pistol_Ammo);
    }
}

public class DamageTests : PlayerWorld
{
    [Fact]
    public void DamageLowersHealthAndTheHealthBar()
    {
        var player = Spawn();
        // 30 damage from a maximum of 100 leaves 70, and the health bar fill is 0.7.
        player.TakeDamage(30);
        Assert.Equal(70f, player.currentHealth);
        Assert.Equal(0.7f, player.healthbarImage.fillAmount, 3);
        Assert.Same(player.gameObject, PlayerManager.LocalInstance.controller);
    }

    [Fact]
    public void DeathCostsTenPointsAndALifeAndRespawnsAtTheSpawnPointFrozenForSevenSeconds()
    {
        // Spawn slot 1. A hit of 100 kills, and within 0.04 seconds the old controller is
        // destroyed and a new one stands at spawnpoints[1].
        var player = Spawn(1);
        player.TakeDamage(100);
        Host.Run(0.04f);

        var next = Assert.Single(Object.FindObjectsOfType<PlayerController>());
        Assert.False(player);
        Assert.Same(next.gameObject, PlayerManager.LocalInstance.controller);
        Assert.Equal(SpawnManager.Instance.spawnpoints[1].transform.position, next.transform.position);
        // Death takes 10 points and one life, from 5 down to 4.
        Assert.Equal(-10, PlayerStats.Points);
        Assert.Equal(4f, PlayerController.PlayerLifeCount);

        // After 0.04 s, 1 s of walking and a one-frame jump, about 1.06 seconds have passed, so
        // the new player has not moved, jumped or played a sound.
        Hold("w", 50);
        Host.Enter(Part<Collider>(next, "GroundCheck"), Add<BoxCollider>(Obj("floor")));
        Tap("space");
        Assert.Equal(0f, next.transform.position.z);
        Assert.Equal(0f, next.GetComponent<Rigidbody>().velocity.y);
        Assert.Equal(0, next.GetComponent<SoundManager>().audiosource.plays);
        // Six more seconds reach about 7.06, just past the seven-second freeze, so the next 25
        // frames move the player.
        Host.Run(6f);
        Hold("w", 25);
        Assert.True(next.transform.position.z > 0.5f);
    }

    [Fact]
    public void WhileASpiderAttacksAnyHitKills()
    {
        Spawn();
        Spider_Attack.movementBlocker = 1;
        // A one-point hit while a spider attack is active still costs a life.
        PlayerManager.LocalInstance.controller.GetComponent<PlayerController>().TakeDamage(1);
        Assert.Equal(4f, PlayerController.PlayerLifeCount);
    }

    [Theory]
    [InlineData(0)]
    [InlineData(2)]
    public void SlotZeroShowsLivesAsHealthAndOtherSlotsShowPoints(int slot)
    {
        var player = Spawn(slot);
        PlayerStats.Points = -10;
        Host.Frame();
        bool health = slot == 0;
        // Slot 0 shows the life text and hides points; every other slot shows points and hides the
        // life text.
        Assert.Equal(health, player.Player_Life.enabled);
        Assert.Equal(!health, player.PLayer_Points.enabled);
        Assert.Equal(health ? "Health: 5" : "Points: -10", health ? player.Player_Life.text : player.PLayer_Points.text);
    }
}

public class OtherMoverTests : PlayerWorld
{
    /// <summary>
    /// Builds a PlayerMovement on a CharacterController with stand and crouch heights of 2 and 1, a
    /// ground check one unit below, walking already set and a 0.4 second step timer. It also adds a
    /// floor.
    /// </summary>
    PlayerMovement Walker(out BoxCollider floor)
    {
        PlayerMovement mover = null;
        BoxCollider ground = null;
        Host.Build(() =>
        {
            mover = New<PlayerMovement>("body");
            mover.controller = Add<CharacterController>(mover.gameObject);
            Wire(Add<SoundManager>(mover.gameObject));
            mover.groundCheck = Obj("groundCheck", mover.gameObject).transform;
            mover.groundCheck.localPosition = new Vector3(0, -1, 0);
            mover.originalHeight = 2;
            mover.reducedHeight = 1;
            Set(mover, "isWalking", true);
            Set(mover, "footSteptimer", 0.4f);
            // A unit box scaled to 20 high and centred at -11 has its top at -1, where the ground
            // check sits.
            ground = Add<BoxCollider>(Obj("floor"));
            ground.transform.position = new Vector3(0, -11, 0);
            ground.transform.localScale = new Vector3(100, 20, 100);
        });
        floor = ground;
        return mover;
    }

    [Fact]
    public void PlayerMovementWalksAtItsSpeedWithSteps()
    {
        var mover = Walker(out _);
        // One second of W at speed 4 moves 4 units and plays three steps.
        Hold("w", 50);
        Assert.Equal(4f, mover.transform.position.z, 3);
        Assert.Equal(3, mover.GetComponent<SoundManager>().audiosource.plays);
    }

    [Fact]
    public void PlayerMovementJumpsOnlyOnGroundCrouchesOnCAndSprintsWithShift()
    {
        var mover = Walker(out var floor);
        // With the floor off there is no ground, so space does not jump and the mover falls below
        // 0.
        floor.enabled = false;
        Tap("space");
        Assert.True(mover.transform.position.y < 0);

        floor.enabled = true;
        float y = mover.transform.position.y;
        Tap("space");
        Assert.True(mover.transform.position.y > y + 0.1f);

        // The height is 1 while C is held and 2 one frame after release.
        Hold("c", 3);
        Assert.Equal(1f, mover.controller.height);
        Host.Frame();
        Assert.Equal(2f, mover.controller.height);

        // Speed is 16 while shift is held and back to 4 one frame after release.
        Hold("left shift", 3);
        Assert.Equal(16f, mover.speed);
        Host.Frame();
        Assert.Equal(4f, mover.speed);
    }

    [Fact]
    public void MouseLookTurnsTheBodyAndClampsThePitch()
    {
        GameObject body = null;
        MouseLook look = null;
        Host.Build(() =>
        {
            body = Obj("body");
            look = New<MouseLook>("camera", body);
            look.playerBody = body.transform;
        });
        // 15 units on Mouse X already give 90 degrees of body yaw. Mouse Y of 100 is clamped so
        // the camera looks straight up, and the cursor gets locked.
        Host.Axis("Mouse X", 15);
        Host.Axis("Mouse Y", 100);
        Host.Frame();

        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Assert.Equal(1f, body.transform.forward.x, 3);
        Assert.Equal(1f, look.transform.forward.y, 3);
    }

    [Fact]
    public void BillboardWaitsForACameraThenFacesTheWayTheMainCameraLooks()
    {
        Billboard label = null;
        Host.Build(() => label = New<Billboard>());
        // A frame with no camera in the scene must log no errors.
        Host.Frame();
        NoErrors();

        var cam = Add<Camera>(Obj("camera", tag: "MainCamera"));
        // Once a camera tagged MainCamera exists, the label turns to face the same way that camera
        // looks.
        cam.transform.rotation = Quaternion.Euler(20, 90, 0);
        Host.Frame();
        Assert.True(Vector3.Distance(cam.transform.forward, label.transform.forward) < 0.001f);
    }
}
