/*
 * Lowers a wall for all players on entry by any collider. The Z3_TRIGGER_U4 RPC sets
 * "A_Wall_Down_10y" and disables the trigger on every client.
 */
using UnityEngine;
using Photon.Pun;

public class Zone3_Trigger4_U : MonoBehaviour
{

[SerializeField] private Animator animator1;
public AudioSource audiosource;
    public PhotonView PV;
    private void Start()
    {   animator1.ResetTrigger("A_Wall_Down_10y"); 
        this.gameObject.GetComponent<BoxCollider>().enabled=true;
    }
     public Collider collider1;
    private bool collider_1 = true;
    public Collider collider2;
    private bool collider_2 = true;

    void OnTriggerEnter(Collider other)
    {
        // Trace from the starting values (both flags true): the first block sends the RPC and sets
        // collider_2 to false. The second block is then skipped, so one entry sends exactly one
        // RPC.
        if (collider_1==true)
        {
            PV.RPC("Z3_TRIGGER_U4", RpcTarget.All);
            audiosource.Play();
            collider_2=false;
        }
        if (collider_2==true)
        {
            PV.RPC("Z3_TRIGGER_U4", RpcTarget.All);
            audiosource.Play();
            collider_1=false;
        }
    }
    [PunRPC]
    public void Z3_TRIGGER_U4()
    {
        animator1.SetBool("A_Wall_Down_10y",true);
        this.gameObject.GetComponent<BoxCollider>().enabled=false;
    }
}
