/*
 * On entry the sender sends TRIGGER7_G2 to all players and plays the sound itself; each client
 * then turns off this box trigger and sets A_Wall_Up. While collider_1 stays true, only the first
 * branch runs, because it clears collider_2 first.
 */
using Photon.Pun;
using UnityEngine;
using UnityEngine.SocialPlatforms;

/// <summary>
/// Raises one wall for every client. Both flags start true, so an entry sends one RPC.
/// </summary>
public class Zone1_Trigger7_G2 : MonoBehaviour
{
    [SerializeField] private Animator animator1;


    public AudioSource audiosource;
    public AudioClip collectedSound;

    public PhotonView PV;

    public Collider collider1;
    private bool collider_1 = true;

    public Collider collider2;
    private bool collider_2 = true;



    void Start()
    {
        animator1.ResetTrigger("A_Wall_Up");
        GetComponent<BoxCollider>().enabled = true;
    }

    void OnTriggerEnter(Collider other)
    {
        if (collider_1 == true)
        {
            PV.RPC("TRIGGER7_G2", RpcTarget.All);
            audiosource.Play();
            collider_2 = false;
        }
        if (collider_2 == true)
        {
            PV.RPC("TRIGGER7_G2", RpcTarget.All);
            audiosource.Play();
            collider_1 = false;
        }

    }
    [PunRPC] //RPC
    public void TRIGGER7_G2()
    {
        // Runs on every receiving client, so the box trigger ends disabled for all players once
        // the RPC arrives.
        GetComponent<BoxCollider>().enabled = false;
        animator1.SetBool("A_Wall_Up", true);
        GetComponent<BoxCollider>().enabled = false;
    }
}
