/*
 * Lowers a wall for all players when the local player enters while holding at least one emerald
 * pre-opener key.
 */
using UnityEngine;
using Photon.Pun;

public class Zone3_Trigger2_U : MonoBehaviour
{

[SerializeField] private Animator animator1;
    public AudioSource audiosource;
    public PhotonView PV;
    private void Start()
    {   animator1.ResetTrigger("A_Wall_Down_10y"); 
        this.gameObject.GetComponent<BoxCollider>().enabled=true;
    }
    void OnTriggerEnter(Collider other)
    {
        if (PlayerController.IsLocalPlayer(other) && PlayerStats.EMERALD_Pre_opener_key >=1 )
        {
            // The RPC runs on every client, including this one. So every client disables the
            // trigger and subtracts one from its own static PlayerStats.EMERALD_Pre_opener_key.
            PV.RPC("Z3_TRIGGER_U2", RpcTarget.All);
            audiosource.Play();
        }
    }
    [PunRPC]
    public void Z3_TRIGGER_U2()
    {
        animator1.SetBool("A_Wall_Down_10y",true);
        this.gameObject.GetComponent<BoxCollider>().enabled=false; 
        PlayerStats.EMERALD_Pre_opener_key -=1;        
    }
}
