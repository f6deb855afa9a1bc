using UnityEngine;
using Photon.Pun;

/// <summary>
/// Raises two walls at the same moment on every client when anything enters the trigger. The
/// entering client plays the sound and sends TRIGGER4. That RPC sets A_Wall_Up on both animators
/// and then disables this collider everywhere.
/// </summary>
public class Zone2_Trigger4_G : MonoBehaviour
{
    [SerializeField]
    private Animator animator1;

    [SerializeField]
    private Animator animator2;



    public AudioSource audiosource;
    public PhotonView PV;

    private void Start()
    {
        animator1.ResetTrigger("A_Wall_Up");
        animator2.ResetTrigger("A_Wall_Up");
        gameObject.GetComponent<BoxCollider>().enabled = true;
    }

    private void OnTriggerEnter(Collider other)
    {
        PV.RPC("TRIGGER4", RpcTarget.All);
        audiosource.Play();
    }

    [PunRPC]
    public void TRIGGER4()
    {
        animator1.SetBool("A_Wall_Up", true);
        animator2.SetBool("A_Wall_Up", true);
        gameObject.GetComponent<BoxCollider>().enabled = false;
    }
}
