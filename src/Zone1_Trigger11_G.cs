/*
 * Opens walls over the network when a collider enters and the local static brownrune count is at
 * least 1; the count is checked here but not spent. The TRIGGER11 RPC runs on all clients, setting
 * the two wall bools and disabling the collider.
 */
using UnityEngine;
using Photon.Pun;

public class Zone1_Trigger11_G : MonoBehaviour
{

    [SerializeField] private Animator animator1;
    [SerializeField] private Animator animator2;
    public AudioSource audiosource;

    public PhotonView PV;

    public Collider collider1, collider2;

    bool collider_1 = true;
    bool collider_2 = true;

    // Start is called before the first frame update
    void Start()
    {

        animator1.ResetTrigger("A_Wall_Down");
        animator2.ResetTrigger("A_Wall_Up");

        gameObject.GetComponent<BoxCollider>().enabled = true;

    }

    void OnTriggerEnter(Collider other)
    {

        if (PlayerStats.brownrune >= 1)
        {
            // On the first entry collider_1 is true, so one RPC goes out and collider_2 is
            // cleared, which keeps the next block from sending a second RPC in the same call.
            if (collider_1) 
            {
                PV.RPC("TRIGGER11", RpcTarget.All);
                audiosource.Play();

                collider_2 = false;
            }
            if (collider_2) 
            {
                PV.RPC("TRIGGER11", RpcTarget.All);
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
    public void TRIGGER11()
    {

        animator1.SetBool("A_Wall_Down", true);
        animator2.SetBool("A_Wall_Up", true);

        gameObject.GetComponent<BoxCollider>().enabled = false;




    }
}
