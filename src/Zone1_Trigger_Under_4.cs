/*
 * Lowers one wall for all players on entry. Only the entering client disables its box trigger,
 * since the RPC just sets A_Wall_Down_10y.
 */
using Photon.Pun;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class Zone1_Trigger_Under_4 : MonoBehaviour
{
    [SerializeField] private Animator animator1;


    public AudioSource audiosource;

    

    public PhotonView PV;



    void Start()
    {
        animator1.ResetTrigger("A_Wall_Down_10y");
    }

    void OnTriggerEnter(Collider other)
    {
        PV.RPC("TRIGGER_U2", RpcTarget.All);
        audiosource.Play();
        GetComponent<BoxCollider>().enabled = false;
    }
    [PunRPC] //RPC
    public void TRIGGER_U2()
    {
        animator1.SetBool("A_Wall_Down_10y", true);
    }
}
