/*
 * Raises two walls on every client. Any entry sends TRIGGER18 to all players and plays the sound
 * on the sender only; the RPC then disables the box trigger and removes the object ten seconds
 * later.
 */
using Photon.Pun;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class Zone1_Trigger1_Upfloor : MonoBehaviour
{
    [SerializeField] private Animator animator1;
    [SerializeField] private Animator animator2;

    public AudioSource audiosource;

    public PhotonView PV;

    public Collider collider1;
    private bool collider_1= false;

    public Collider collider2;
    private bool collider_2 = false;

    void OnTriggerEnter(Collider other)
    {
        if(collider_1 == true)
        {
            PV.RPC("TRIGGER18", RpcTarget.All);
            audiosource.Play();
            collider_2 = false;
        }
        if (collider_2 == true)
        {
            PV.RPC("TRIGGER18", RpcTarget.All);
            audiosource.Play();
            collider_1 = false;
        }
        PV.RPC("TRIGGER18", RpcTarget.All);
        audiosource.Play();

    }
    [PunRPC] //RPC
    public void TRIGGER18()
    {
        animator1.SetBool("A_Wall_Up", true);
        animator2.SetBool("A_Wall_Up", true);
        // Done inside the RPC, so every client's copy turns its box trigger off, not just the
        // sender's.
        GetComponent<BoxCollider>().enabled = false;
        Destroy(gameObject, 10f);
    }

}
