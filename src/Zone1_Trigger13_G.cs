/*
 * Lowers a trap wall over the network when PlayerController.IsLocalPlayer accepts the entering
 * collider and the static yellowrune count is at least 1. The TRIGGER13 RPC animates the wall,
 * disables the collider and spends one rune.
 */
using UnityEngine;
using Photon.Pun;

public class Zone1_Trigger13_G : MonoBehaviour
{

    [SerializeField] private Animator animator;
    public AudioSource audiosource;

    public PhotonView PV;

    public Collider collider1, collider2;

    bool collider_1 = true;
    bool collider_2 = true;

    // Start is called before the first frame update
    void Start()
    {

        gameObject.GetComponent<BoxCollider>().enabled = true;

        animator.ResetTrigger("Wall_Trap_Down");

    }

    void OnTriggerEnter(Collider other)
    {

        if (PlayerController.IsLocalPlayer(other) && PlayerStats.yellowrune >= 1)
        {
            // Clearing collider_2 here means a single entry sends exactly one RPC.
            if (collider_1)
            {
                PV.RPC("TRIGGER13", RpcTarget.All);
                audiosource.Play();

                collider_2 = false;
            }
            if (collider_2)
            {
                PV.RPC("TRIGGER13", RpcTarget.All);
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
    public void TRIGGER13()
    {

        animator.SetBool("Wall_Trap_Down", true);
        gameObject.GetComponent<BoxCollider>().enabled = false;

        // This runs on every client that receives the RPC, so each client's own static yellowrune
        // drops by one, not only the count on the client that entered; for example, 1 becomes 0.
        PlayerStats.yellowrune -= 1;

    }
}
