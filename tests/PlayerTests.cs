using UnityEngine;
using Xunit;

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
}

public class SpawnTests : World
{
    [Fact]
    public void LoadingTheLevelSpawnsTheManagerThenTheControllerAtItsSpawnPoint()
    {
        SpawnManager spawns = null;
        Host.AddScene("menu", () => New<RoomManager>());
        Host.AddScene("level", () => spawns = Scenes.SpawnPoints(4));
        Scenes.RegisterPlayerPrefabs();
        Photon.Pun.PhotonNetwork.OfflineMode = true;
        Photon.Pun.PhotonNetwork.CreateRoom("tomb");
        Launcher.myNumberInRoom = 2;
        UnityEngine.SceneManagement.SceneManager.LoadScene(0);
        Host.Frame();

        Photon.Pun.PhotonNetwork.LoadLevel(1);
        Host.Frame();
        Host.Frame();

        var player = Object.FindObjectOfType<PlayerController>();
        Assert.Equal(spawns.spawnpoints[2].transform.position.x, player.transform.position.x);
        Assert.Same(PlayerManager.LocalInstance, Get<PlayerManager>(player, "playerManager"));
        Assert.Same(player.gameObject, PlayerManager.LocalInstance.controller);
        Assert.Single(Object.FindObjectsOfType<RoomManager>());
    }
}
