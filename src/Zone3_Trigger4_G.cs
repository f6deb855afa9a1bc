using UnityEngine;
using Photon.Pun;

/// <summary>
/// Raises one wall on all clients when anything enters the trigger, with no key or rune check. Two
/// private flags keep a single entry from sending Z3_TRIGGER_3 twice. The RPC lifts the wall and
/// disables this collider on each client.
/// </summary>
public class Zone3_Trigger4_G : MonoBehaviour
{

    [SerializeField]
    private Animator animator1;   
    
    public AudioSource audiosource;
    public PhotonView PV;
    public Collider collider1;

    private bool collider_1 = true;

    public Collider collider2;

    private bool collider_2 = true;
    private void Start()
    {
        animator1.ResetTrigger("A_Wall_Up");
        gameObject.GetComponent<BoxCollider>().enabled = true;
    }

    private void OnTriggerEnter(Collider other)
    {

        // Both flags start true. This branch fires first and clears collider_2, so the branch
        // below is skipped in the same call.
        if (collider_1 == true)
        {
            PV.RPC("Z3_TRIGGER_3", RpcTarget.All);
            audiosource.Play();
            collider_2 = false;
        }

        if (collider_2 == true)
        {
            PV.RPC("Z3_TRIGGER_3", RpcTarget.All);
            audiosource.Play();
            collider_1 = false;
        }

    }

    [PunRPC]
    public void Z3_TRIGGER_3()
    {

        animator1.SetBool("A_Wall_Up", true);
        
        gameObject.GetComponent<BoxCollider>().enabled = false;

    }
}
