/*
 * Raises one wall for all players on the first entry. The sender plays audiosource1, and TRIGGER14
 * sets A_Wall_Up and disables the box trigger on every client.
 */
using Photon.Pun;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class Zone2_Trigger12_G : MonoBehaviour
{
    [SerializeField] private Animator animator1;

    

    public AudioSource audiosource1;

    public PhotonView PV;

    void Start()
    {
        animator1.ResetTrigger("A_Wall_Up");
        GetComponent<BoxCollider>().enabled = true;
    }

    void OnTriggerEnter(Collider other)
    {
        PV.RPC("TRIGGER14", RpcTarget.All);
        audiosource1.Play();
    }
    [PunRPC] //RPC
    public void TRIGGER14()
    {
        animator1.SetBool("A_Wall_Up", true);
        GetComponent<BoxCollider>().enabled = false;
    }

}
