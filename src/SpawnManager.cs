/*
 * Gathers all Spawnpoint children in Awake and exposes them through the static Instance that
 * PlayerManager reads. GetSpawnpoint moves SpawnPlayerIndex up by one and wraps it back to 0.
 */
using UnityEngine;
using Photon.Pun;

public class SpawnManager : MonoBehaviour


{


    public static SpawnManager Instance;



    public Spawnpoint[] spawnpoints;
    PhotonView PV;
    public int SpawnPlayerIndex;
  

    void Awake()
    {
        Instance = this;
        PV = GetComponent<PhotonView>();



        spawnpoints = GetComponentsInChildren<Spawnpoint>();
    }




    void Start()
    {
        FindObjectsOfType<SpawnManager>();
    }


    public void GetSpawnpoint()
    {
        // Example with 4 points: the index goes 1, 2, 3, 4, then 0, so it can equal the array
        // length.
        if (SpawnPlayerIndex < spawnpoints.Length)
        {
            SpawnPlayerIndex = SpawnPlayerIndex + 1;
        }
        else
        {
            SpawnPlayerIndex = 0;
        }
    }
}
