using UnityEngine;
using Xunit;

public class MenuTests : World
{
    MenuManager manager;
    Menu title, main, error;

    public MenuTests()
    {
        Host.Build(() =>
        {
            manager = New<MenuManager>();
            title = MakeMenu("title");
            main = MakeMenu("MainMenu");
            error = MakeMenu("error");
            Set(manager, "menus", new[] { title, main, error });
        });
    }

    Menu MakeMenu(string name)
    {
        Menu menu = New<Menu>(name);
        menu.menuName = name;
        menu.gameObject.SetActive(false);
        return menu;
    }

    [Fact]
    public void OpenMenuByNameOpensThatMenuAndClosesTheOpenOnes()
    {
        manager.OpenMenu("title");
        MenuManager.Instance.OpenMenu("MainMenu");

        Assert.True(main.open && main.gameObject.activeSelf);
        Assert.False(title.open || title.gameObject.activeSelf);
        Assert.False(error.gameObject.activeSelf);
    }
}

public class TitleMenuTests : World
{
    [Fact]
    public void TitleMenuSelectsPlayButtonOneAndAHalfSecondsAfterStart()
    {
        A_TitleMenu titleMenu = null;
        GameObject play = null;
        UnityEngine.EventSystems.EventSystem events = null;
        Host.Build(() =>
        {
            events = New<UnityEngine.EventSystems.EventSystem>();
            titleMenu = New<A_TitleMenu>();
            titleMenu.TitleMenu = Obj("title");
            titleMenu.OptionsMenu = Obj("options");
            titleMenu.OptionsMenu.SetActive(false);
            play = titleMenu.PlayButton = Obj("PlayButton");
            titleMenu.ApplyButton = Obj("ApplyButton");
        });

        Host.Run(1.4f);
        Assert.Null(events.selected);
        Host.Run(0.2f);
        Assert.Same(play, events.selected);
    }
}

public class RoomTests : World
{
    Launcher launcher;
    TMPro.TMP_InputField roomName;
    TMPro.TMP_Text roomLabel, errorText;
    GameObject playerList, startButton;
    Menu main, error;

    public RoomTests()
    {
        Host.Build(() =>
        {
            var manager = New<MenuManager>();
            main = New<Menu>("MainMenu");
            main.menuName = "MainMenu";
            error = New<Menu>("error");
            error.menuName = "error";
            Set(manager, "menus", new[] { main, error });
            launcher = New<Launcher>();
            Set(launcher, "roomNameInputField", roomName = New<TMPro.TMP_InputField>());
            Set(launcher, "roomNameText", roomLabel = New<TMPro.TMP_Text>("roomName"));
            Set(launcher, "errorText", errorText = New<TMPro.TMP_Text>("errorText"));
            Set(launcher, "playerListContent", (playerList = Obj("players")).transform);
            var item = New<PlayerListItem>("PlayerListItem");
            Set(item, "text", Add<TMPro.TMP_Text>(item.gameObject));
            Set(launcher, "PlayerListItemPrefab", Host.Prefab(item.gameObject));
            Set(launcher, "startGameButton", startButton = Obj("start"));
            startButton.SetActive(false);
        });
        Host.Frame();
        Photon.Pun.PhotonNetwork.NickName = "Ana";
    }

    [Fact]
    public void CreatingARoomListsThePlayerAndShowsTheStartButtonToTheMaster()
    {
        roomName.text = "Tomb";
        launcher.CreateRoom();

        Assert.Equal("Tomb", Photon.Pun.PhotonNetwork.roomName);
        Assert.Equal("Ana", Assert.Single(playerList.transform.GetComponentsInChildren<TMPro.TMP_Text>()).text);
        Assert.True(startButton.activeSelf);
        Assert.True(main.open);
    }

    [Fact]
    public void AnEmptyRoomNameLabelsTheRoomSinglePlayerAndCreatingAgainOpensTheError()
    {
        launcher.CreateRoom();
        Assert.Equal("Single_Player_Room", roomLabel.text);

        launcher.CreateRoom();

        Assert.True(error.open);
        Assert.False(main.open);
        Assert.StartsWith("Room Creation Failed:", errorText.text);
        Assert.True(errorText.text.Length > "Room Creation Failed:".Length);
    }
}
