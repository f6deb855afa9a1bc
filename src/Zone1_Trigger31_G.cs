/*
 * Raises two walls for the room once any collider enters this trigger. Start arms this BoxCollider
 * and the ones on the companion colliders collider1 and collider2. The two flags decide which
 * companion is switched off when the RPC is sent. The RPC disables this object's BoxCollider on
 * every client.
 */
using UnityEngine;
using Photon.Pun;

public class Zone1_Trigger31_G : MonoBehaviour
{
    [SerializeField] private Animator animator1;
    [SerializeField] private Animator animator2;

    public AudioSource audiosource;

    public PhotonView PV;

    public Collider collider1;
    bool collider_1 = true;
    public Collider collider2;
    bool collider_2 = true;

    // Start is called before the first frame update
    void Start()
    {

        gameObject.GetComponent<BoxCollider>().enabled = true;
        collider1.GetComponent<BoxCollider>().enabled = true;
        collider2.GetComponent<BoxCollider>().enabled = true;
    }

    private void OnTriggerEnter(Collider other)
    {
        // collider_1 starts true, so the first entry takes this branch. It sends the RPC, clears
        // collider_2 so the next block is skipped, and disables collider2's BoxCollider. That last
        // step happens only on this client, because the flags and companion colliders are not
        // synced.
        if (collider_1) {
            PV.RPC("TRIGGER31", RpcTarget.All);
            audiosource.Play();
            collider_2 = false;
            collider2.GetComponent<BoxCollider>().enabled = false;
        }
        if (collider_2)
        {
            PV.RPC("TRIGGER31", RpcTarget.All);
            audiosource.Play();
            collider_1 = false;
            collider1.GetComponent<BoxCollider>().enabled = false;
        }
    }

   


    [PunRPC]
    public void TRIGGER31()
    {
        animator1.SetBool("A_Wall_Up", true);
        animator2.SetBool("A_Wall_Up", true);
        gameObject.GetComponent<BoxCollider>().enabled = false;
    }
}
