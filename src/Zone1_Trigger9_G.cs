/*
 * Any entry sends TRIGGER9 to every client and plays the sound on the sender. Each client then
 * sets A_Wall_Down, disables the box trigger, and destroys this object after 10 seconds.
 */
using Photon.Pun;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class Zone1_Trigger9_G : MonoBehaviour
{
    [SerializeField] private Animator animator;



    public AudioSource audiosource;

    public PhotonView PV;

    

    private void OnTriggerEnter(Collider other)
    {
        
        {
            PV.RPC("TRIGGER9", RpcTarget.All);
            audiosource.Play();

        }
    }
    [PunRPC] //RPC
    public void TRIGGER9()
    {
        animator.SetBool("A_Wall_Down", true);
        GetComponent<BoxCollider>().enabled = false;
        Destroy(gameObject, 10f);
    }
}
