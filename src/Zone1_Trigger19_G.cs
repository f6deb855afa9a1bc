/*
 * Lowers two walls for all clients in the room when a collider enters, and plays two sounds only
 * on the client where the entry happened. Start re-enables the BoxCollider and clears both
 * animator triggers. The RPC sets the matching bools and disables the collider, so the walls are
 * driven once per client.
 */
using UnityEngine;
using Photon.Pun;

public class Zone1_Trigger19_G : MonoBehaviour
{
    [SerializeField] private Animator animator1;
    [SerializeField] private Animator animator2;
    public AudioSource audiosource;
    public AudioSource audiosource1;

    public PhotonView PV;


    // Start is called before the first frame update
    void Start()
    {
        gameObject.GetComponent<BoxCollider>().enabled = true;
        animator1.ResetTrigger("A_Wall_Down_10y");
        animator2.ResetTrigger("A_Wall_Down");
    }

    private void OnTriggerEnter(Collider other)
    {
        PV.RPC("TRIGGER19", RpcTarget.All);
        audiosource.Play();
        audiosource1.Play();
    }


    [PunRPC]
    public void TRIGGER19()
    {
        animator1.SetBool("A_Wall_Down_10y", true);
        animator2.SetBool("A_Wall_Down", true);
        gameObject.GetComponent<BoxCollider>().enabled = false;
    }
}
