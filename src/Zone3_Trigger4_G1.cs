using UnityEngine;
using Photon.Pun;

/// <summary>
/// Raises one wall and lowers another on all clients when anything enters the trigger. The entering
/// client plays the sound and broadcasts Z3_TRIGGER_4. The RPC sets both animator bools and then
/// disables this collider on every client.
/// </summary>
public class Zone3_Trigger4_G1 : MonoBehaviour
{

    [SerializeField]
    private Animator animator1;

    [SerializeField]
    private Animator animator2;


    public AudioSource audiosource;
    public PhotonView PV;
    public Collider collider1;

    private bool collider_1 = true;

    public Collider collider2;

    private bool collider_2 = true;
    private void Start()
    {
        animator1.ResetTrigger("A_Wall_Up");
        animator2.ResetTrigger("A_Wall_Down");
        gameObject.GetComponent<BoxCollider>().enabled = true;
    }

    private void OnTriggerEnter(Collider other)
    {

        // The first entry takes this branch, because collider_1 starts true. Clearing collider_2
        // here keeps the following branch from sending a second RPC in the same call.
        if (collider_1 == true)
        {
            PV.RPC("Z3_TRIGGER_4", RpcTarget.All);
            audiosource.Play();
            collider_2 = false;
        }

        if (collider_2 == true)
        {
            PV.RPC("Z3_TRIGGER_4", RpcTarget.All);
            audiosource.Play();
            collider_1 = false;
        }

    }

    [PunRPC]
    public void Z3_TRIGGER_4()
    {

        animator1.SetBool("A_Wall_Up", true);
        animator2.SetBool("A_Wall_Down", true);
        gameObject.GetComponent<BoxCollider>().enabled = false;

    }
}
