/*
 * Raises a wall on every client when a collider enters: the RPC sets the animator bool and turns
 * off this BoxCollider. The sound plays only on the client where the entry happened. Start clears
 * the trigger and arms the collider.
 */
using UnityEngine;
using Photon.Pun;

public class Zone1_Trigger2_G : MonoBehaviour
{
    [SerializeField] private Animator myAnimationController1;
    public AudioSource audiosource;

    public PhotonView PV;

    // Start is called before the first frame update
    void Start()
    {
        myAnimationController1.ResetTrigger("Zone1_Trigger_3_Late_Wall_Up");

        gameObject.GetComponent<BoxCollider>().enabled = true;
    }

    

    void OnTriggerEnter(Collider col)
    {
        PV.RPC("TRIGGER1", RpcTarget.All);
        audiosource.Play();
    }

    [PunRPC]
    public void TRIGGER1()
    {
        myAnimationController1.SetBool("Zone1_Trigger_3_Late_Wall_Up", true);

        gameObject.GetComponent<BoxCollider>().enabled = false;
    }
}
