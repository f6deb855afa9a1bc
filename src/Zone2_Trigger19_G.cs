/*
 * Raises a wall on every client through the TRIGGER19 RPC when anything enters the trigger while
 * the local EMERALD_Pre_opener_key is at least 1. The key count is only read here and is never
 * lowered, and who entered is not checked.
 */
using UnityEngine;
using Photon.Pun;
public class Zone2_Trigger19_G : MonoBehaviour
{
    
    [SerializeField]
    private Animator animator1;

    
    
    public AudioSource audiosource1;
    public PhotonView PV;

    private void Start()
    {
        animator1.ResetTrigger("A_Wall_Up");
        gameObject.GetComponent<BoxCollider>().enabled = true;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (PlayerStats.EMERALD_Pre_opener_key >= 1)
        {
            PV.RPC("TRIGGER19", RpcTarget.All);
            audiosource1.Play();
        }
    }

    [PunRPC]
    public void TRIGGER19()
    {
        animator1.SetBool("A_Wall_Up", true);
        gameObject.GetComponent<BoxCollider>().enabled = false;

    }
}
