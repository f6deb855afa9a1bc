/*
 * Makes a scene object a sapphire key collected across the Photon network. The local player's
 * touch sends an RPC, which runs Pre_Opener on all clients. Each client then increments its own
 * PlayerStats.SAPPHIRE_Pre_opener_key if it is below three, plays a sound, hides the key and shows
 * a message for three seconds. At the cap of three, a refusal message shows and the collider is
 * off for those three seconds. Icons are recoloured from the count on every physics step.
 */
using UnityEngine;
using TMPro;
using System.Collections;
using Photon.Pun;
using UnityEngine.UI;

public class Sapphire_Pre_Key : MonoBehaviour
{
    public TextMeshProUGUI sapphire_pre_key_text;
    /// <summary>
    /// Static, shared by all instances, and cleared by each instance's Start.
    /// </summary>
    public static bool sapphire_key_optained;
    public PhotonView PV;
    public AudioSource audio1;
    public Image Sapphire_Key_Ui_image1;
    public Image Sapphire_Key_Ui_image2;
    public Image Sapphire_Key_Ui_image3;

    void Start()
    {

        sapphire_key_optained = false;
        gameObject.GetComponent<MeshCollider>().enabled = true;
        gameObject.GetComponent<MeshRenderer>().enabled = true;
        gameObject.SetActive(true);
    }

    void FixedUpdate()
    {
        pickup_logic_Sapphire_Pre();
    }

    void OnTriggerEnter(Collider other)
    {
        // Only this client's own player sends the RPC, and every client then runs Pre_Opener.
        if (PlayerController.IsLocalPlayer(other))
        {
            PV.RPC("Pre_Opener", RpcTarget.All);
        }

    }

    [PunRPC]
    public void Pre_Opener()
    {

        // Allows counts 0 to 2 through, so the largest count reached is 3. For example, 2 becomes
        // 3 here, and a count of 3 is refused.
        if (PlayerStats.SAPPHIRE_Pre_opener_key <= 2)
        {
            audio1.Play();
            PlayerStats.SAPPHIRE_Pre_opener_key = PlayerStats.SAPPHIRE_Pre_opener_key +1;
            StartCoroutine(waiter());
            // By now waiter has already hidden the mesh and shown the text, since StartCoroutine
            // runs it up to its first wait.
            gameObject.GetComponent<MeshCollider>().enabled = false;
        }

        else
        {
            gameObject.GetComponent<MeshCollider>().enabled = false;
            sapphire_pre_key_text.enabled = true;
            StartCoroutine(waiter2());

        }

    }
    IEnumerator waiter()
    {


        sapphire_pre_key_text.enabled = true;
        GetComponent<MeshRenderer>().enabled = false;
        sapphire_pre_key_text.SetText("SAPPHIRE KEY FOUND!");
        yield return new WaitForSeconds(3);
        sapphire_pre_key_text.enabled = false;


    }
    IEnumerator waiter2()
    {


        sapphire_pre_key_text.enabled = true;
        sapphire_pre_key_text.SetText("CAN'T OWN MORE THEN THREE SAPPHIRE KEYS");
        yield return new WaitForSeconds(3);
        sapphire_pre_key_text.enabled = false;
        // Re-enabled only after a refusal, three seconds later, so a successful pickup stays
        // spent.
        gameObject.GetComponent<MeshCollider>().enabled = true;


    }
       public void pickup_logic_Sapphire_Pre()
    {

        // At 0 all three icons are cleared, so a count that falls by more than one at once leaves
        // no icon grey.
        if (PlayerStats.SAPPHIRE_Pre_opener_key == 0)
        {
            // Alpha 255 makes empty slots solid black rather than invisible.
            Sapphire_Key_Ui_image1.color = new Color32(0, 0, 0, 255);
            Sapphire_Key_Ui_image2.color = new Color32(0, 0, 0, 255);
            Sapphire_Key_Ui_image3.color = new Color32(0, 0, 0, 255);
        }
        if (PlayerStats.SAPPHIRE_Pre_opener_key == 1)
        {
            Sapphire_Key_Ui_image1.color = new Color32(178, 178, 178, 255);
            Sapphire_Key_Ui_image2.color = new Color32(0, 0, 0, 255);
            Sapphire_Key_Ui_image3.color = new Color32(0, 0, 0, 255);
        }
        if (PlayerStats.SAPPHIRE_Pre_opener_key == 2)
        {
            // Image1 isn't set here, so it is grey only if an earlier step saw a count of 1.
            Sapphire_Key_Ui_image2.color = new Color32(178, 178, 178, 255);
            Sapphire_Key_Ui_image3.color = new Color32(0, 0, 0, 255);

        }
        if (PlayerStats.SAPPHIRE_Pre_opener_key == 3)
        {
            Sapphire_Key_Ui_image3.color = new Color32(178, 178, 178, 255);
        }

    }

}
