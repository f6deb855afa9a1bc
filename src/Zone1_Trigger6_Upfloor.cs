/*
 * Raises one wall for all players on the first entry. The sender plays the sound, and TRIGGER18
 * sets A_Wall_Up and disables the box trigger on every client.
 */
using Photon.Pun;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class Zone1_Trigger6_Upfloor : MonoBehaviour
{
    [SerializeField] private Animator animator1;

    public AudioSource audiosource;

    public PhotonView PV;

    

    void Start()
    {
        animator1.ResetTrigger("A_Wall_Up");
        GetComponent<BoxCollider>().enabled = true;
    }

    void OnTriggerEnter(Collider other)
    {
        PV.RPC("TRIGGER18", RpcTarget.All);
        audiosource.Play();
    }
    [PunRPC] //RPC
    public void TRIGGER18()
    {
        animator1.SetBool("A_Wall_Up", true);
        GetComponent<BoxCollider>().enabled = false;
    }

}
