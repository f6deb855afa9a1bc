/*
 * Lowers a single wall on all clients when anything enters the trigger. The entry broadcasts
 * TRIGGER1_U and plays the sound only on the client that detected it. The RPC drops the wall and
 * disables this trigger's collider everywhere.
 */
using UnityEngine;
using Photon.Pun;

public class Zone2_Trigger1_U : MonoBehaviour
{
    [Header("Zone2_Trigger1_U")]
    public AudioSource audiosource;
    [SerializeField]
    private Animator animator1;
    public PhotonView PV;

    private void Start()
    {
        animator1.ResetTrigger("A_Wall_Down");
        gameObject.GetComponent<BoxCollider>().enabled = true;
    }

    private void OnTriggerEnter(Collider other)
    {
        PV.RPC("TRIGGER1_U", RpcTarget.All);
        audiosource.Play();
    }

    [PunRPC]
    public void TRIGGER1_U()
    {
        
        animator1.SetBool("A_Wall_Down", true);
        gameObject.GetComponent<BoxCollider>().enabled = false;
        
    }
}
