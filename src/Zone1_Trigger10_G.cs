/*
 * Any collider entering the box trigger sends the TRIGGER10 RPC to every client, including the
 * sender. The sound plays only on the client whose physics saw the entry. The RPC sets four wall
 * bools on two animators and disables the collider on each client, so later entries do nothing.
 */
using UnityEngine;
using Photon.Pun;

public class Zone1_Trigger10_G : MonoBehaviour
{

    [SerializeField] private Animator animator1;
    [SerializeField] private Animator animator2;

    public AudioSource audiosource;

    public PhotonView PV;

    // Start is called before the first frame update
    void Start()
    {

        animator1.ResetTrigger("A_Wall_Up");
        animator1.ResetTrigger("A_Wall_Down");
        animator2.ResetTrigger("A_Wall_Up");
        animator2.ResetTrigger("A_Wall_Down");

        gameObject.GetComponent<BoxCollider>().enabled = true;

    }

    void OnTriggerEnter(Collider other)
    {


        PV.RPC("TRIGGER10", RpcTarget.All);

        audiosource.Play();
       



    }

    [PunRPC]
    public void TRIGGER10()
    {

        animator1.SetBool("A_Wall_Up", true);
        animator1.SetBool("A_Wall_Down", true);
        animator2.SetBool("A_Wall_Up", true);
        animator2.SetBool("A_Wall_Down", true);

        gameObject.GetComponent<BoxCollider>().enabled = false;
    }


}
