using UnityEngine;
using Photon.Pun;

/// <summary>
/// Raises one wall and lowers another on every client after anything enters the trigger. The sound
/// and the collider shutdown happen only on the client that detected the entry. TRIGGER7 only sets
/// the two animator bools.
/// </summary>
public class Zone2_Trigger7_G : MonoBehaviour
{
    [SerializeField]
    private Animator animator1;

    [SerializeField]
    private Animator animator2;


    public AudioSource audiosource1;
    public PhotonView PV;

    private void Start()
    {
        gameObject.GetComponent<BoxCollider>().enabled = true;
        animator1.ResetTrigger("A_Wall_Up");
        animator2.ResetTrigger("A_Wall_Down");
    }

    private void OnTriggerEnter(Collider other)
    {
        PV.RPC("TRIGGER7", RpcTarget.All);
        audiosource1.Play();
        // This disables the collider only on this client; the other clients keep theirs enabled.
        gameObject.GetComponent<BoxCollider>().enabled = false;
    }

    [PunRPC]
    public void TRIGGER7()
    {
        animator1.SetBool("A_Wall_Up", true);
        animator2.SetBool("A_Wall_Down", true);
    }
}
