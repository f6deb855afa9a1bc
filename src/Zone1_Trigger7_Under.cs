/*
 * Sets A_Wall_Down_10y for all players on entry, and the RPC disables the box trigger on every
 * client.
 */
using Photon.Pun;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class Zone1_Trigger7_Under : MonoBehaviour
{
    [SerializeField] private Animator animator1;


    public AudioSource audiosource;
    

    public PhotonView PV;

    private int RanNum;

    void Start()
    {
        animator1.ResetTrigger("A_Wall_Down_10y");
        GetComponent<BoxCollider>().enabled = true;

    }

    void OnTriggerEnter(Collider other)
    {
        // RanNum is never assigned in this class, so it stays 0 and the check 0 < 2 lets every
        // entry through.
        if (RanNum < 2)
        {
            PV.RPC("Trigger7_Under", RpcTarget.All);
            audiosource.Play();
            return;
        }
    }

    [PunRPC] //RPC
    public void Trigger7_Under()
    {
        animator1.SetBool("A_Wall_Down_10y", true);
        GetComponent<BoxCollider>().enabled = false;
    }

}
