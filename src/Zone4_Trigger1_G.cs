/*
 * Swaps two walls for every player when any collider enters. TRIGGER14 runs on all clients through
 * Photon: it raises animator1's wall, lowers animator2's wall, disables the trigger and destroys
 * this object 10 s later.
 */
using UnityEngine;
using Photon.Pun;

public class Zone4_Trigger1_G : MonoBehaviour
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
        animator1.SetBool("A_Wall_Up",true);
        animator2.SetBool("A_Wall_Down",true);
        this.gameObject.GetComponent<BoxCollider>().enabled=false; 
        Destroy(this.gameObject, 10);
    }
}
