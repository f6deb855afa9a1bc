/*
 * Any entry sends TRIGGER8 to every client and plays the sound on the sender. Each client then
 * sets 1_zone_Sliding_Right_Down_NF, disables the box trigger, and destroys this object after 10
 * seconds.
 */
using Photon.Pun;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class Zone1_Trigger8_G : MonoBehaviour
{
    [SerializeField] private Animator animator;

    

    public AudioSource audiosource;

    public PhotonView PV;

    

    private void OnTriggerEnter(Collider other)
    {
        
        {
            PV.RPC("TRIGGER8", RpcTarget.All);
            audiosource.Play();
        }
    }
    [PunRPC] //RPC
    public void TRIGGER8()
    {
        animator.SetBool("1_zone_Sliding_Right_Down_NF", true);
        GetComponent<BoxCollider>().enabled = false;
        Destroy(gameObject, 10f);
    }
}
