using Photon.Pun;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The build list, each scene built in code with the objects the flow from the main menu to the
/// level, the loading screen and back touches (build them inside Host.Build, as a scene load does).
/// The fields keep what the last built scenes hold that a host types into, clicks or reads.
/// </summary>
public static partial class Scenes
{
    public static TMP_InputField UsernameInput, RoomNameInput;
    public static TMP_Text RoomNameText, ErrorText;
    public static Transform RoomListContent, PlayerListContent;
    /// <summary>The start button, and the inactive object its click activates.</summary>
    public static GameObject StartGameButton, GameStarter;
    /// <summary>The level's clock, EndGame's base counter (PauseMenu's F1 overlay shows it).</summary>
    public static TextMeshProUGUI Clock;

    /// <summary>
    /// Index 0 the main menu, 1 the level, then the scenes the scripts load by name; and the
    /// player's prefabs.
    /// </summary>
    public static void Register()
    {
        Host.AddScene("MainMenu", () => MainMenu());
        Host.AddScene("Level", () => Level());
        Host.AddScene("Tutorial_scene", () => { });
        Host.AddScene("Loading_Scene", () => LoadingScene());
        Host.AddScene("ScoreMenu_SinglePlayer", () => { });
        Host.AddScene("ScoreMenu_MultiPlayer", () => { });
        RegisterPlayerPrefabs();
    }

    /// <summary>
    /// The menus "title" (open), "MainMenu" (name and room fields, room label, room and player
    /// lists, start button), "loading" and "error"; the Launcher, PlayerNameManager, RoomManager,
    /// the EventSystem and the start button's stargame object.
    /// </summary>
    public static Launcher MainMenu()
    {
        var canvas = new GameObject("Canvas");
        canvas.AddComponent<Canvas>();
        Menu title = MenuPage(canvas, "title", true), mainMenu = MenuPage(canvas, "MainMenu", false);
        Menu loading = MenuPage(canvas, "loading", false), error = MenuPage(canvas, "error", false);
        Set(new GameObject("MenuManager").AddComponent<MenuManager>(), "menus", new[] { title, mainMenu, loading, error });
        GameObject main = mainMenu.gameObject;

        var names = new GameObject("PlayerNameManager").AddComponent<PlayerNameManager>();
        Set(names, "usernameInput", UsernameInput = Child(main, "UsernameInput").AddComponent<TMP_InputField>());

        StartGameButton = Child(main, "StartGameButton");
        StartGameButton.SetActive(false);
        GameStarter = new GameObject("GameStarter");
        GameStarter.SetActive(false);
        GameStarter.AddComponent<stargame>();

        var launcher = new GameObject("Launcher").AddComponent<Launcher>();
        Set(launcher, "roomNameInputField", RoomNameInput = Child(main, "RoomNameInput").AddComponent<TMP_InputField>());
        Set(launcher, "errorText", ErrorText = Child(error.gameObject, "ErrorText").AddComponent<TextMeshProUGUI>());
        Set(launcher, "roomNameText", RoomNameText = Child(main, "RoomNameText").AddComponent<TextMeshProUGUI>());
        Set(launcher, "roomListContent", RoomListContent = Child(main, "RoomList").transform);
        Set(launcher, "roomListItemPrefab", ListItem<RoomListItem>("RoomListItem"));
        Set(launcher, "playerListContent", PlayerListContent = Child(main, "PlayerList").transform);
        Set(launcher, "PlayerListItemPrefab", ListItem<PlayerListItem>("PlayerListItem"));
        Set(launcher, "startGameButton", StartGameButton);

        new GameObject("RoomManager").AddComponent<RoomManager>();
        new GameObject("EventSystem").AddComponent<EventSystem>();
        return launcher;
    }

    /// <summary>
    /// Four spawn points, the end zone's EndGame (far from the spawn points) with the clock, and
    /// the PauseMenu with its closed pause page and F1 overlay.
    /// </summary>
    public static EndGame Level()
    {
        SpawnPoints(4);
        var canvas = new GameObject("HUD");
        canvas.AddComponent<Canvas>();
        var counter = Child(canvas, "BaseCounter");
        Clock = counter.AddComponent<TextMeshProUGUI>();
        var end = Child(canvas, "EndCounter");

        var zone = new GameObject("EndZone");
        zone.transform.position = new Vector3(0, 1, 100);
        zone.AddComponent<BoxCollider>();
        var clock = zone.AddComponent<EndGame>();
        clock.C_ollider1 = EndWall(zone, 1);
        clock.C_ollider2 = EndWall(zone, 2);
        clock.C_ollider3 = EndWall(zone, 3);
        clock.C_ollider4 = EndWall(zone, 4);
        clock.greyFade_in = canvas.AddComponent<Animator>();
        clock.anim = zone.AddComponent<Animator>();
        clock.end_game_counter = end;
        clock.end_counter_text = end.AddComponent<TextMeshProUGUI>();
        clock.secondsLeft = 10;
        clock.base_counter_text = Clock;
        Set(clock, "Base_counter_display", counter);
        clock.countdown_bep = zone.AddComponent<AudioSource>();
        clock.audioclip1 = new AudioClip { name = "end" };

        var pause = new GameObject("PauseMenu").AddComponent<PauseMenu>();
        pause.pauseMenuUI = Child(canvas, "PausePage");
        pause.pauseMenuUI.SetActive(false);
        Set(pause, "myAnimationController", pause.pauseMenuUI.AddComponent<Animator>());
        pause.canvas = canvas.GetComponent<Canvas>();
        pause.base_time_counter = counter;
        pause.cam = Child(canvas, "OverlayCamera").AddComponent<Camera>();
        return clock;
    }

    /// <summary>The loading and end screen: Load_0_Scene with its text.</summary>
    public static Load_0_Scene LoadingScene()
    {
        var screen = new GameObject("LoadingScreen").AddComponent<Load_0_Scene>();
        screen.text = screen.gameObject.AddComponent<TextMeshProUGUI>();
        screen.text.text = "Loading...";
        return screen;
    }

    static Menu MenuPage(GameObject canvas, string name, bool open)
    {
        var menu = Child(canvas, name + "Menu").AddComponent<Menu>();
        menu.menuName = name;
        menu.open = open;
        menu.gameObject.SetActive(open);
        return menu;
    }

    static GameObject ListItem<T>(string name) where T : MonoBehaviour
    {
        var item = Host.Prefab(new GameObject(name));
        Set(item.AddComponent<T>(), "text", item.AddComponent<TextMeshProUGUI>());
        return item;
    }

    static Collider EndWall(GameObject zone, int number)
    {
        var wall = Child(zone, "EndWall" + number).AddComponent<BoxCollider>();
        wall.enabled = false;
        return wall;
    }
}
