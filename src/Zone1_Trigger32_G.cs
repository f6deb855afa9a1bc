/*
 * Drives two wall animators for all clients when a collider enters. Start arms this trigger and
 * the BoxColliders on collider1 and collider2. The flags pick which companion is switched off
 * locally. The RPC sets both the Up and Down bools on each animator and disables this trigger on
 * every client.
 */
using UnityEngine;
using Photon.Pun;

public class Zone1_Trigger32_G : MonoBehaviour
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
        // The first entry finds collider_1 true, so it sends the RPC, clears collider_2 to skip
        // the next block, and turns off collider2's BoxCollider on this client only.
        if (collider_1)
        {
            PV.RPC("TRIGGER32", RpcTarget.All);
            audiosource.Play();
            collider_2 = false;
            collider2.GetComponent<BoxCollider>().enabled = false;
        }
        if (collider_2)
        {
            PV.RPC("TRIGGER32", RpcTarget.All);
            audiosource.Play();
            collider_1 = false;
            collider1.GetComponent<BoxCollider>().enabled = false;
        }
    }




    [PunRPC]
    public void TRIGGER32()
    {
        // Both bools are set on each animator; which motion plays depends on the transitions in
        // that animator's controller.
        animator1.SetBool("A_Wall_Up", true);
        animator1.SetBool("A_Wall_Down", true);
        animator2.SetBool("A_Wall_Up", true);
        animator2.SetBool("A_Wall_Down", true);
        gameObject.GetComponent<BoxCollider>().enabled = false;
    }
}
