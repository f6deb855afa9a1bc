/*
 * Drops a stone for all players. Any collider entering calls TRIGGER18 on every client through
 * Photon, which sets the animator bool and disables the trigger there.
 */
using UnityEngine;
using Photon.Pun;

public class Stone_Falling : MonoBehaviour
{
    [SerializeField] private Animator animator;
    public AudioSource audiosource;
    public PhotonView PV;
    private void Start()
    {   animator.ResetTrigger("1_zone_Trap_Falling_Stone"); 
        this.gameObject.GetComponent<BoxCollider>().enabled=true;
    }
    void OnTriggerEnter(Collider other)
    {
        PV.RPC("TRIGGER18",RpcTarget.All);
        // The sound plays only on the client that detected the entry; the RPC does not play it.
        audiosource.Play();
    }
    [PunRPC]
    public void TRIGGER18()
    {
        animator.SetBool("1_zone_Trap_Falling_Stone",true);
        this.gameObject.GetComponent<BoxCollider>().enabled=false; 
    }
}
