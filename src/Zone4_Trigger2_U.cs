/*
 * Swaps two walls for every player when any collider enters. TRIGGER14 runs on all clients through
 * Photon: it lowers animator1's wall, raises animator2's wall, disables the trigger and destroys
 * this object 10 s later.
 */
using UnityEngine;
using Photon.Pun;

public class Zone4_Trigger2_U : MonoBehaviour
{
    [SerializeField] private Animator animator1;
    [SerializeField] private Animator animator2;
    public AudioSource audiosource1;     
    public PhotonView PV;

    void OnTriggerEnter(Collider other)
    {        
        PV.RPC("TRIGGER14",RpcTarget.All);
        audiosource1.Play();
    }
    [PunRPC]
    public void TRIGGER14()
    {
        animator1.SetBool("A_Wall_Down",true);
        animator2.SetBool("A_Wall_Up",true);
        this.gameObject.GetComponent<BoxCollider>().enabled=false; 
        Destroy(this.gameObject, 10);
    }
}
