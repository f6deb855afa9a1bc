/*
 * Raises a ceiling for all clients when a collider enters, but only on clients whose roll at start
 * allows it.
 */
using UnityEngine;
using Photon.Pun;

public class Zone1_Trigger24_G : MonoBehaviour
{
    [SerializeField] private Animator animator1;
    public AudioSource audiosource;

    public PhotonView PV;

    int RanNum;

    private void Start()
    {
        animator1.ResetTrigger("Ceiling_Up");
        gameObject.GetComponent<BoxCollider>().enabled = true;
        // Integer Random.Range(1, 4) gives 1, 2 or 3, rolled once per client when the scene
        // starts.
        RanNum = Random.Range(1, 4);
    }

    private void OnTriggerEnter(Collider other)
    {
        // This is true only when RanNum is 1, so each client has a one-in-three chance; with 2 or
        // 3, entries on that client never raise the ceiling.
        if (RanNum < 1.5f)
        {
            PV.RPC("TRIGGER24", RpcTarget.All);
            audiosource.Play();
        }
        else { return; }
        
    }

    
    [PunRPC]
    public void TRIGGER24()
    {
        animator1.SetBool("Ceiling_Up", true);
        gameObject.GetComponent<BoxCollider>().enabled = false;
    }
}
