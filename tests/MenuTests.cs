/*
 * Tests for the menu, lobby, options and title-screen scripts, driven through the World test base.
 * Each test builds its objects inside Host.Build. It then moves time forward with Host.Frame or
 * Host.Run and checks the results on menus, Photon room state, PlayerPrefs, Screen settings,
 * animator flags and the Host log. MenuWorld sets up a MenuManager with named Menu objects for the
 * menu and room fixtures. Static game state such as Launcher.myNumberInRoom and
 * PhotonNetwork.NickName is set inside a test wherever a check depends on it.
 */
using System.Collections.Generic;
using System.Linq;
using Photon.Pun;
using Photon.Realtime;
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Shared base for fixtures that need a MenuManager whose private menu list holds a known set of
/// Menu objects.
/// </summary>
public abstract class MenuWorld : World
{
    /// <summary>
    /// Assigned by Menus, so a subclass must call Menus before any test uses the manager.
    /// </summary>
    protected MenuManager manager;

    /// <summary>
    /// Creates a new MenuManager and one Menu per name, in order, and stores that array in the
    /// manager's private "menus" field. Duplicate names are allowed and give separate Menu objects,
    /// which the tests use to check that opening by name reaches every match. Returns the same
    /// array so callers can unpack the menus by position.
    /// </summary>
    protected Menu[] Menus(params string[] names)
    {
        manager = New<MenuManager>();
        Menu[] menus = names.Select(name =>
        {
            Menu menu = New<Menu>(name);
            menu.menuName = name;
            // Each menu starts inactive, so any active menu in a test must have been opened by the
            // manager.
            menu.gameObject.SetActive(false);
            return menu;
        }).ToArray();
        // The array is written by reflection because the manager exposes no setter for its menu
        // list.
        Set(manager, "menus", menus);
        return menus;
    }

    /// <summary>
    /// Collects the text of every TMP_Text under a list container, in hierarchy order, so list
    /// contents can be compared as plain string arrays.
    /// </summary>
    protected static string[] Texts(Transform content) => content.GetComponentsInChildren<TMP_Text>().Select(t => t.text).ToArray();
}

public class MenuTests : MenuWorld
{
    Menu title, main, main2, error;

    /// <summary>
    /// Indexes 1 and 2 share the name "MainMenu" so that opening by name must reach both of them.
    /// </summary>
    public MenuTests()
    {
        Host.Build(() =>
        {
            Menu[] menus = Menus("title", "MainMenu", "MainMenu", "error");
            (title, main, main2, error) = (menus[0], menus[1], menus[2], menus[3]);
        });
    }

    [Fact]
    public void OpenMenuByNameOpensEveryMenuOfThatNameAndClosesTheOpenOnes()
    {
        manager.OpenMenu("title");
        // The second call goes through the static Instance, which checks that it refers to the
        // same manager as the field.
        MenuManager.Instance.OpenMenu("MainMenu");

        Assert.True(main.open && main.gameObject.activeSelf && main2.open && main2.gameObject.activeSelf);
        Assert.False(title.open || title.gameObject.activeSelf);
        Assert.False(error.gameObject.activeSelf);
    }

    [Fact]
    public void AnUnknownNameClosesEveryMenu()
    {
        manager.OpenMenu("MainMenu");

        // A name that matches no menu still closes whatever is open, so every menu ends closed.
        manager.OpenMenu("nowhere");

        Assert.All(new[] { title, main, main2, error }, m => Assert.False(m.open || m.gameObject.activeSelf));
    }

    [Fact]
    public void OpenMenuByMenuClosesTheListedOnesAndOpensEvenAMenuOutsideTheList()
    {
        Menu loose = New<Menu>("loose");
        loose.gameObject.SetActive(false);
        manager.OpenMenu("MainMenu");

        // A Menu outside the manager's list can still be opened directly, and opening it closes
        // the listed menus.
        manager.OpenMenu(loose);
        Assert.True(loose.open && loose.gameObject.activeSelf);
        Assert.False(main.open || main2.open);

        manager.CloseMenu(loose);
        Assert.False(loose.open || loose.gameObject.activeSelf);
    }

