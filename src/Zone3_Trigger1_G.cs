using UnityEngine;
using Photon.Pun;

/// <summary>
/// Raises a wall on all clients when anything enters the trigger. Two private flags keep a single
/// entry from sending Z3_TRIGGER_1 twice. The RPC lifts the wall and disables the box collider on
/// every client.
/// </summary>
public class Zone3_Trigger1_G : MonoBehaviour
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

        // Both flags start true. On the first entry this branch sends the RPC and clears
        // collider_2, so the second branch below is skipped within the same call.
        if(collider_1 == true )
        {
            PV.RPC("Z3_TRIGGER_1", RpcTarget.All);
            audiosource.Play();
            collider_2 = false;
        }

        if (collider_2 == true)
        {
            PV.RPC("Z3_TRIGGER_1", RpcTarget.All);
            audiosource.Play();
            collider_1 = false;
        }
    }
    
    [PunRPC]
    public void Z3_TRIGGER_1()
    {
        animator1.SetBool("A_Wall_Up", true);

        gameObject.GetComponent<BoxCollider>().enabled = false;
    }
}
