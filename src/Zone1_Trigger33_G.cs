/*
 * Raises one wall for every client when any collider enters. Start arms the BoxCollider, the RPC
 * sets the animator bool and disables the collider, and the sound plays only on the client where
 * the entry happened.
 */
using UnityEngine;
using Photon.Pun;

public class Zone1_Trigger33_G : MonoBehaviour
{
    [SerializeField] private Animator animator1;
    public AudioSource audiosource;

    public PhotonView PV;


    // Start is called before the first frame update
    void Start()
    {

        gameObject.GetComponent<BoxCollider>().enabled = true;
    }

    private void OnTriggerEnter(Collider other)
    {
        PV.RPC("TRIGGER33", RpcTarget.All);
        audiosource.Play();
    }


    [PunRPC]
    public void TRIGGER33()
    {
        animator1.SetBool("A_Wall_Up", true);

        gameObject.GetComponent<BoxCollider>().enabled = false;
    }
}
