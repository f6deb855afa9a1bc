/*
 * Raises one wall for every client on entry and shuts off one of the two linked colliders on the
 * entering client. The two flags choose which branch runs, and the RPC disables this object's
 * trigger everywhere.
 */
using Photon.Pun;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class Zone1_Trigger7_G : MonoBehaviour
{
    [SerializeField] private Animator animator1;


    public AudioSource audiosource;
    public AudioClip collectedSound;

    public PhotonView PV;

    public Collider collider1;
    private bool collider_1 = true;

    public Collider collider2;
    private bool collider_2 = true;



    void Start()
    {
        animator1.ResetTrigger("A_Wall_Up");
        GetComponent<BoxCollider>().enabled = true;

        // Both linked colliders start enabled; the first entry then disables collider2 on this
        // client only.
        collider1.GetComponent<BoxCollider>().enabled = true;
        collider2.GetComponent<BoxCollider>().enabled = true;
    }

    void OnTriggerEnter(Collider other)
    {
        if (collider_1 == true)
        {
            PV.RPC("TRIGGER7", RpcTarget.All);
            audiosource.Play();
            collider_2 = false;
            collider2.GetComponent<BoxCollider>().enabled = false;
        }
        // Skipped once the first branch has run, because that branch clears collider_2. Since
        // collider_1 stays true, each entry sends exactly one RPC.
        if(collider_2 == true)
        {
            PV.RPC("TRIGGER7", RpcTarget.All);
            audiosource.Play();
            collider_1 = false;
            collider1.GetComponent<BoxCollider>().enabled = false;
        }

    }
    [PunRPC] //RPC
    public void TRIGGER7()
    {
        GetComponent<BoxCollider>().enabled = false;
        animator1.SetBool("A_Wall_Up", true);
    }

    

}
