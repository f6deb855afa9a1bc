/*
 * Lowers a wall for all players when any collider enters. The RPC sets "A_Wall_Down_10y" and
 * disables the trigger on every client, while the sound plays only on the client that saw the
 * entry.
 */
using UnityEngine;
using Photon.Pun;

public class Zone3_Trigger5_U : MonoBehaviour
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
        PV.RPC("Z3_TRIGGER_U5", RpcTarget.All);
        audiosource.Play();
    }
    [PunRPC]
    public void Z3_TRIGGER_U5()
    {
        animator1.SetBool("A_Wall_Down_10y",true);
        this.gameObject.GetComponent<BoxCollider>().enabled=false; 
    }
}