    [Fact]
    public void QuitGameAsksTheApplicationToQuit()
    {
        title.QuitGame();

        Assert.True(Application.quitRequested);
        Assert.Contains("Quit", Host.Log);
    }

    [Fact]
    public void LoadTutorialLoadsTheTutorialSceneAndLogsAnErrorWhileItIsNotInTheBuild()
    {
        // No scene has been added yet, so loading only logs an error for 'Tutorial_scene' and the
        // manager is still alive afterwards.
        manager.Load_Tutorial();
        Host.Frame();
        Assert.Contains(Host.Log, l => l.StartsWith("Error: Scene 'Tutorial_scene'"));
        Assert.True(manager);

        // The scenes are added in this order, so "Menu" is at build index 0 and "Tutorial_scene"
        // at index 1.
        Host.AddScene("Menu", () => { });
        Host.AddScene("Tutorial_scene", () => Obj("tutorial"));
        manager.Load_Tutorial();
        Host.Frame();

        Assert.Equal("Tutorial_scene", SceneManager.active.name);
        // Unity's bool conversion on an object is false once it has been destroyed, so this checks
        // that the scene change removed the manager.
        Assert.False(manager);
    }
}

public class TitleMenuTests : World
{
    A_TitleMenu titleMenu;
    EventSystem events;

    /// <summary>
    /// Sets the starting active state of the title and options pages before Start runs, because the
    /// selection depends on which page is open at that moment.
    /// </summary>
    void Build(bool title, bool options)
    {
        Host.Build(() =>
        {
            events = New<EventSystem>();
            titleMenu = New<A_TitleMenu>();
            titleMenu.TitleMenu = Obj("title");
            titleMenu.TitleMenu.SetActive(title);
            titleMenu.OptionsMenu = Obj("options");
            titleMenu.OptionsMenu.SetActive(options);
            titleMenu.PlayButton = Obj("PlayButton");
            titleMenu.ApplyButton = Obj("ApplyButton");
        });
    }

    [Fact]
    public void TitleMenuSelectsPlayButtonOneAndAHalfSecondsAfterStart()
    {
        Build(title: true, options: false);

        // 1.4 seconds and then 0.2 more bracket the 1.5 second delay, so nothing is selected just
        // before it and the play button is selected just after.
        Host.Run(1.4f);
        Assert.Null(events.selected);
        Host.Run(0.2f);
        Assert.Same(titleMenu.PlayButton, events.selected);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void AnOpenOptionsMenuGetsApplyButtonEvenWithTheTitleOpen(bool title)
    {
        // Run once with the title page closed and once with it open; the open options page wins
        // either way.
        Build(title, options: true);

        Host.Run(1.6f);

        Assert.Same(titleMenu.ApplyButton, events.selected);
    }
}

public class PlayerNameTests : World
{
    PlayerNameManager names;
    TMP_InputField field;

    /// <summary>
    /// Host.Frame after the build lets the name manager's startup code run, so the field and
    /// nickname are filled before any check.
    /// </summary>
    void Start()
    {
        Host.Build(() =>
        {
            names = New<PlayerNameManager>();
            Set(names, "usernameInput", field = New<TMP_InputField>());
        });
        Host.Frame();
    }

    [Fact]
    public void ASavedUsernameFillsTheFieldAndNicknameAndAnEditIsSaved()
    {
        // The saved name has to be in PlayerPrefs before Start, because startup reads it once.
        PlayerPrefs.SetString("username", "Ana");
        Start();
        Assert.Equal("Ana", field.text);
        Assert.Equal("Ana", PhotonNetwork.NickName);

        field.text = "Bo";
        names.OnUsernameInputValueChanged();

        Assert.Equal("Bo", PlayerPrefs.GetString("username"));
        Assert.Equal("Bo", PhotonNetwork.NickName);
    }

