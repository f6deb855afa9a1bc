/*
 * Makes a scene object a gold key that is picked up through Photon. A touch by the local player
 * sends an RPC, and Pre_Opener then runs on each client. There, PlayerStats.GOLD_Pre_opener_key
 * goes up by one if it is below three, a sound plays, the key is hidden and a message shows for
 * three seconds. At three, the key refuses, with a timed message and a paused collider. The three
 * icons are recoloured every physics step from the count.
 */
using UnityEngine;
using TMPro;
using System.Collections;
using Photon.Pun;
using UnityEngine.UI;


public class Gold_Pre_Key : MonoBehaviour
{
    public TextMeshProUGUI gold_pre_key_text;
    /// <summary>
    /// A static field shared across instances, set to false by each instance's Start.
    /// </summary>
    public static bool gold_key_optained;
    public PhotonView PV;
    public AudioSource audio1;
    public Image Gold_Key_Ui_image1;
    public Image Gold_Key_Ui_image2;
    public Image Gold_Key_Ui_image3;


    void Start()
    {

        gold_key_optained = false;
        gameObject.GetComponent<MeshCollider>().enabled = true;
        gameObject.GetComponent<MeshRenderer>().enabled = true;
        gameObject.SetActive(true);
    }

    void FixedUpdate()
    {
        pickup_logic();
    }

    void OnTriggerEnter(Collider other)
    {
        // Only this client's own player starts the pickup, which then runs on all clients.
        if (PlayerController.IsLocalPlayer(other))
        {
            PV.RPC("Pre_Opener", RpcTarget.All);
        }

    }

    [PunRPC]
    public void Pre_Opener()
    {

        // Accepts counts 0, 1 and 2, so the count tops out at 3. Each client checks its own static
        // value.
        if (PlayerStats.GOLD_Pre_opener_key <= 2)
        {

            audio1.Play();
            PlayerStats.GOLD_Pre_opener_key = PlayerStats.GOLD_Pre_opener_key +1;
            StartCoroutine(waiter());
            // Stays off permanently once the key is taken, so the same key can't be collected
            // twice.
            gameObject.GetComponent<MeshCollider>().enabled = false;
        }

        else
        {
            gameObject.GetComponent<MeshCollider>().enabled = false;
            gold_pre_key_text.enabled = true;
            StartCoroutine(waiter2());

        }

    }
    IEnumerator waiter()
    {


        gold_pre_key_text.enabled = true;
        // The mesh vanishes at once, but the object stays active, so this coroutine keeps running
        // until it hides the text.
        GetComponent<MeshRenderer>().enabled = false;
        gold_pre_key_text.SetText("GOLD KEY FOUND!");
        yield return new WaitForSeconds(3);
        gold_pre_key_text.enabled = false;


    }
    IEnumerator waiter2()
    {


        gold_pre_key_text.enabled = true;
        gold_pre_key_text.SetText("CAN'T OWN MORE THEN THREE GOLD KEYS");
        yield return new WaitForSeconds(3);
        gold_pre_key_text.enabled = false;
        // Re-enabled after three seconds, so a refused key can be tried again later.
        gameObject.GetComponent<MeshCollider>().enabled = true;


    }

    public void pickup_logic()
    {

        // At 0 all three icons are cleared, so a count that falls by more than one at once leaves
        // no icon grey.
        if (PlayerStats.GOLD_Pre_opener_key == 0)
        {
            Gold_Key_Ui_image1.color = new Color32(0, 0, 0, 0);
            Gold_Key_Ui_image2.color = new Color32(0, 0, 0, 0);
            Gold_Key_Ui_image3.color = new Color32(0, 0, 0, 0);
        }
        if (PlayerStats.GOLD_Pre_opener_key == 1)
        {
            Gold_Key_Ui_image1.color = new Color32(178, 178, 178, 255);
            Gold_Key_Ui_image2.color = new Color32(0, 0, 0, 0);
            Gold_Key_Ui_image3.color = new Color32(0, 0, 0, 0);
        }
        if (PlayerStats.GOLD_Pre_opener_key == 2)
        {

            // The branch for 2 leaves image1 alone, relying on an earlier step having greyed it at
            // a count of 1.
            Gold_Key_Ui_image2.color = new Color32(178, 178, 178, 255);
            Gold_Key_Ui_image3.color = new Color32(0, 0, 0, 0);
        }
        if (PlayerStats.GOLD_Pre_opener_key == 3)
        {
            Gold_Key_Ui_image3.color = new Color32(178, 178, 178, 255);
        }

    }
}
