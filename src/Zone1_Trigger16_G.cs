/*
 * Opens a pair of walls for the whole room once a collider enters, if the local
 * PlayerStats.brownrune is above zero: the PhotonView sends an RPC that lowers one wall, raises
 * the other and turns off this BoxCollider on every client. Without a rune, a warning appears on
 * the text element for 3.5 seconds, only on the client where the entry happened.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Photon.Pun;
using TMPro;

public class Zone1_Trigger16_G : MonoBehaviour
{
    [SerializeField] private Animator animator1;
    [SerializeField] private Animator animator2;
    public TextMeshProUGUI text;
    public AudioSource audiosource;

    public PhotonView PV;

   

    // Start is called before the first frame update
    void Start()
    {
        animator1.ResetTrigger("A_Wall_Down");
        animator2.ResetTrigger("A_Wall_Up");

        gameObject.GetComponent<BoxCollider>().enabled = true;

        
    }

    private void OnTriggerEnter(Collider other)
    {
        // Any count above zero is enough, and the count is not reduced here, so one rune can open
        // this wall.
        if (PlayerStats.brownrune > 0)
        {
            PV.RPC("TRIGGER19", RpcTarget.All);
            audiosource.Play();
        }
        else {
            text.enabled = true;
            text.text = "YOU DON'T HAVE A BROWN RUNE";
            // Each entry starts its own waiter, so repeated entries leave several timers running,
            // and the earliest one hides the text.
            StartCoroutine(waiter());
        }
        
    }
    
    IEnumerator waiter()
    {
        yield return new WaitForSeconds(3.5f);
        text.enabled = false;
    }


    /// <summary>
    /// RpcTarget.All runs this on every client, the sender included, so all clients end with the
    /// same wall state and a disabled trigger.
    /// </summary>
    [PunRPC]
    public void TRIGGER19()
    {
        animator1.SetBool("A_Wall_Down", true);
        animator2.SetBool("A_Wall_Up", true);

        gameObject.GetComponent<BoxCollider>().enabled = false;
    }
}