    [Fact]
    public void WithoutASavedNameStartMakesATwoDigitPlayerNameAndSavesIt()
    {
        Start();

        // With nothing saved, startup makes a name of the form "Player " plus two digits and
        // writes that same string to the field, PlayerPrefs and the nickname.
        Assert.Matches(@"^Player \d\d$", field.text);
        Assert.Equal(field.text, PlayerPrefs.GetString("username"));
        Assert.Equal(field.text, PhotonNetwork.NickName);
    }
}

public class RoomTests : MenuWorld
{
    Launcher launcher;
    TMP_InputField roomName;
    TMP_Text roomLabel, errorText;
    Transform players, rooms;
    GameObject startButton;
    Menu title, main, error, loading;

    /// <summary>
    /// Wires every private Launcher field by reflection: the room name input, the labels, the two
    /// list containers with their item prefabs, and the start button, which starts hidden.
    /// </summary>
    public RoomTests()
    {
        Host.Build(() =>
        {
            Menu[] menus = Menus("title", "MainMenu", "error", "loading");
            (title, main, error, loading) = (menus[0], menus[1], menus[2], menus[3]);
            launcher = New<Launcher>();
            Set(launcher, "roomNameInputField", roomName = New<TMP_InputField>());
            Set(launcher, "roomNameText", roomLabel = New<TMP_Text>("roomName"));
            Set(launcher, "errorText", errorText = New<TMP_Text>("errorText"));
            Set(launcher, "playerListContent", players = Obj("players").transform);
            Set(launcher, "PlayerListItemPrefab", Item<PlayerListItem>());
            Set(launcher, "roomListContent", rooms = Obj("rooms").transform);
            Set(launcher, "roomListItemPrefab", Item<RoomListItem>());
            Set(launcher, "startGameButton", startButton = Obj("start"));
            startButton.SetActive(false);
        });
        // The frame runs the launcher's startup. The nickname is set afterwards, so every player
        // list shows the same local name.
        Host.Frame();
        PhotonNetwork.NickName = "Ana";
    }

    /// <summary>
    /// Builds a list-item prefab of type T with a TMP_Text added on the same object and assigned to
    /// its private "text" field, so Texts can read each item.
    /// </summary>
    static GameObject Item<T>() where T : MonoBehaviour
    {
        T item = New<T>(typeof(T).Name);
        Set(item, "text", Add<TMP_Text>(item.gameObject));
        return Host.Prefab(item.gameObject);
    }

    [Fact]
    public void CreatingARoomListsThePlayerAndShowsTheStartButtonToTheMaster()
    {
        // Offline mode and an open main menu come from the launcher's startup during the
        // constructor's frame.
        Assert.True(PhotonNetwork.OfflineMode && main.open);
        roomName.text = "Tomb";

        launcher.CreateRoom();

        Assert.Equal("Tomb", PhotonNetwork.roomName);
        Assert.Equal("Single_Player_Room", roomLabel.text);
        Assert.Equal(new[] { "Ana" }, Texts(players));
        Assert.True(startButton.activeSelf);
    }

    [Fact]
    public void AnEmptyRoomNameLabelsTheRoomSinglePlayerAndCreatingAgainOpensTheError()
    {
        launcher.CreateRoom();
        Assert.Equal("Single_Player_Room", roomLabel.text);
        Assert.NotEmpty(PhotonNetwork.PlayerList);

        // A second CreateRoom while already in a room fails. The error menu opens, replacing the
        // main menu, with the "Room Creation Failed:" prefix before the network error.
        launcher.CreateRoom();

        Assert.True(error.open);
        Assert.False(main.open);
        Assert.StartsWith("Room Creation Failed:Operation not allowed", errorText.text);
    }

    [Fact]
    public void SinglePlayerModeCreatesTheSinglePlayerRoom()
    {
        launcher.OfflineMode_For_SinglePlayer();

        Assert.Equal("Single_Player_Room", PhotonNetwork.roomName);
        // The log check expects the word "True" to be logged by the single-player call.
        Assert.Contains("True", Host.Log);
        Assert.Equal(new[] { "Ana" }, Texts(players));
    }

    [Fact]
    public void JoiningAgainListsEachPlayerOnce()
    {
        launcher.CreateRoom();
        Host.Frame();
        // After leaving and joining again, the player list still holds the local player once, so
        // the old list items must be cleared on join.
        launcher.LeaveRoom();
        launcher.OfflineMode_For_SinglePlayer();
        Host.Frame();

        Assert.Equal(new[] { "Ana" }, Texts(players));
    }

