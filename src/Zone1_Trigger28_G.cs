/*
 * Starts a rotating wall for all clients once the local player enters holding at least one
 * RUBIN_Pre_opener_key; other colliders and players without a key are ignored. The RPC disables
 * the trigger on every client.
 */
using UnityEngine;
using Photon.Pun;

public class Zone1_Trigger28_G : MonoBehaviour
{
    [SerializeField] private Animator animator1;
    public AudioSource audiosource;

    public PhotonView PV;

    // Start is called before the first frame update
    void Start()
    {
        animator1.ResetTrigger("1_zone_rotating_Wall");

        gameObject.GetComponent<BoxCollider>().enabled = true;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (PlayerController.IsLocalPlayer(other) && PlayerStats.RUBIN_Pre_opener_key >= 1)
        {
            PV.RPC("TRIGGER22", RpcTarget.All);
            audiosource.Play();
        } else { return; }
        
    }

    
    [PunRPC]
    public void TRIGGER22()
    {
        animator1.SetBool("1_zone_rotating_Wall", true);

        gameObject.GetComponent<BoxCollider>().enabled = false;
        // Each client that receives the RPC subtracts one from its own static key count.
        PlayerStats.RUBIN_Pre_opener_key -= 1;
    }
}
