/*
 * Makes a scene object a topaz key that is collected over Photon. A touch by the local player
 * sends an RPC to the method named TOPAZ_Pre_opener_key on every client. It raises
 * PlayerStats.TOPAZ_Pre_opener_key by one if the count is below three, plays a sound, hides the
 * key and shows a three-second message. At three, a refusal message shows and the collider is off
 * for three seconds. Each physics step redraws three icons from the count.
 */
using UnityEngine;
using TMPro;
using System.Collections;
using Photon.Pun;
using UnityEngine.UI;

public class Topaz_Pre_Key : MonoBehaviour
{
    public TextMeshProUGUI topaz_pre_key_text;
    /// <summary>
    /// Static across instances, and each instance's Start sets it to false.
    /// </summary>
    public static bool topaz_Pre_key_optained;
    public PhotonView PV;
    public AudioSource audio1;
    public Image Topaz_Key_Ui_image1;
    public Image Topaz_Key_Ui_image2;
    public Image Topaz_Key_Ui_image3;



    void Start()
    {

        topaz_Pre_key_optained = false;
        gameObject.GetComponent<MeshCollider>().enabled = true;
        gameObject.GetComponent<MeshRenderer>().enabled = true;
        gameObject.SetActive(true);
    }

    void FixedUpdate()
    {
        pickup_logic_Topaz_Pre();
    }

    void OnTriggerEnter(Collider other)
    {
        // The string must match the [PunRPC] method name below; renaming either one breaks the
        // call. Only this client's own player sends it.
        if (PlayerController.IsLocalPlayer(other))
        {
            PV.RPC("TOPAZ_Pre_opener_key", RpcTarget.All);
        }

    }


    [PunRPC]
    public void TOPAZ_Pre_opener_key()
    {

        // The cap is three. A count of 2 becomes 3, while a count of 3 goes to the else branch.
        // Each client tests its own static count.
        if (PlayerStats.TOPAZ_Pre_opener_key <= 2)
        {
            audio1.Play();
            PlayerStats.TOPAZ_Pre_opener_key = PlayerStats.TOPAZ_Pre_opener_key +1;
            StartCoroutine(waiter());
            // Stays disabled after a pickup, so the key can be taken only once.
            gameObject.GetComponent<MeshCollider>().enabled = false;

        }

        else
        {
            gameObject.GetComponent<MeshCollider>().enabled = false;
            topaz_pre_key_text.enabled = true;
            StartCoroutine(waiter2());

        }

    }
    IEnumerator waiter()
    {


        topaz_pre_key_text.enabled = true;
        // Hiding the renderer rather than deactivating the object keeps this coroutine alive for
        // its three-second wait.
        GetComponent<MeshRenderer>().enabled = false;
        topaz_pre_key_text.SetText("TOPAZ MAGIC KEY FOUND!");
        yield return new WaitForSeconds(3);
        topaz_pre_key_text.enabled = false;


    }
    IEnumerator waiter2()
    {


        topaz_pre_key_text.enabled = true;
        topaz_pre_key_text.SetText("CAN'T OWN MORE THEN THREE TOPAZ KEYS");
        yield return new WaitForSeconds(3);
        topaz_pre_key_text.enabled = false;
        // Only the refusal path restores the collider, once the message has shown for three
        // seconds.
        gameObject.GetComponent<MeshCollider>().enabled = true;

    }

    public void pickup_logic_Topaz_Pre()
    {

        // At 0 all three icons are cleared, so a count that falls by more than one at once leaves
        // no icon grey.
        if (PlayerStats.TOPAZ_Pre_opener_key == 0)
        {
            // An empty slot is drawn opaque black, with alpha 255.
            Topaz_Key_Ui_image1.color = new Color32(0, 0, 0, 255);
            Topaz_Key_Ui_image2.color = new Color32(0, 0, 0, 255);
            Topaz_Key_Ui_image3.color = new Color32(0, 0, 0, 255);
        }
        if (PlayerStats.TOPAZ_Pre_opener_key == 1)
        {
            Topaz_Key_Ui_image1.color = new Color32(178, 178, 178, 255);
            Topaz_Key_Ui_image2.color = new Color32(0, 0, 0, 255);
            Topaz_Key_Ui_image3.color = new Color32(0, 0, 0, 255);
        }
        if (PlayerStats.TOPAZ_Pre_opener_key == 2)
        {
            // Image1 is left unchanged, so it is grey only if a count of 1 was seen in an earlier
            // step.
            Topaz_Key_Ui_image2.color = new Color32(178, 178, 178, 255);
            Topaz_Key_Ui_image3.color = new Color32(0, 0, 0, 255);
        }
        if (PlayerStats.TOPAZ_Pre_opener_key == 3)
        {
            Topaz_Key_Ui_image3.color = new Color32(178, 178, 178, 255);
        }

    }


}
