/*
 * Raises one wall for every client on entry. The entering client also disables its own box trigger
 * locally, while the RPC only sets A_Wall_Up, so other clients keep their triggers enabled.
 */
using Photon.Pun;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class Zone1_Trigger7_G1 : MonoBehaviour
{
    [SerializeField] private Animator animator1;


    public AudioSource audiosource;
    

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
            PV.RPC("TRIGGER7", RpcTarget.All);
            audiosource.Play();
            GetComponent<BoxCollider>().enabled = false;
            // Clearing collider_2 here makes the next if false, so one entry sends one RPC.
            collider_2 = false;
        }
        if (collider_2 == true)
        {
            PV.RPC("TRIGGER7", RpcTarget.All);
            audiosource.Play();
            collider_1 = false;
        }

    }
    [PunRPC] //RPC
    public void TRIGGER7()
    {
        animator1.SetBool("A_Wall_Up", true);
    }
}
