/*
 * Turns a scene object into a diamond key that can be collected over Photon. When the local player
 * touches it, an RPC runs Pre_Opener on every client. Each client adds one to its own
 * PlayerStats.DIAMOND_Pre_opener_key while that count is below three, plays a sound, hides the key
 * and shows a message for three seconds. At three, the collider pauses for three seconds and a
 * refusal message shows instead. Every physics step, the three UI icons are recoloured from the
 * current count.
 */
using UnityEngine;
using TMPro;
using System.Collections;
using Photon.Pun;
using UnityEngine.UI;


public class Diamond_Pre_Key : MonoBehaviour
{
    public TextMeshProUGUI diamond_pre_key_text;
    /// <summary>
    /// Static, so all instances share one value, and any instance's Start sets it back to false.
    /// </summary>
    public static bool diamond_key_optained;
    /// <summary>
    /// The RPC is found by the name Pre_Opener, so this must be the PhotonView on the object that
    /// carries this script.
    /// </summary>
    public PhotonView PV;
    public AudioSource audio1;
    public Image Diamond_Key_Ui_image1;
    public Image Diamond_Key_Ui_image2;
    public Image Diamond_Key_Ui_image3;

    void Start()
    {

        diamond_key_optained = false;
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
        // Only this client's own player sends the RPC, and every client then runs Pre_Opener
        // once for this one pickup.
        if (PlayerController.IsLocalPlayer(other))
        {
            PV.RPC("Pre_Opener", RpcTarget.All);
        }

    }

    [PunRPC]
    public void Pre_Opener()
    {

        // This sets a cap of three. A count of 2 passes and becomes 3, while a count of 3 falls to
        // the else branch. Each client tests and raises its own static count.
        if (PlayerStats.DIAMOND_Pre_opener_key <= 2)
        {
            audio1.Play();
            PlayerStats.DIAMOND_Pre_opener_key = PlayerStats.DIAMOND_Pre_opener_key + 1;
            StartCoroutine(waiter());
            // After a successful pickup the collider stays off for good. Only the refusal path in
            // waiter2 turns it back on.
            gameObject.GetComponent<MeshCollider>().enabled = false;
        }

        else
        {
            gameObject.GetComponent<MeshCollider>().enabled = false;
            diamond_pre_key_text.enabled = true;
            StartCoroutine(waiter2());

        }

    }
    IEnumerator waiter()
    {


        diamond_pre_key_text.enabled = true;
        // Only the renderer is hidden and the object stays active, so the three-second coroutine
        // can still finish.
        GetComponent<MeshRenderer>().enabled = false;
        diamond_pre_key_text.SetText("DIAMOND KEY FOUND!");
        yield return new WaitForSeconds(3);
        diamond_pre_key_text.enabled = false;


    }
    IEnumerator waiter2()
    {


        diamond_pre_key_text.enabled = true;
        diamond_pre_key_text.SetText("CAN'T OWN MORE THEN THREE DIAMOND KEYS");
        yield return new WaitForSeconds(3);
        diamond_pre_key_text.enabled = false;
        // Turned back on only once the message ends, so the key can't be retried for three
        // seconds.
        gameObject.GetComponent<MeshCollider>().enabled = true;


    }

    public void pickup_logic()
    {

        // At 0 all three icons are cleared, so a count that falls by more than one at once leaves
        // no icon grey.
        if (PlayerStats.DIAMOND_Pre_opener_key == 0)
        {
            Diamond_Key_Ui_image1.color = new Color32(0, 0, 0, 0);
            Diamond_Key_Ui_image2.color = new Color32(0, 0, 0, 0);
            Diamond_Key_Ui_image3.color = new Color32(0, 0, 0, 0);
        }
        if (PlayerStats.DIAMOND_Pre_opener_key == 1)
        {
            Diamond_Key_Ui_image1.color = new Color32(178, 178, 178, 255);
            Diamond_Key_Ui_image2.color = new Color32(0, 0, 0, 0);
            Diamond_Key_Ui_image3.color = new Color32(0, 0, 0, 0);
        }
        if (PlayerStats.DIAMOND_Pre_opener_key == 2)
        {

            // Image1 is not touched here, so it shows grey only if an earlier step ran with a
            // count of 1.
            Diamond_Key_Ui_image2.color = new Color32(178, 178, 178, 255);
            Diamond_Key_Ui_image3.color = new Color32(0, 0, 0, 0);
        }
        if (PlayerStats.DIAMOND_Pre_opener_key == 3)
        {
            Diamond_Key_Ui_image3.color = new Color32(178, 178, 178, 255);
        }

    }
}
