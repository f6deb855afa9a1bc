/*
 * Lowers a wall for all players on entry and destroys this object on every client 10 seconds after
 * the RPC. Until then, the box trigger is disabled only on the entering client.
 */
using Photon.Pun;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class Zone1_Trigger_Under_3 : MonoBehaviour
{
    [SerializeField] private Animator animator2;


    public AudioSource audiosource;

    

    public PhotonView PV;



    void Start()
    {
        animator2.ResetTrigger("A_Wall_Down_10y");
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
        animator2.SetBool("A_Wall_Down_10y", true);
        Destroy(gameObject, 10f);
    }
}
