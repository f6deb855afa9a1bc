using UnityEngine;
using Photon.Pun;

/// <summary>
/// Raises one wall and lowers another on all clients when anything enters the trigger. The entering
/// client plays the sound and broadcasts an RPC named TRIGGER14. Each client disables the collider
/// and sets both bools.
/// </summary>
public class Zone2_Trigger8_G : MonoBehaviour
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
        // PUN resolves the RPC by this string, so it has to stay equal to the method name
        // TRIGGER14 below.
        PV.RPC("TRIGGER14", RpcTarget.All);
        audiosource1.Play();
    }

    [PunRPC]
    public void TRIGGER14()
    {
        gameObject.GetComponent<BoxCollider>().enabled = false;
        animator1.SetBool("A_Wall_Up", true);
        animator2.SetBool("A_Wall_Down", true);
    }
}
