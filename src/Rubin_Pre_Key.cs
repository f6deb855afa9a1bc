/*
 * Gives a scene object the behaviour of a rubin key collected through Photon. When the local
 * player touches it, an RPC makes every client run Pre_Opener. That raises
 * PlayerStats.RUBIN_Pre_opener_key by one while it is under three, plays audio, hides the key and
 * shows a three-second message. With three keys already held, the collider is turned off for three
 * seconds and a refusal message appears. Each physics step repaints three icons from the count.
 */
using UnityEngine;
using TMPro;
using System.Collections;
using Photon.Pun;
using UnityEngine.UI;
public class Rubin_Pre_Key : MonoBehaviour
{
    /// <summary>
    /// Shared by the success and refusal coroutines, each of which sets its own text before showing
    /// it.
    /// </summary>
    public TextMeshProUGUI textmeshPro;
    /// <summary>
    /// Static, so every instance shares it, and any instance's Start resets it to false.
    /// </summary>
    public static bool rubin_key_optained;
    public PhotonView PV;
    public AudioSource audio1;
    public Image Rubin_Key_Ui_image1;
    public Image Rubin_Key_Ui_image2;
    public Image Rubin_Key_Ui_image3;

    void Start()
    {

        rubin_key_optained = false;
        gameObject.GetComponent<MeshCollider>().enabled = true;
        gameObject.GetComponent<MeshRenderer>().enabled = true;
        gameObject.SetActive(true);
    }

    void FixedUpdate()
    {
        pickup_logic_Rubin_Pre();
    }

    void OnTriggerEnter(Collider other)
    {
        // Only this client's own player sets this off, and the RPC runs on every client including
        // the sender.
        if (PlayerController.IsLocalPlayer(other))
        {
            PV.RPC("Pre_Opener", RpcTarget.All);
        }
    }

    [PunRPC]
    public void Pre_Opener()
    {

        // The count can reach 3 and no higher. At 2 it is raised to 3, and at 3 the else branch
        // runs.
        if (PlayerStats.RUBIN_Pre_opener_key <= 2)
        {
            audio1.Play();
            PlayerStats.RUBIN_Pre_opener_key = PlayerStats.RUBIN_Pre_opener_key +1;
            StartCoroutine(waiter());
            // Never re-enabled after a successful pickup, which leaves the key spent.
            gameObject.GetComponent<MeshCollider>().enabled = false;

        }

        else
        {
            gameObject.GetComponent<MeshCollider>().enabled = false;
            textmeshPro.enabled = true;
            StartCoroutine(waiter2());

        }

    }
    IEnumerator waiter()
    {


        textmeshPro.enabled = true;
        GetComponent<MeshRenderer>().enabled = false;
        textmeshPro.SetText("RUBIN KEY FOUND!");
        yield return new WaitForSeconds(3);
        textmeshPro.enabled = false;


    }
    IEnumerator waiter2()
    {


        textmeshPro.enabled = true;
        textmeshPro.SetText("CAN'T OWN MORE THEN THREE RUBIN KEYS");
        yield return new WaitForSeconds(3);
        textmeshPro.enabled = false;
        // This restore happens only on the refusal path, after the three-second message.
        gameObject.GetComponent<MeshCollider>().enabled = true;


    }

    public void pickup_logic_Rubin_Pre()
    {

        // At 0 all three icons are cleared, so a count that falls by more than one at once leaves
        // no icon grey.
        if (PlayerStats.RUBIN_Pre_opener_key == 0)
        {
            // Opaque black (alpha 255) marks an empty slot.
            Rubin_Key_Ui_image1.color = new Color32(0, 0, 0, 255);
            Rubin_Key_Ui_image2.color = new Color32(0, 0, 0, 255);
            Rubin_Key_Ui_image3.color = new Color32(0, 0, 0, 255);
        }
        if (PlayerStats.RUBIN_Pre_opener_key == 1)
        {
            Rubin_Key_Ui_image1.color = new Color32(178, 178, 178, 255);
            Rubin_Key_Ui_image2.color = new Color32(0, 0, 0, 255);
            Rubin_Key_Ui_image3.color = new Color32(0, 0, 0, 255);
        }
        if (PlayerStats.RUBIN_Pre_opener_key == 2)
        {
            // Image1 is left as set by an earlier step, so it is grey only if a count of 1 was
            // seen first.
            Rubin_Key_Ui_image2.color = new Color32(178, 178, 178, 255);
            Rubin_Key_Ui_image3.color = new Color32(0, 0, 0, 255);

        }
        if (PlayerStats.RUBIN_Pre_opener_key == 3)
        {
            Rubin_Key_Ui_image3.color = new Color32(178, 178, 178, 255);
        }

    }

}
