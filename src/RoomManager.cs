/*
 * Keeps a single RoomManager across scene loads and spawns the networked PlayerManager when the
 * scene with build index 1 loads. A second copy destroys itself in Start if Instance is already
 * set.
 */
using UnityEngine;
using Photon.Pun;
using UnityEngine.SceneManagement;


public class RoomManager : MonoBehaviourPunCallbacks

{
    public static RoomManager Instance;

    PlayerManager playerManager;

    //Do not destroy on load


    void Start()
    {

        if (Instance)
        {
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(gameObject);
        Instance = this;

    }


    public override void OnEnable()
    {
        base.OnEnable();
        SceneManager.sceneLoaded += OnSceneLoaded;
    }

    public override void OnDisable()
    {
        base.OnDisable();
        SceneManager.sceneLoaded -= OnSceneLoaded;
    }

    public void OnSceneLoaded(Scene scene, LoadSceneMode loadSceneMode) 
    {
        // Every client that loads scene 1 spawns its own PlayerManager.
        if (scene.buildIndex == 1) 
        {
            Debug.Log("buildIndex");
            PhotonNetwork.Instantiate(System.IO.Path.Combine("PhotonPrefabs", "PlayerManager"), Vector3.zero, Quaternion.identity);

        }

        // Scene 0 matches neither check, so nothing happens there.
        if (scene.buildIndex > 1)
        {

            Debug.Log($"ErrorInBuildIndex: {scene.buildIndex}");

        }
    }
}
