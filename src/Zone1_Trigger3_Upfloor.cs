using Photon.Pun;
using UnityEngine;
using UnityEngine.SocialPlatforms;

/// <summary>
/// Raises the wall only if the podium flag is set; the zone is disabled for everyone either way.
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
        }
        
        
            // Sent even without the podium flag, so a first entry without it permanently uses up
            // this zone.
            PV.RPC("TRIGGER18", RpcTarget.All);
            audiosource.Play();
        
    }
           
    [PunRPC] //RPC
    public void TRIGGER18()
        {
        GetComponent<BoxCollider>().enabled = false;
        }

}
