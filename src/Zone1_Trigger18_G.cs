/*
 * Raises one wall on every client when any collider enters: the RPC sets the animator bool and
 * turns off the BoxCollider, and the sound plays only on the client where the entry happened.
 */
using UnityEngine;
using Photon.Pun;

public class Zone1_Trigger18_G : MonoBehaviour
{
    [SerializeField] private Animator animator1;
    public AudioSource audiosource;

    public PhotonView PV;


    private void OnTriggerEnter(Collider other)
    {
        PV.RPC("TRIGGER18", RpcTarget.All);
        audiosource.Play();
    }
    

[PunRPC]
    public void TRIGGER18()
    {
        animator1.SetBool("A_Wall_Up", true);

        gameObject.GetComponent<BoxCollider>().enabled = false;
    }
}
