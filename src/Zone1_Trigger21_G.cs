/*
 * Raises one wall for every client when any collider enters. Start clears the animator trigger and
 * re-enables the BoxCollider; the RPC, which runs on all clients, sets the bool and turns that
 * collider off again.
 */
using UnityEngine;
using Photon.Pun;

public class Zone1_Trigger21_G : MonoBehaviour
{
    [SerializeField] private Animator animator1;
    public AudioSource audiosource;

    public PhotonView PV;

    private void Start()
    {
        animator1.ResetTrigger("A_Wall_Up");
        gameObject.GetComponent<BoxCollider>().enabled = true;
    }

    private void OnTriggerEnter(Collider other)
    {
        PV.RPC("TRIGGER19", RpcTarget.All);
        audiosource.Play();
    }
    

    [PunRPC]
    public void TRIGGER19()
    {
        animator1.SetBool("A_Wall_Up", true);
        gameObject.GetComponent<BoxCollider>().enabled = false;
    }
}
