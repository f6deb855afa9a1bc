/*
 * Raises a wall for all players when the local player enters while holding at least one rubin
 * pre-opener key.
 */
using UnityEngine;
using Photon.Pun;

public class Zone3_Trigger3_U : MonoBehaviour
{

[SerializeField] private Animator animator1;
    public AudioSource audiosource;
    public PhotonView PV;
    private void Start()
    {   animator1.ResetTrigger("A_Wall_Up"); 
        this.gameObject.GetComponent<BoxCollider>().enabled=true;
    }
    void OnTriggerEnter(Collider other)
    {
        if (PlayerController.IsLocalPlayer(other) && PlayerStats.RUBIN_Pre_opener_key >=1 )
        {
            // Every client runs the RPC. Each one disables the trigger and takes one from its own
            // static PlayerStats.RUBIN_Pre_opener_key.
            PV.RPC("Z3_TRIGGER_U3", RpcTarget.All);
            audiosource.Play();
        }
    }
    [PunRPC]
    public void Z3_TRIGGER_U3()
    {
        animator1.SetBool("A_Wall_Up",true);
        this.gameObject.GetComponent<BoxCollider>().enabled=false; 
        PlayerStats.RUBIN_Pre_opener_key -=1;     
    }
}