    [Fact]
    public void EachJoinCountsTheSpawnNumberFromZero()
    {
        // Starting from 2 shows that a join resets the count. After two more players arrive, the
        // next OnJoinedRoom gives 2 with three players in the room.
        Launcher.myNumberInRoom = 2;
        launcher.CreateRoom();
        Assert.Equal(0, Launcher.myNumberInRoom);

        Host.AddPlayer("Bo");
        Host.AddPlayer("Cy");
        launcher.OnJoinedRoom();
        Assert.Equal(2, Launcher.myNumberInRoom);
    }

    [Fact]
    public void ClickingARoomInTheListJoinsItAndOpensLoading()
    {
        // The second RoomInfo argument marks a room as removed; false here means "Crypt" is
        // listed.
        launcher.OnRoomListUpdate(new List<RoomInfo> { new RoomInfo("Crypt", false) });

        rooms.GetComponentInChildren<RoomListItem>().OnClick();

        Assert.Equal("Crypt", PhotonNetwork.roomName);
        Assert.Equal(new[] { "Ana" }, Texts(players));
        Assert.True(loading.open);
        Assert.False(main.open);
    }

    [Fact]
    public void ClickingARoomWhileInOneOpensTheJoinError()
    {
        launcher.CreateRoom();
        // The click comes while the player is already in a room, so the join fails. The launcher's
        // OnJoinRoomFailed shows the error and the loading menu stays closed.
        launcher.OnRoomListUpdate(new List<RoomInfo> { new RoomInfo("Crypt", false) });

        rooms.GetComponentInChildren<RoomListItem>().OnClick();

        Assert.NotEqual("Crypt", PhotonNetwork.roomName);
        Assert.Contains("OnJoinRoomFailed", Host.Log);
        Assert.True(error.open);
        Assert.False(loading.open);
        Assert.StartsWith("Room Joining Failed:Operation not allowed", errorText.text);
    }

    [Fact]
    public void ARoomListUpdateReplacesOnlyTheRoomsItNamesAndDropsRemovedRooms()
    {
        // A list of A, B marked removed, and C shows only A and C.
        launcher.OnRoomListUpdate(new List<RoomInfo> { new RoomInfo("A", false), new RoomInfo("B", true), new RoomInfo("C", false) });
        Host.Frame();
        Assert.Equal(new[] { "A", "C" }, Texts(rooms));

        // An update that names only C and D keeps A, replaces C and adds D, giving A, C, D.
        launcher.OnRoomListUpdate(new List<RoomInfo> { new RoomInfo("C", false), new RoomInfo("D", false) });
        Host.Frame();
        Assert.Equal(new[] { "A", "C", "D" }, Texts(rooms));

        // Removing A leaves C, D, and the first RoomListItem now holds C's info.
        launcher.OnRoomListUpdate(new List<RoomInfo> { new RoomInfo("A", true) });
        Host.Frame();

        Assert.Equal(new[] { "C", "D" }, Texts(rooms));
        Assert.Equal("C", rooms.GetComponentInChildren<RoomListItem>().info.Name);
    }

    [Fact]
    public void LeavingTheRoomOpensTheTitle()
    {
        launcher.CreateRoom();

        // Leaving empties the player list and opens the title menu, closing loading and the main
        // menu.
        launcher.LeaveRoom();

        Assert.Empty(PhotonNetwork.PlayerList);
        Assert.True(title.open);
        Assert.False(loading.open || main.open);
    }

    [Fact]
    public void AnotherPlayerEnteringIsAddedToTheList()
    {
        launcher.CreateRoom();

        Host.AddPlayer("Bo");

        Assert.Equal(new[] { "Ana", "Bo" }, Texts(players));
    }

    [Fact]
    public void TheStartButtonFollowsTheMasterClient()
    {
        launcher.CreateRoom();
        Player bo = Host.AddPlayer("Bo");

        // The start button follows the master client: it hides when another player becomes master
        // and shows again when the local player does.
        Host.SetMaster(bo);
        Assert.False(startButton.activeSelf);

        Host.SetMaster(PhotonNetwork.LocalPlayer);
        Assert.True(startButton.activeSelf);
    }
}

public class OptionsTests : World
{
    MainMenu_Options options;

