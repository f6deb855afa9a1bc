/*
 * Raises one wall for the room when the local player enters holding a TOPAZ_Pre_opener_key, then
 * clears that key.
 */
using UnityEngine;
using Photon.Pun;

public class Zone1_Trigger25_G : MonoBehaviour
{
    [SerializeField] private Animator animator1;
    public AudioSource audiosource;

    public PhotonView PV;

    // Start is called before the first frame update
    void Start()
    {
        animator1.ResetTrigger("A_Wall_Up");

        gameObject.GetComponent<BoxCollider>().enabled = true;
    }

    private void OnTriggerEnter(Collider other)
    {
        // The count must be exactly 1; a count of 2 or more does not open this wall.
        if (PlayerController.IsLocalPlayer(other) && PlayerStats.TOPAZ_Pre_opener_key == 1)
        {
            PV.RPC("TRIGGER25", RpcTarget.All);
            audiosource.Play();
        }
        
    }

    
    [PunRPC]
    public void TRIGGER25()
    {
        animator1.SetBool("A_Wall_Up", true);

        gameObject.GetComponent<BoxCollider>().enabled = false;
        // Sets the count to zero on every client that receives the RPC, instead of subtracting
        // one.
        PlayerStats.TOPAZ_Pre_opener_key = 0;
    }
}
