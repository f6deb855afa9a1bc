using Photon.Pun;
using UnityEngine;
using UnityEngine.SocialPlatforms;

/// <summary>
/// Raises the wall only if the podium flag is set, and only then disables the zone for everyone.
/// </summary>
public class Zone1_Trigger3_Upfloor : MonoBehaviour
{
    [SerializeField] private Animator animator1;
    public AudioSource audiosource;
    public AudioSource audiosource1;

    public PhotonView PV;
    
    void Start()
    {
        animator1.ResetTrigger("A_Wall_Up");
        GetComponent<BoxCollider>().enabled = true;
    }

    void OnTriggerEnter(Collider other)
    {
        // Static flag read locally. The animator and extra sound change only on the entering
        // client.
        if (Rubin_Cat_Podium.rubin_cat_podium_collided)
        {
            animator1.SetBool("A_Wall_Up", true);
            audiosource1.Play();
        
        
            // Sent only with the podium flag, so an entry without it leaves this zone for later.
            PV.RPC("TRIGGER18", RpcTarget.All);
            audiosource.Play();
        }
    }
           
    [PunRPC] //RPC
    public void TRIGGER18()
        {
        GetComponent<BoxCollider>().enabled = false;
        }

}