    /// <summary>
    /// The dropdown and audio mixer are assigned before the frame because the options startup fills
    /// the dropdown from them.
    /// </summary>
    void Start()
    {
        Host.Build(() =>
        {
            options = New<MainMenu_Options>();
            options.resolution = New<TMP_Dropdown>();
            options.audioMixer = new AudioMixer();
        });
        Host.Frame();
    }

    [Fact]
    public void TheDropdownListsTheResolutionsWithTheCurrentOneSelected()
    {
        Start();

        // The current resolution is the last of the three, so index 2 is both the stored value and
        // the one shown.
        Assert.Equal(new[] { "1280 x 720", "1600 x 900", "1920 x 1080" }, options.resolution.options);
        Assert.Equal(2, options.resolution.value);
        Assert.Equal(2, options.resolution.shown);
    }

    [Theory]
    [InlineData(1024, 0)]
    [InlineData(1280, 2)]
    public void WithoutAMatchTheFirstEntryIsSelectedAndOfEqualSizesTheLast(int currentWidth, int selected)
    {
        // Two identical 1280 x 720 entries. Width 1024 matches neither, so index 0 is selected.
        // Width 1280 matches both, and the later one, index 2, is kept.
        Screen.all = new[] { new Resolution(1280, 720), new Resolution(1600, 900), new Resolution(1280, 720) };
        Screen.SetResolution(currentWidth, 720, true);

        Start();

        Assert.Equal(selected, options.resolution.value);
    }

    [Fact]
    public void TheSettersChangeResolutionVolumeSensitivityQualityAndFullscreen()
    {
        Start();

        options.SetFullscreen(false);
        options.SetResolution(0);
        options.SetVolume(-20f);
        options.ChangeMouseSensitivity(35f);
        options.SetQuality(3);

        // SetResolution(0) picks the first listed resolution, and the sensitivity value also shows
        // up in the log.
        Assert.Equal("1280 x 720", Screen.currentResolution.ToString());
        Assert.False(Screen.fullScreen);
        Assert.Equal(-20f, options.audioMixer.values["Volume"]);
        Assert.Equal(35f, MainMenu_Options.mouseSensitivity);
        Assert.Contains("35", Host.Log);
        Assert.Equal(3, QualitySettings.level);
    }
}

public class MenuEffectTests : World
{
    [Fact]
    public void FadeInTurnsItsImageOffAfterThreeSecondsAndFadeoutTurnsItBackOn()
    {
        Manu_Fade_in fade = null;
        Host.Build(() =>
        {
            // An Animator is added on the fade object itself, separate from the Image it turns
            // off.
            fade = New<Manu_Fade_in>();
            Add<Animator>(fade.gameObject);
            fade.image = New<Image>();
        });
        // At 2.9 seconds the fade-in flag is set and the image is still on; by 3.1 seconds the
        // image has been turned off.
        Host.Run(2.9f);
        Assert.True(fade.animator.GetBool("Menu_Fade_in"));
        Assert.True(fade.image.enabled);
        Host.Run(0.2f);
        Assert.False(fade.image.enabled);

        // fadeout turns the image back on and swaps the flags: the fade-out flag is set and the
        // fade-in flag is cleared.
        fade.fadeout();

        Assert.True(fade.image.enabled);
        Assert.True(fade.animator.GetBool("Menu_Fade_out"));
        Assert.False(fade.animator.GetBool("Menu_Fade_in"));
    }

    [Fact]
    public void StartTextFadesInOnWaking()
    {
        Game_start_text_fade_in text = null;
        Host.Build(() => (text = New<Game_start_text_fade_in>()).animator = New<Animator>());

        Assert.True(text.animator.GetBool("Game_start_text_fade_in"));
    }

