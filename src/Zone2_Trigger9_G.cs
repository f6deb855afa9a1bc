using UnityEngine;
using Photon.Pun;

/// <summary>
/// Raises a single wall on every client after anything enters the trigger. The entry plays the
/// sound locally and sends TRIGGER14, which lifts the wall and disables this collider on each
/// client.
/// </summary>
public class Zone2_Trigger9_G : MonoBehaviour
{
    [SerializeField]
    private Animator animator1;

    
    
    public AudioSource audiosource1;
    public PhotonView PV;

    private void Start()
    {
        animator1.ResetTrigger("A_Wall_Up");
       gameObject.GetComponent<BoxCollider>().enabled = true;
    }

    private void OnTriggerEnter(Collider other)
    {
        PV.RPC("TRIGGER14", RpcTarget.All);
        audiosource1.Play();
    }

    [PunRPC]
    public void TRIGGER14()
    {
        animator1.SetBool("A_Wall_Up", true);
        gameObject.GetComponent<BoxCollider>().enabled = false;

    }
}
