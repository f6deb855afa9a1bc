/*
 * Raises three walls for the room when a collider enters and the local PlayerStats.yellowrune is
 * at least one; with no yellow rune the entry is ignored. The RPC disables this BoxCollider on
 * every client, which stops later entries.
 */
using UnityEngine;
using Photon.Pun;

public class Zone1_Trigger17_G : MonoBehaviour
{
    [SerializeField] private Animator animator1;
    [SerializeField] private Animator animator2;
    [SerializeField] private Animator animator3;

    public AudioSource audiosource;

    public PhotonView PV;

    public Collider collider1;
    bool collider_1 = true;
    public Collider collider2;
    bool collider_2 = true;

    private void OnTriggerEnter(Collider other)
    {
        if (PlayerStats.yellowrune >= 1)
        {
            // collider_1 starts true, so the first entry takes this branch, sends the RPC and
            // clears collider_2, which keeps the next block from sending a second one.
            if (collider_1) {
                PV.RPC("TRIGGER17", RpcTarget.All);
                audiosource.Play();
                collider_2 = false;
            }
            if (collider_2)
            {
                PV.RPC("TRIGGER17", RpcTarget.All);
                audiosource.Play();
                collider_1 = false;
            }
        } else { return; }
    }


    [PunRPC]
    public void TRIGGER17()
    {
        animator1.SetBool("A_Wall_Up", true);
        animator2.SetBool("A_Wall_Up", true);
        animator3.SetBool("A_Wall_Up", true);

        gameObject.GetComponent<BoxCollider>().enabled = false;
    }
}
