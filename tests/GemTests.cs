/*
 * Drives the gem pickups, keyholes, magic-key doors, cat pieces, compass and end door by type
 * name, since the six gem variants repeat the same script under different class names and
 * PlayerStats counters. GemWorld builds each script on a named object through Make. It points the
 * script's Collider fields at that object's collider, wires the rest, and reads and writes the
 * static counters by reflection. Touch enters a script's collider with the local player collider
 * the test stores in player. Most tests switch PhotonNetwork to offline mode after building and
 * before the first frame, then step time and compare icon colours, texts, animator bools and
 * counters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Photon.Pun;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The gem scripts, reached by name: the six gems share one shape in differently named classes
/// and PlayerStats counters.
/// </summary>
public abstract class GemWorld : World
{
    /// <summary>
    /// The icon colours the gem scripts set, compared exactly: fully transparent, grey and opaque
    /// white.
    /// </summary>
    protected static readonly Color Clear = new Color32(0, 0, 0, 0), Grey = new Color32(178, 178, 178, 255), White = new Color32(255, 255, 255, 255);
    protected Collider player;


    /// <summary>
    /// Reads a public static int on PlayerStats by name. GetField returns null for an unknown name,
    /// so a misspelled counter fails with an exception rather than reading 0.
    /// </summary>
    protected static int Stat(string name) => (int)typeof(PlayerStats).GetField(name).GetValue(null);

    protected static void Stat(string name, int value) => typeof(PlayerStats).GetField(name).SetValue(null, value);

    /// <summary>
    /// Reads a public static field on any named script, such as the cat-collected flags.
    /// </summary>
    protected static object Static(string type, string field) => Script(type).GetField(field).GetValue(null);

    /// <summary>
    /// GetType with throwOnError true makes a misspelled class name fail the test at once instead
    /// of yielding null.
    /// </summary>
    static Type Script(string name) => typeof(PlayerStats).Assembly.GetType(name, true);

    /// <summary>
    /// A scene object with the named script and the given components, its Collider fields pointed
    /// at its own collider and the rest wired.
    /// </summary>
    protected static MonoBehaviour Make(string type, Action<MonoBehaviour> set, params Type[] with)
    {
        // The object is named after the script type. Components in with are added before the
        // script, and the script's Collider fields are set to that object's collider. The caller's
        // set runs before Wire, so values set there are in place when Wire fills the rest.
        GameObject go = Obj(type);
        foreach (Type t in with) go.AddComponent(t);
        var script = (MonoBehaviour)go.AddComponent(Script(type));
        foreach (FieldInfo f in Fields<Collider>(script)) f.SetValue(script, go.GetComponent<Collider>());
        set?.Invoke(script);
        return Wire(script);
    }

    protected static MonoBehaviour Make(string type, params Type[] with) => Make(type, null, with);

    /// <summary>The wired object and copies of it that share the HUD it is wired to.</summary>
    protected static List<MonoBehaviour> Copies(MonoBehaviour first, int count) =>
        new[] { first }.Concat(Enumerable.Range(1, count - 1).Select(_ => UnityEngine.Object.Instantiate(first, (Transform)null))).ToList();

    /// <summary>
    /// Needs player assigned first; every test sets it inside its build step.
    /// </summary>
    protected void Touch(Component thing) => Host.Enter(thing.GetComponent<Collider>(), player);

    /// <summary>
    /// A pickup or keyhole counts as armed while its collider is enabled.
    /// </summary>
    protected static bool On(Component c) => c.GetComponent<Collider>().enabled;

}

public class PreOpenerKeyTests : GemWorld
{
    [Theory]
    [InlineData("Diamond")]
    [InlineData("Emerald")]
    [InlineData("Gold")]
    [InlineData("Rubin")]
    [InlineData("Sapphire")]
    [InlineData("Topaz")]
    public void PreKeysCountToThreeWithIconsAndAFourthIsRefusedForThreeSeconds(string gem)
    {
        // Builds the counter name from the gem, for example "DIAMOND_Pre_opener_key".
        string count = gem.ToUpper() + "_Pre_opener_key";
        List<MonoBehaviour> keys = null;
        Host.Build(() =>
        {
            // Four copies share the first key's HUD, so one text and one icon list serve all four
            // pickups.
            keys = Copies(Make(gem + "_Pre_Key", typeof(MeshCollider), typeof(MeshRenderer)), 4);
            player = PlayerCollider();
        });
        PhotonNetwork.OfflineMode = true;
        Host.Frame();
        TextMeshProUGUI text = All<TextMeshProUGUI>(keys[0]).Single();
        List<Image> icons = All<Image>(keys[0]);

        // Each of the first three keys raises the counter to i + 1, turns icon i grey while
        // leaving the next icon not grey, and disables its own collider and renderer.
        for (int i = 0; i < 3; i++)
        {
            Touch(keys[i]);
            Host.Frame();
            Assert.Equal(i + 1, Stat(count));
            Assert.Equal(Grey, icons[i].color);
            if (i < 2) Assert.NotEqual(Grey, icons[i + 1].color);
            Assert.False(On(keys[i]) || keys[i].GetComponent<MeshRenderer>().enabled);
        }
        Assert.Matches("^" + gem.ToUpper() + " (MAGIC )?KEY FOUND!$", text.text);

        // The fourth key is refused: the counter stays 3 and the refusal text shows. Its collider
        // is still off at 2.9 s and back on at 3.0 s, when the text is hidden again.
        Touch(keys[3]);
        Assert.Equal(3, Stat(count));
        Assert.Equal("CAN'T OWN MORE THEN THREE " + gem.ToUpper() + " KEYS", text.text);
        Host.Run(2.9f);
        Assert.False(On(keys[3]));
        Host.Run(0.1f);
        Assert.True(On(keys[3]));
        Assert.False(text.enabled);
        NoErrors();
    }

    [Fact]
    public void ARefusedPreKeyIsTakenWhenItsColliderReturnsAfterAKeyholeSpentOne()
    {
        MonoBehaviour key = null, keyhole = null;
        Host.Build(() =>
        {
            key = Make("Emerald_Pre_Key", typeof(MeshCollider), typeof(MeshRenderer));
            keyhole = Make("emerald_PreOpener_keyhole_1", typeof(BoxCollider));
            player = PlayerCollider();
        });
        PhotonNetwork.OfflineMode = true;
        // The counter starts full at 3, so the key is refused. The keyhole then spends one,
        // leaving 2 and turning the third icon opaque black.
        Stat("EMERALD_Pre_opener_key", 3);
        Host.Frame();
        Image third = All<Image>(key)[2];

        Touch(key);
        Touch(keyhole);
        Host.Frame();
        Assert.Equal(2, Stat("EMERALD_Pre_opener_key"));
        Assert.Equal(new Color32(0, 0, 0, 255), third.color);

        // After three seconds the refused key's collider is back. Touching it again takes the key,
        // restoring 3 and the grey third icon.
        Host.Run(3);
        Touch(key);
        Host.Frame();
        Assert.Equal(3, Stat("EMERALD_Pre_opener_key"));
        Assert.Equal(Grey, third.color);
    }

    [Fact]
    public void AnotherClientsPlayerOrAnyOtherColliderTakesNoKeyOrMagicKeyHere()
    {
        List<MonoBehaviour> keys = null;
        // Every type ending in _Pre_Key or _key_pickup, twelve in all; names ending in "Key" (the
        // pre-keys) get a MeshCollider and the pickups a BoxCollider.
        Host.Build(() => keys = typeof(PlayerStats).Assembly.GetTypes().Where(t => t.Name.EndsWith("_Pre_Key") || t.Name.EndsWith("_key_pickup"))
            .Select(t => Make(t.Name, t.Name.EndsWith("Key") ? typeof(MeshCollider) : typeof(BoxCollider), typeof(MeshRenderer))).ToList());
        PhotonNetwork.OfflineMode = true;
        Host.Frame();
        Collider remote = RemotePlayerCollider(), spider = Add<BoxCollider>(Obj("spider"));

        foreach (MonoBehaviour key in keys)
        {
            Host.Enter(key.GetComponent<Collider>(), remote);
            Host.Enter(key.GetComponent<Collider>(), spider);
        }

        Assert.Equal(12, keys.Count);
        Assert.All(keys, key => Assert.True(On(key)));
        // Both counter families end in "_key", so this checks pre-opener and magic-key counters
        // alike stay at 0 after the remote player and the unrelated collider entered.
        Assert.All(typeof(PlayerStats).GetFields().Where(f => f.Name.EndsWith("_key")), f => Assert.Equal(0, f.GetValue(null)));
    }
}

public class KeyholeTests : GemWorld
{
    [Theory]
    [InlineData("diamond_PreOpener_keyhole", "DIAMOND", "anim3_Wall_anim", "A_Wall_Up")]
    [InlineData("emerald_PreOpener_keyhole_1", "EMERALD", "anim3_Wall_anim", "A_Wall_Up")]
    [InlineData("gold_PreOpener_keyhole", "GOLD", "anim3_Wall_anim", "A_Wall_Up")]
    [InlineData("rubin_PreOpener_keyhole_1", "RUBIN", "anim3", "1_zone_rotating_Wall")]
    [InlineData("rubin_PreOpener_keyhole_2", "RUBIN", "anim3", "A_Wall_Up")]
    [InlineData("rubin_PreOpener_keyhole_3", "RUBIN", "anim4", "A_Wall_Down_10y")]
    [InlineData("rubin_PreOpener_keyhole_4", "EMERALD", null, null)]
    [InlineData("rubin_PreOpener_keyhole_5", "EMERALD", null, null)]
    [InlineData("rubin_PreOpener_keyhole_6", "EMERALD", null, null)]
    [InlineData("sapphire_PreOpener_keyhole", "SAPPHIRE", "anim3_Wall_anim", "A_Wall_Up")]
    [InlineData("topaz_PreOpener_keyhole_1", "TOPAZ", "anim3_Wall_anim", "A_Wall_Down")]
    [InlineData("topaz_PreOpener_keyhole_2", "TOPAZ", "anim3_Wall_anim", "A_Wall_Down_10y")]
    public void AKeyholeSpendsAPreKeyTurnsItAndMovesTheWallAtFiveAndAHalfSeconds(string type, string gem, string wall, string wallBool)
    {
        // Rubin keyholes 4 to 6 spend EMERALD keys and have no wall to move, so their rows pass
        // null for wall and bool.
        string count = gem + "_Pre_opener_key";
        MonoBehaviour keyhole = null;
        Host.Build(() =>
        {
            keyhole = Make(type, typeof(BoxCollider));
            player = PlayerCollider();
        });
        PhotonNetwork.OfflineMode = true;
        Host.Frame();
        MeshRenderer key = Get<MeshRenderer>(keyhole, "keyrender");
        Animator fade = All<Animator>(keyhole).Single(a => a.name.Contains("fade"));
        // A null wall makes this false, so the final assertion expects no movement for those rows.
        bool WallMoved() => wall != null && Get<Animator>(keyhole, wall).GetBool(wallBool);

        // With the counter at 0 the touch changes nothing: the collider stays on and the key stays
        // invisible.
        Touch(keyhole);
        Assert.True(On(keyhole));
        Assert.False(key.enabled);

        // With two keys, a remote player's entry spends nothing. The local touch spends one (2 →
        // 1), shows the key, disables the collider and starts the position animation. Rotation
        // follows at 3 s; at 5.4 s neither the wall nor the fade has started, and both have at 5.5
        // s.
        Stat(count, 2);
        Host.Enter(keyhole.GetComponent<Collider>(), RemotePlayerCollider());
        Assert.Equal(2, Stat(count));
        Touch(keyhole);
        Assert.Equal(1, Stat(count));
        Assert.True(key.enabled && !On(keyhole));
        Assert.True(Get<Animator>(keyhole, "anim1").GetBool("PreKey_anim_position"));
        Host.Run(3);
        Assert.True(Get<Animator>(keyhole, "anim2").GetBool("PreKey_anim_rotation"));
        Host.Run(2.4f);
        Assert.False(WallMoved() || fade.GetBool("key_fade_away"));
        Host.Run(0.1f);
        Assert.Equal(wall != null, WallMoved());
        Assert.True(fade.GetBool("key_fade_away"));
        NoErrors();
    }

    [Fact]
    public void TheKeyholeCallFromAnotherClientTurnsTheColliderOffHereToo()
    {
        List<MonoBehaviour> keyholes = null;
        // All twelve keyhole types; the "keyhole" RPC sent to all through each PhotonView must
        // leave every collider disabled.
        Host.Build(() => keyholes = typeof(PlayerStats).Assembly.GetTypes().Where(t => t.Name.Contains("PreOpener_keyhole")).Select(t => Make(t.Name, typeof(BoxCollider))).ToList());
        PhotonNetwork.OfflineMode = true;
        Host.Frame();

        keyholes.ForEach(k => k.GetComponent<PhotonView>().RPC("keyhole", RpcTarget.All));

        Assert.Equal(12, keyholes.Count);
        Assert.DoesNotContain(keyholes, On);
    }

    [Fact]
    public void TheFirstTopazKeyholeOpensForThisClientsPlayerWhereItsViewBelongsToAnotherPlayer()
    {
        MonoBehaviour keyhole = null;
        Host.Build(() =>
        {
            keyhole = Make("topaz_PreOpener_keyhole_1", typeof(BoxCollider));
            player = PlayerCollider();
        });
        PhotonNetwork.OfflineMode = true;
        Host.Frame();
        // The room is created after the first frame and the view handed to another player; the
        // local player's touch must still spend the single TOPAZ key and turn the keyhole.
        PhotonNetwork.CreateRoom("room");
        keyhole.GetComponent<PhotonView>().TransferOwnership(Host.AddPlayer("other"));
        Stat("TOPAZ_Pre_opener_key", 1);

        Touch(keyhole);

        Assert.Equal(0, Stat("TOPAZ_Pre_opener_key"));
        Assert.False(On(keyhole));
        Assert.True(Get<MeshRenderer>(keyhole, "keyrender").enabled);
    }
}

public class MagicKeyDoorTests : GemWorld
{
    [Theory]
    [InlineData("diamond", 3)]
    [InlineData("emerald", 2)]
    [InlineData("gold", 3)]
    [InlineData("rubin", 2)]
    [InlineData("sapphire", 3)]
    [InlineData("topaz", 2)]
    public void MagicKeysCountToThreeAndTheDoorRunsItsTimelineToTheKeyHiddenAtTwelveSeconds(string gem, int keysLeft)
    {
        // keysLeft is the magic-key count after the door finishes, starting from 3: some gems'
        // doors end at 2 and others at 3.
        string count = gem.ToUpper() + "_key";
        List<MonoBehaviour> keys = null;
        MonoBehaviour door = null;
        Host.Build(() =>
        {
            keys = Copies(Make(gem + "_key_pickup", typeof(BoxCollider), typeof(MeshRenderer)), 4);
            door = Make(gem + "_door_key_opener", typeof(BoxCollider));
            player = PlayerCollider();
        });
        PhotonNetwork.OfflineMode = true;
        Host.Frame();
        GameObject doorKey = Get<GameObject>(door, gem + "_key");
        Animator wall = Get<Animator>(door, "door_opening_up_or_down");
        TextMeshProUGUI text = All<TextMeshProUGUI>(keys[0]).Single();
        List<Image> icons = All<Image>(keys[0]);

        // Touching the door with no magic keys runs nothing: after 12 s its key is hidden and the
        // wall never rose.
        Touch(door);
        Host.Run(12);
        Assert.False(doorKey.activeSelf || wall.GetBool("A_Wall_Up"));

        // Three pickups raise the counter to 3 and turn their icons white. The fourth is refused
        // with the MAGIC text and its collider returns after 3 s.
        for (int i = 0; i < 3; i++)
        {
            Touch(keys[i]);
            Host.Frame();
            Assert.Equal(i + 1, Stat(count));
            Assert.Equal(White, icons[i].color);
        }
        Touch(keys[3]);
        Assert.Equal(3, Stat(count));
        Assert.Equal("CAN'T OWN MORE THEN THREE MAGIC " + gem.ToUpper() + " KEYS", text.text);
        Host.Run(3);
        Assert.True(On(keys[3]));

        // With three keys the door shows its key and pushes it forward. At 2.5 s the cogwheel and
        // particles start, and at 7.5 s the pushing sound plays while the wall is still down. At 9
        // s the wall is up with one of the listed door sounds, and the key, still shown at 11.9 s,
        // is hidden at 12 s.
        Touch(door);
        Assert.True(doorKey.activeSelf);
        Assert.True(Get<Animator>(door, "key_forward").GetBool("key_moving_forward"));
        Host.Run(2.5f);
        Assert.True(Get<Animator>(door, "big_cogwheel_rotating").GetBool("big_cogwheel_rotation"));
        Assert.True(Get<ParticleSystem>(door, "_particlesys").isPlaying);
        Host.Run(5);
        Assert.True(Get<AudioSource>(door, "key_pushing_forward").isPlaying);
        Assert.False(wall.GetBool("A_Wall_Up"));
        Host.Run(1.5f);
        Assert.True(wall.GetBool("A_Wall_Up"));
        Assert.Contains(Get<AudioSource>(door, "door_opening_audio").clip, Get<List<AudioClip>>(door, "doorOpenSounds"));
        Host.Run(2.9f);
        Assert.True(doorKey.activeSelf);
        Host.Run(0.1f);
        Assert.False(doorKey.activeSelf);
        Assert.Equal(keysLeft, Stat(count));
        NoErrors();
    }

    [Fact]
    public void TheRubinDoorHiderSpendsAKeyAtOnceAndHidesTheDoorAtEighteenSeconds()
    {
        MonoBehaviour hider = null;
        Host.Build(() =>
        {
            hider = Make("rubin_door_key_opener_door_hider", typeof(BoxCollider));
            // The door is hidden during the build, and after one frame it is expected active
            // again.
            Get<GameObject>(hider, "door").SetActive(false);
            player = PlayerCollider();
        });
        Host.Frame();
        GameObject door = Get<GameObject>(hider, "door"), key = Get<GameObject>(hider, "rubin_key");
        Assert.True(door.activeSelf);

        // Without a key the hider runs nothing: after 18 s the door is still shown and the key
        // hidden.
        Touch(hider);
        Host.Run(18);
        Assert.True(door.activeSelf);
        Assert.False(key.activeSelf);

        // With one key it is spent at once (1 → 0) and the key shown. The wall rises by 9 s and
        // the key is hidden at 12 s. The door stays shown at 17.9 s and is hidden at 18 s.
        Stat("RUBIN_key", 1);
        Touch(hider);
        Assert.Equal(0, Stat("RUBIN_key"));
        Assert.True(key.activeSelf);
        Host.Run(9);
        Assert.True(Get<Animator>(hider, "door_opening_up_or_down").GetBool("A_Wall_Up"));
        Host.Run(3);
        Assert.False(key.activeSelf);
        Host.Run(5.9f);
        Assert.True(door.activeSelf);
        Host.Run(0.1f);
        Assert.False(door.activeSelf);
        NoErrors();
    }

    [Fact]
    public void ADoorOpenerRunsOnceSoLaterEntriesSpendNoMoreKeys()
    {
        MonoBehaviour door = null;
        Host.Build(() =>
        {
            door = Make("topaz_door_key_opener", typeof(BoxCollider));
            player = PlayerCollider();
        });
        Host.Frame();
        // Two touches at once and a third after the 12-second timeline leave 2 of 3 keys, so only
        // the first touch spent one.
        PlayerStats.TOPAZ_key = 3;

        Touch(door);
        Touch(door);
        Host.Run(12);
        Touch(door);

        Assert.Equal(2, PlayerStats.TOPAZ_key);
        Assert.False(Get<GameObject>(door, "topaz_key").activeSelf);
    }
}

public class CatTests : GemWorld
{
    /// <summary>
    /// Each piece gets its own collider, PhotonView and AudioSource so one-shot sounds can be
    /// counted per piece.
    /// </summary>
    static MonoBehaviour Piece(string type) => Make(type, typeof(BoxCollider), typeof(PhotonView), typeof(AudioSource));

    [Theory]
    [InlineData("Diamond")]
    [InlineData("Emerald")]
    [InlineData("Gold")]
    [InlineData("Rubin")]
    [InlineData("Sapphire")]
    [InlineData("Topaz")]
    public void HeadBodyAndPodiumMakeTheCatAndOnlyThenTheEndAnimationShowsIt(string gem)
    {
        string GEM = gem.ToUpper();
        string[] parts = { "HEAD", "BODY", "PODIUM" };
        MonoBehaviour[] pieces = null;
        MonoBehaviour end = null;
        Host.Build(() =>
        {
            pieces = new[] { "Head", "Body", "Podium" }.Select(p => Piece(gem + "_Cat_" + p)).ToArray();
            end = Make(gem + "_Key_End_Anim", typeof(BoxCollider));
            Get<MeshRenderer>(end, "Cat_meshRender").enabled = false;
            player = PlayerCollider();
        });
        PhotonNetwork.OfflineMode = true;
        Host.Frame();
        MonoBehaviour head = pieces[0];
        MeshRenderer cat = Get<MeshRenderer>(end, "Cat_meshRender");
        int Full() => (int)Static(gem + "_Cat_Head", "FULL_" + GEM + "_CAT_COLLECTED");

        for (int i = 0; i < 3; i++)
        {
            // Before the podium is taken, a frame passes and the end trigger is touched with only
            // two pieces; the cat mesh and the big GUI must stay off.
            if (i == 2)
            {
                Host.Frame();
                Touch(end);
                Assert.False(cat.enabled || Get<Image>(head, "big_Gui_Pieces").enabled);
            }
            // Each piece shows "<GEM> <PART> FOUND!", turns its icon white and plays exactly one
            // sound.
            Touch(pieces[i]);
            Assert.Equal(GEM + " " + parts[i] + " FOUND!", Get<TextMeshProUGUI>(pieces[i], "textmeshPro").text);
            Assert.Equal(White, Get<Image>(pieces[i], parts[i]).color);
            Assert.Single(pieces[i].GetComponent<AudioSource>().oneShots);
        }
        Host.Frame();
        Assert.Equal("YOU HAVE THE " + GEM + " CAT!", Get<TextMeshProUGUI>(head, "textmeshPro").text);
        Assert.Equal(White, Get<Image>(head, "FULL").color);
        Assert.Equal(Clear, Get<Image>(head, "HEAD").color);
        Assert.True(Get<Image>(head, "big_Gui_Pieces").enabled);
        // One frame after the third piece, the full-cat counter already reads 1 for Topaz and 0
        // for the other gems. At 0.2 s exactly one routine owned by the head mentions waiter3, and
        // at 0.5 s every gem reads 1 and the end trigger shows the cat.
        Assert.Equal(gem == "Topaz" ? 1 : 0, Full());
        Host.Run(0.2f);
        Assert.Single(Engine.routines, r => r.owner == head && r.body.ToString().Contains("waiter3"));
        Host.Run(0.3f);
        Assert.Equal(1, Full());
        Touch(end);
        Assert.True(cat.enabled);

        // Touching the pieces again gives the ALREADY HAVE text, and the one-shot list stays at
        // one, so no second sound plays.
        Host.Run(3);
        for (int i = 0; i < 3; i++)
        {
            Touch(pieces[i]);
            Assert.Equal("YOU ALREADY HAVE THE " + GEM + " " + parts[i] + "!", Get<TextMeshProUGUI>(pieces[i], "textmeshPro").text);
            Assert.Single(pieces[i].GetComponent<AudioSource>().oneShots);
        }
        NoErrors();
    }

    [Theory]
    [InlineData("Diamond")]
    [InlineData("Emerald")]
    [InlineData("Gold")]
    [InlineData("Rubin")]
    [InlineData("Sapphire")]
    [InlineData("Topaz")]
    public void AnotherClientsPlayerSendsNothingAndThisClientsPlayerGetsEachPieceWhoseViewAnotherOwns(string gem)
    {
        string[] parts = { "Head", "Body", "Podium" };
        MonoBehaviour[] pieces = null;
        Host.Build(() =>
        {
            pieces = parts.Select(p => Piece(gem + "_Cat_" + p)).ToArray();
            player = PlayerCollider();
        });
        Host.Frame();
        Collider bo = RemotePlayerCollider();
        // Each piece's view is handed to the remote player's owner. That player's entry leaves the
        // collided flag false. The local touch still sets it, plays one sound and whitens the
        // icon.
        for (int i = 0; i < 3; i++)
        {
            bool Found() => (bool)Static(gem + "_Cat_" + parts[i], gem.ToLower() + "_cat_" + parts[i].ToLower() + "_collided");
            pieces[i].GetComponent<PhotonView>().TransferOwnership(bo.GetComponent<PhotonView>().Owner);
            Host.Enter(pieces[i].GetComponent<Collider>(), bo);
            Assert.False(Found());
            Touch(pieces[i]);
            Assert.True(Found());
            Assert.Single(pieces[i].GetComponent<AudioSource>().oneShots);
            Assert.Equal(White, Get<Image>(pieces[i], parts[i].ToUpper()).color);
        }
        NoErrors();
    }

    [Fact]
    public void PiecesAndTheEndAnimationIgnoreOthers()
    {
        Diamond_Cat_Head head = null;
        Diamond_Key_End_Anim end = null;
        Collider spider = null;
        Host.Build(() =>
        {
            head = (Diamond_Cat_Head)Piece("Diamond_Cat_Head");
            end = (Diamond_Key_End_Anim)Make("Diamond_Key_End_Anim", typeof(BoxCollider));
            end.Cat_meshRender.enabled = false;
            spider = Add<BoxCollider>(Obj("spider"));
            player = PlayerCollider();
        });
        PhotonNetwork.OfflineMode = true;
        Host.Frame();

        // A non-player collider touches the head, then the end trigger with the full-cat counter
        // already at 1; the flag stays false, no sound plays and the cat stays hidden.
        Host.Enter(head.ThisCollider, spider);
        Diamond_Cat_Head.FULL_DIAMOND_CAT_COLLECTED = 1;
        Host.Enter(end.GetComponent<Collider>(), spider);

        Assert.False(Diamond_Cat_Head.diamond_cat_head_collided);
        Assert.Empty(head.GetComponent<AudioSource>().oneShots);
        Assert.False(end.Cat_meshRender.enabled);
        NoErrors();
    }
}

public class CompassTests : GemWorld
{
    static compass Compass()
    {
        // The icon prefab is an Image, and the strip is a RawImage 720 wide and 40 high with a
        // maximum marker distance of 100.
        compass strip = New<compass>();
        strip.iconPrefab = Host.Prefab(Add<Image>(Obj("icon")).gameObject);
        strip.compassImage = New<RawImage>("strip");
        strip.compassImage.rectTransform.rect = new Rect(0, 0, 720, 40);
        strip.maxDistance = 100;
        return Wire(strip, 0);
    }

    [Fact]
    public void TheCompassAddsHiddenMarkersScrollsByYawAndPlacesAndScalesIconsByDistance()
    {
        compass strip = null;
        Host.Build(() =>
        {
            strip = Compass();
            player = PlayerCollider();
        });
        // The player faces yaw 90, along +x. Topaz_head is 25 ahead, Topaz_body 50 to the left and
        // Rubin_head 100 ahead.
        strip.Topaz_head.transform.position = new Vector3(25, 0, 0);
        strip.Topaz_body.transform.position = new Vector3(0, 0, 50);
        strip.Rubin_head.transform.position = new Vector3(100, 0, 0);
        player.transform.localEulerAngles = new Vector3(0, 90, 0);

        Host.Frame();

        List<Transform> icons = strip.compassImage.transform.Cast<Transform>().ToList();
        // Twenty markers are added, all transparent until revealed. uvRect.x of 0.25 is 90/360 of
        // a turn. The scales fit 1 - distance / 100: 25 gives 0.75, 50 gives 0.5 and 100 gives 0.
        // The marker 90° to the left sits 180 left of centre on the 720-wide strip.
        Assert.Equal(20, icons.Count);
        Assert.All(icons, icon => Assert.Equal(Clear, icon.GetComponent<Image>().color));
        Assert.Equal(0.25f, strip.compassImage.uvRect.x, 4);
        RectTransform ahead = strip.Topaz_head.image.rectTransform, left = strip.Topaz_body.image.rectTransform;
        Assert.Equal(0f, ahead.anchoredPosition.x, 3);
        Assert.Equal(0.75f, ahead.localScale.x, 4);
        Assert.Equal(-180f, left.anchoredPosition.x, 3);
        Assert.Equal(0.5f, left.localScale.x, 4);
        Assert.Equal(0f, strip.Rubin_head.image.rectTransform.localScale.x);
        NoErrors();
    }

    [Fact]
    public void ABlockedPlayerFreezesTheCompass()
    {
        compass strip = null;
        Host.Build(() =>
        {
            strip = Compass();
            player = PlayerCollider();
        });
        Host.Frame();
        // With the movement blocker set, turning the player leaves the strip's scroll at 0.
        KillingObject.movementBlocker = 1;
        player.transform.localEulerAngles = new Vector3(0, 90, 0);

        Host.Frame();

        Assert.Equal(0f, strip.compassImage.uvRect.x);
    }

    [Theory]
    [InlineData("Emerald", "1.1 Emerald_head Emerald_body1|1.2 Emerald_Podium Emerald_Podium1|2.1 Emerald_head1 Emerald_body|3.1 Emerald_Podium2")]
    [InlineData("Rubin", "1.1 Rubin_body|1.2 Rubin_Podium|3.1 Rubin_head1|3.2 Rubin_head2|3.3 Rubin_body1")]
    [InlineData("Topaz", "1.1 Topaz_head|1.2 Topaz_body|1.3 Topaz_body1|2.1 Topaz_body2|2.2 Topaz_Podium|3.1 Topaz_head1|3.2 Topaz_Podium1")]
    public void EachPillarLightsItsOwnMarkersOnceWithAMessage(string gem, string pillars)
    {
        compass strip = null;
        var reveals = new List<(MonoBehaviour pillar, string[] markers)>();
        Host.Build(() =>
        {
            strip = Compass();
            // Each pillar entry splits on spaces and dots: "1.1 Emerald_head Emerald_body1" gives
            // zone 1, pillar 1 and markers Emerald_head and Emerald_body1.
            foreach (string[] words in pillars.Split('|').Select(p => p.Split(' ', '.')))
            {
                reveals.Add((Make(gem + "_QuestMarker_Reveal", pillar =>
                {
                    Set(pillar, "compasS", strip);
                    Set(pillar, "Questmarker_ZoneNumber", int.Parse(words[0]));
                    Set(pillar, "Questmarker_PillarNumber", int.Parse(words[1]));
                }, typeof(BoxCollider)), words.Skip(2).ToArray()));
            }
            player = PlayerCollider();
        });
        Host.Frame();
        var lit = new HashSet<string>();
        // Only this gem's compass markers that have an image are checked.
        FieldInfo[] markers = typeof(compass).GetFields().Where(f => f.Name.StartsWith(gem) && ((QuestMarker)f.GetValue(strip)).image != null).ToArray();

        foreach (var (pillar, names) in reveals)
        {
            // After each pillar, exactly the markers named so far have a non-zero alpha. The
            // pillar shows the reveal text, sets its animator bool and disables its collider.
            Touch(pillar);
            lit.UnionWith(names);
            Assert.All(markers, f => Assert.Equal(lit.Contains(f.Name), ((QuestMarker)f.GetValue(strip)).image.color.a > 0));
            Assert.Equal(gem.ToUpper() + " QUEST MARKER REVEALED", Get<TextMeshProUGUI>(pillar, "textmeshPro").text);
            Assert.True(Get<Animator>(pillar, "anim").GetBool("Activate_Pillar"));
            Assert.False(On(pillar));
        }
        // Three seconds on, every pillar's text is hidden and the first pillar's audio volume has
        // dropped below 1.
        Host.Run(3);
        Assert.All(reveals, r => Assert.False(Get<TextMeshProUGUI>(r.pillar, "textmeshPro").enabled));
        Assert.True(Get<AudioSource>(reveals[0].pillar, "audiosource").volume < 1);
        NoErrors();
    }
}

public class EndDoorTests : GemWorld
{
    [Fact]
    public void TheEndDoorGivesTheEndKeyOnceAtThreeCatsOpensForAPlayerEnteringThenAndTheNextGameStartsWithout()
    {
        END_DOOR_TABLETS door = null;
        Host.Build(() =>
        {
            door = Wire(New<END_DOOR_TABLETS>());
            Add<BoxCollider>(door.gameObject);
            door.gameobject.SetActive(false);
            player = PlayerCollider();
        });
        Host.Frame();
        Animator cats = Get<Animator>(door, "Cats_Go_Up"), wall = Get<Animator>(door, "ALL_KEY_COLLECTED");
        // Only two cats collected: touching and waiting 6 s gives no end key, no screen and no
        // rising cats.
        Topaz_Cat_Head.FULL_TOPAZ_CAT_COLLECTED = 1;
        Gold_Cat_Head.FULL_GOLD_CAT_COLLECTED = 1;

        Touch(door);
        Host.Run(6);
        Assert.Equal(0, END_DOOR_TABLETS.end_trap_defense_key);
        Assert.False(door.gameobject.activeSelf || cats.GetBool("CATS_UP"));

        // The third cat sets the end key within a frame and shows the screen by one second. The
        // cats stay down until a player enters.
        Rubin_Cat_Head.FULL_RUBIN_CAT_COLLECTED = 1;
        Host.Frame();
        Assert.Equal(1, END_DOOR_TABLETS.end_trap_defense_key);
        Host.Run(1);
        Assert.True(door.gameobject.activeSelf);
        Assert.Equal("ALL CATS COLLECTED!\nREACH END GOAL BEFORE THE OTHER PLAYERS!", door.textmeshPro.text);
        Assert.False(cats.GetBool("CATS_UP"));

        // Entry raises the cats by 2 s. The wall follows by 5 s with its sound, and the screen is
        // hidden.
        Touch(door);
        Host.Run(2);
        Assert.True(cats.GetBool("CATS_UP"));
        Assert.False(wall.GetBool("A_Wall_Up"));
        Host.Run(3);
        Assert.True(wall.GetBool("A_Wall_Up"));
        Assert.True(door.audiosource.isPlaying);
        Assert.False(door.gameobject.activeSelf);
        NoErrors();

        // With the Rubin cat reset, a newly built door must leave the end key at 0 after its first
        // frame.
        Rubin_Cat_Head.FULL_RUBIN_CAT_COLLECTED = 0;
        Host.Build(() => Wire(New<END_DOOR_TABLETS>()));
        Host.Frame();
        Assert.Equal(0, END_DOOR_TABLETS.end_trap_defense_key);
    }
}
