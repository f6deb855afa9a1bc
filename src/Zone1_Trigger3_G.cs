/*
 * Slides two walls left on every client when a collider enters. Start clears both animator
 * triggers but leaves the BoxCollider's enabled state as it is in the scene. The RPC logs a
 * message, sets both bools and turns the collider off. The sound plays only on the entering
 * client.
 */
using UnityEngine;
using Photon.Pun;

public class Zone1_Trigger3_G : MonoBehaviour
{
    [SerializeField] private Animator myAnimationController;
    [SerializeField] private Animator myAnimationController1;
    public AudioSource audiosource;

    public PhotonView PV;

    public void Start() 
    {
        myAnimationController.ResetTrigger("1zone_Wall_Sliding_Left_NF");
        myAnimationController1.ResetTrigger("1zone_Wall_Sliding_Left_2_NF");
    }

    private void OnTriggerEnter(Collider other)
    {
        PV.RPC("TRIGGER1", RpcTarget.All);
        audiosource.Play();
    }

    
    [PunRPC]
    public void TRIGGER1()
    {
        Debug.Log("Trigger1");

        myAnimationController.SetBool("1zone_Wall_Sliding_Left_NF", true);
        myAnimationController1.SetBool("1zone_Wall_Sliding_Left_2_NF", true);
        gameObject.GetComponent<BoxCollider>().enabled = false;
    }
}
