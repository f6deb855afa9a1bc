using UnityEngine;
using Photon.Pun;

/// <summary>
/// Raises one wall and lowers another on every client when anything enters while the local
/// PlayerStats.yellowrune is at least 1. The rune count is read but never lowered. Two private
/// flags keep a single entry from broadcasting Z3_TRIGGER_8 twice.
/// </summary>
public class Zone3_Trigger8_G : MonoBehaviour
{

    [SerializeField]
    private Animator animator1;

    [SerializeField]
    private Animator animator2;


    public AudioSource audiosource;
    public PhotonView PV;
    public Collider collider1;

    private bool collider_1 = true;

    public Collider collider2;

    private bool collider_2 = true;
    private void Start()
    {
        animator1.ResetTrigger("A_Wall_Up");
        animator2.ResetTrigger("A_Wall_Down");
        gameObject.GetComponent<BoxCollider>().enabled = true;
    }

    private void OnTriggerEnter(Collider other)
    {

        // With yellowrune at 0 control falls to the else branch, which returns with no RPC and no
        // sound.
        if (PlayerStats.yellowrune >= 1)
        {
            // Both flags start true, so the first entry takes this branch and clears collider_2.
            // The second branch then cannot send the RPC again in the same call.
            if (collider_1 == true)
            {
                PV.RPC("Z3_TRIGGER_8", RpcTarget.All);
                audiosource.Play();
                collider_2 = false;
            }

            if (collider_2 == true)
            {
                PV.RPC("Z3_TRIGGER_8", RpcTarget.All);
                audiosource.Play();
                collider_1 = false;
            }

        }
        else
        {
            return;
        }
    }

    [PunRPC]
    public void Z3_TRIGGER_8()
    {

        animator1.SetBool("A_Wall_Up", true);
        animator2.SetBool("A_Wall_Down", true);
        gameObject.GetComponent<BoxCollider>().enabled = false;

    }
}
