/*
 * Raises one wall over the network: any collider entering sends the RPC named TRIGGER14 and plays
 * the sound locally. That name matches this class's own TRIGGER14, since Photon looks RPC methods
 * up by name. The RPC sets A_Wall_Up and disables the collider on every client; no rune is
 * required.
 */
using UnityEngine;
using Photon.Pun;

public class Zone1_Trigger15_G : MonoBehaviour
{

    [SerializeField] private Animator animator1;

    public AudioSource audiosource;

    public PhotonView PV;



    public Collider collider1, collider2;

    bool collider_1 = true;
    bool collider_2 = true;

    // Start is called before the first frame update
    void Start()
    {


        animator1.ResetTrigger("A_Wall_Up");


    }

    void OnTriggerEnter(Collider other)
    {

        if (collider_1)
        {
            PV.RPC("TRIGGER14", RpcTarget.All);
            audiosource.Play();

            collider_2 = false;
        }
        if (collider_2)
        {
            PV.RPC("TRIGGER14", RpcTarget.All);
            audiosource.Play();

            collider_1 = false;

        }



    }
    [PunRPC]
    public void TRIGGER14()
    {

        animator1.SetBool("A_Wall_Up", true);
        gameObject.GetComponent<BoxCollider>().enabled = false;

    }
}
