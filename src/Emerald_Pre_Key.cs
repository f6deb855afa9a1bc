/*
 * Turns a scene object into an emerald key that can be collected over Photon. The local player's
 * touch sends an RPC, so Pre_Opener runs on every client. Each client adds one to its own
 * PlayerStats.EMERALD_Pre_opener_key if the count is under three, plays audio, hides the key and
 * shows a three-second message. If the count is already three, the collider goes off for three
 * seconds and a refusal message shows. Each physics step repaints the three key icons from the
 * count.
 */
using UnityEngine;
using TMPro;
using System.Collections;
using Photon.Pun;
using UnityEngine.UI;

public class Emerald_Pre_Key : MonoBehaviour
{
    public TextMeshProUGUI emerald_pre_key_text;
    /// <summary>
    /// Static and shared by every instance, and each instance's Start resets it to false.
    /// </summary>
    public static bool emerald_key_optained;
    public PhotonView PV;
    public AudioSource audio1;
    public Image Emerald_Key_Ui_image1;
    public Image Emerald_Key_Ui_image2;
    public Image Emerald_Key_Ui_image3;

    void Start()
    {

        emerald_key_optained = false;
        gameObject.GetComponent<MeshCollider>().enabled = true;
        gameObject.GetComponent<MeshRenderer>().enabled = true;
        gameObject.SetActive(true);
    }

    void FixedUpdate()
    {
        pickup_logic_Emerald_Pre();
    }

    void OnTriggerEnter(Collider other)
    {
        // Only this client's own player sends the RPC, which then runs Pre_Opener on every client.
        if (PlayerController.IsLocalPlayer(other))
        {
            PV.RPC("Pre_Opener", RpcTarget.All);
        }

    }

    [PunRPC]
    public void Pre_Opener()
    {

        // The limit is three. For example, a count of 2 becomes 3 here, but a count of 3 is
        // refused.
        if (PlayerStats.EMERALD_Pre_opener_key <= 2)
        {
            audio1.Play();
            PlayerStats.EMERALD_Pre_opener_key = PlayerStats.EMERALD_Pre_opener_key + 1;
            StartCoroutine(waiter());
            // Disabled after StartCoroutine, which has already run waiter up to its first wait, so
            // the text is on and the mesh is hidden by now.
            gameObject.GetComponent<MeshCollider>().enabled = false;
        }

        else
        {
            gameObject.GetComponent<MeshCollider>().enabled = false;
            emerald_pre_key_text.enabled = true;
            StartCoroutine(waiter2());

        }

    }
    IEnumerator waiter()
    {


        emerald_pre_key_text.enabled = true;
        GetComponent<MeshRenderer>().enabled = false;
        emerald_pre_key_text.SetText("EMERALD KEY FOUND!");
        yield return new WaitForSeconds(3);
        emerald_pre_key_text.enabled = false;


    }
    IEnumerator waiter2()
    {


        emerald_pre_key_text.enabled = true;
        emerald_pre_key_text.SetText("CAN'T OWN MORE THEN THREE EMERALD KEYS");
        yield return new WaitForSeconds(3);
        emerald_pre_key_text.enabled = false;
        // Only the refusal path restores the collider, three seconds after the message appears.
        gameObject.GetComponent<MeshCollider>().enabled = true;


    }
    public void pickup_logic_Emerald_Pre()
    {

        // At 0 all three icons are cleared, so a count that falls by more than one at once leaves
        // no icon grey.
        if (PlayerStats.EMERALD_Pre_opener_key == 0)
        {
            // With alpha 255 the empty slots draw as solid black, not transparent.
            Emerald_Key_Ui_image1.color = new Color32(0, 0, 0, 255);
            Emerald_Key_Ui_image2.color = new Color32(0, 0, 0, 255);
            Emerald_Key_Ui_image3.color = new Color32(0, 0, 0, 255);
        }
        if (PlayerStats.EMERALD_Pre_opener_key == 1)
        {
            Emerald_Key_Ui_image1.color = new Color32(178, 178, 178, 255);
            Emerald_Key_Ui_image2.color = new Color32(0, 0, 0, 255);
            Emerald_Key_Ui_image3.color = new Color32(0, 0, 0, 255);
        }
        if (PlayerStats.EMERALD_Pre_opener_key == 2)
        {
            // Image1 keeps whatever colour an earlier step gave it, so it is grey only if the
            // count was seen at 1 before.
            Emerald_Key_Ui_image2.color = new Color32(178, 178, 178, 255);
            Emerald_Key_Ui_image3.color = new Color32(0, 0, 0, 255);
        }
        if (PlayerStats.EMERALD_Pre_opener_key == 3)
        {
            Emerald_Key_Ui_image3.color = new Color32(178, 178, 178, 255);
        }

    }

}
