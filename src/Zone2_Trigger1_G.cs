/*
 * Lowers one wall and raises another on all clients when anything enters the trigger. The entering
 * client sends TRIGGER1 to everyone and plays the sound locally. Each client then turns off the
 * box collider, so later entries fire nothing.
 */
using UnityEngine;
using Photon.Pun;

public class Zone2_Trigger1_G : MonoBehaviour
{
    [SerializeField]
    private Animator animator1;

    [SerializeField]
    private Animator animator2;


    public AudioSource audiosource;
    public PhotonView PV;
    public Collider collider1;

    private bool collider_1 = true;

    public Collider collider2;

    private bool collider_2 = true;
    private void Start()
    {
        gameObject.GetComponent<BoxCollider>().enabled = true;
        animator1.ResetTrigger("A_Wall_Down");
        animator2.ResetTrigger("A_Wall_Up");
    }

    private void OnTriggerEnter(Collider other)
    {
        // Nothing checks which collider entered.
        PV.RPC("TRIGGER1", RpcTarget.All);
        audiosource.Play();
    }

    [PunRPC]
    public void TRIGGER1()
    {

        
        gameObject.GetComponent<BoxCollider>().enabled = false;
        animator1.SetBool("A_Wall_Down", true);
        animator2.SetBool("A_Wall_Up", true);

    }
}
