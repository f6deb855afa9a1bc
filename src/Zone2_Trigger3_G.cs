/*
 * Opens two doors on every client when anything enters the trigger. Entry broadcasts TRIGGER3,
 * which sets both door bools. The sound plays only on the client that detected the entry.
 */
using UnityEngine;
using Photon.Pun;

public class Zone2_Trigger3_G : MonoBehaviour
{
    [SerializeField]
    private Animator animator1;

    [SerializeField]
    private Animator animator2;


    public AudioSource audiosource;
    public PhotonView PV;

    private void Start()
    {
        gameObject.GetComponent<BoxCollider>().enabled = true;
        animator1.ResetTrigger("Door_Open_NotFlex");
        animator2.ResetTrigger("Door_Open_2_NotFlex");
    }

    private void OnTriggerEnter(Collider other)
    {
        PV.RPC("TRIGGER3", RpcTarget.All);
        audiosource.Play();
        // Only the detecting client turns its collider off here; the RPC does not touch it on the
        // other clients.
        gameObject.GetComponent<BoxCollider>().enabled = false;
    }

    [PunRPC]
    public void TRIGGER3()
    {
        animator1.SetBool("Door_Open_NotFlex", true);
        animator2.SetBool("Door_Open_2_NotFlex", true);
    }
}