    [Fact]
    public void OpeningTextClearsItsTriggerAndFadesOutAfterThreeSeconds()
    {
        opening_text_fade_out text = null;
        Host.Build(() => Wire(text = New<opening_text_fade_out>()));
        // The trigger is set by the test so the check can see the script clear it before the
        // three-second mark.
        text.animator1.SetTrigger("text_fade_out");

        Host.Run(2.9f);
        Assert.Empty(text.animator1.triggers);
        Assert.False(text.animator2.GetBool("text_fade_out"));
        // Past three seconds both animators carry the text_fade_out flag.
        Host.Run(0.2f);

        Assert.True(text.animator1.GetBool("text_fade_out") && text.animator2.GetBool("text_fade_out"));
    }

    [Fact]
    public void TheMenuLightSwingsBetweenItsBoundsAndHoldsAtEach()
    {
        Menu_light_flicker flicker = null;
        Host.Build(() =>
        {
            flicker = New<Menu_light_flicker>();
            flicker.lit = New<Light>();
            (flicker.lit_Intesity_min, flicker.lit_Intesity_max, flicker.luminositySteps, flicker.WaitDuration) = (0.5f, 2f, 1f, 0.5f);
        });
        var seen = new List<float>();
        for (int i = 0; i < 200; i++)
        {
            Host.Frame();
            seen.Add(flicker.lit.intensity);
        }

        // The small margin around 0.5 and 2 allows a step to stop just past a bound before it is
        // held there.
        Assert.All(seen, v => Assert.InRange(v, 0.47f, 2.03f));
        Assert.True(seen.Max() >= 1.99f && seen.Min() <= 0.51f);
        // 25 to 27 frames at each extreme matches the 0.5 second WaitDuration at the 0.02 second
        // frame the movement tests imply (50 frames move a 4-speed walker 4 units).
        Assert.InRange(seen.Count(v => v == seen.Max()), 25, 27);
        Assert.InRange(seen.Count(v => v == seen.Min()), 25, 27);
    }

    [Fact]
    public void TheTorchSoundStartsAfterOneSecond()
    {
        Menu_torch_volume_increase torch = null;
        Host.Build(() => torch = Wire(New<Menu_torch_volume_increase>()));

        // 0.98 and then 0.04 more bracket the one-second delay before the torch audio starts.
        Host.Run(0.98f);
        Assert.False(torch.audiosource.isPlaying);
        Host.Run(0.04f);

        Assert.True(torch.audiosource.isPlaying);
    }

    [Fact]
    public void ChangeVolumeLowersTorchesAndMusicThenFadesOutAndSwapsThePages()
    {
        ChangeSceneButton button = null;
        Host.Build(() => button = Wire(New<ChangeSceneButton>()));
        // Image and open page start off so that each later change can be seen.
        button.image.enabled = false;
        button.openpage.SetActive(false);
        Host.Frame();

        button.ChangeVolume1();
        // After one second the torches are silent and the music is about halfway down, while the
        // fade image is still off.
        Host.Run(1f);
        Assert.Equal(0f, button.Torches.volume);
        Assert.InRange(button.Music.volume, 0.45f, 0.55f);
        Assert.False(button.image.enabled);

        // At 1.9 seconds the fade-out is running and the closing page is still shown.
        Host.Run(0.9f);
        Assert.True(button.image.enabled);
        Assert.True(button.animator.GetBool("Menu_Fade_out"));
        Assert.False(button.animator.GetBool("Menu_Fade_in"));
        Assert.True(button.closepage.activeSelf);
        // By 2.9 seconds the pages have swapped: the open page is shown and the closing page
        // hidden.
        Host.Run(1f);

        Assert.True(button.openpage.activeSelf);
        Assert.False(button.closepage.activeSelf);
    }
}

public class StartGameTests : World
{
    [Fact]
    public void StargameHidesTheCursorAndLoadsBuildIndexOne()
    {
        // The stargame component sits in build index 0, and "Level" is build index 1.
        Host.AddScene("Menu", () => New<stargame>());
        Host.AddScene("Level", () => Obj("level"));
        SceneManager.LoadScene(0);
        Host.Frame();

        // The first frame runs the scene load and the second lets stargame start, which hides the
        // cursor, logs "gameStarting" and loads index 1.
        Host.Frame();

        Assert.Equal("Level", SceneManager.active.name);
        Assert.False(Cursor.visible);
        Assert.Contains("gameStarting", Host.Log);
    }
}
