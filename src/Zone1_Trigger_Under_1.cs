/*
 * Lowers a wall for all players on entry. The box trigger is disabled only on the entering client,
 * because the RPC just sets A_Wall_Down_10y, so other clients' copies stay armed.
 */
using Photon.Pun;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class Zone1_Trigger_Under_1 : MonoBehaviour
{
    [SerializeField] private Animator animator1;


    public AudioSource audiosource;

    

    public PhotonView PV;



    void Start()
    {
        animator1.ResetTrigger("A_Wall_Down_10y");
        GetComponent<BoxCollider>().enabled = true;

    }

    void OnTriggerEnter(Collider other)
    {
        PV.RPC("TRIGGER1", RpcTarget.All);
        audiosource.Play();
        GetComponent<BoxCollider>().enabled = false;
    }
    [PunRPC] //RPC
    public void TRIGGER1()
    {
        animator1.SetBool("A_Wall_Down_10y", true);
    }

}
