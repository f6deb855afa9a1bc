/*
 * Makes a sapphire key a networked pickup and shows PlayerStats.SAPPHIRE_key in three UI slot
 * images. The local player's trigger entry sends an RPC that runs sapphire_key_picked on every
 * client. Each client either accepts the key, raising the count, setting the shared flag and
 * hiding the object, or refuses it at three keys. A three-second message follows, and a refusal
 * re-arms the trigger afterwards. Unlike the black tint used for unfilled slots in the other key
 * types, unfilled slots here are made fully transparent.
 */
using Photon.Pun;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class sapphire_key_pickup : MonoBehaviour
{
    public TextMeshProUGUI sapphire_magic_key_text;
    /// <summary>
    /// Static flag shared by all instances. Start clears it and a successful sapphire_key_picked
    /// sets it.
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
        this.gameObject.GetComponent<BoxCollider>().enabled = true;
        this.gameObject.GetComponent<MeshRenderer>().enabled = true;
        this.gameObject.SetActive(true);
    }

    void FixedUpdate()
    {
        pickup_logic();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (PlayerController.IsLocalPlayer(other))
        {
            // Goes to RpcTarget.All, so all clients, the sender among them, run
            // sapphire_key_picked.
            PV.RPC("sapphire_key_picked", RpcTarget.All);    
        }
    }


    [PunRPC]
    public void sapphire_key_picked()
    {

    // Accepting only at 0, 1 or 2 caps the count at three. At 3 the key is refused.
    if(PlayerStats.SAPPHIRE_key <= 2)
    {   audio1.Play();
        PlayerStats.SAPPHIRE_key ++;
        sapphire_key_optained = true;
       // The collider stays off after a pickup, so the hidden key cannot trigger again until
       // Start.
       this.gameObject.GetComponent<BoxCollider>().enabled = false;
       StartCoroutine(waiter());
    } else 
    {
        // The trigger is disabled during the refusal message so re-entry cannot restart it.
        // waiter2 turns it back on.
        this.gameObject.GetComponent<BoxCollider>().enabled = false;
        sapphire_magic_key_text.enabled = true;
        StartCoroutine(waiter2());
    }
       
        
    }

    IEnumerator waiter()
     {
        sapphire_magic_key_text.enabled = true;
        this.gameObject.GetComponent<MeshRenderer>().enabled = false;
        sapphire_magic_key_text.SetText("MAGIC SAPPHIRE KEY FOUND!");
        yield return new WaitForSeconds(3);
        sapphire_magic_key_text.enabled = false;
     }

     IEnumerator waiter2()
     {
        sapphire_magic_key_text.enabled = true;
        sapphire_magic_key_text.SetText("CAN'T OWN MORE THEN THREE MAGIC SAPPHIRE KEYS");
        yield return new WaitForSeconds(3);
        sapphire_magic_key_text.enabled = false;
        // The key is then live again and succeeds if the count has fallen to two or less.
        this.gameObject.GetComponent<BoxCollider>().enabled = true;
     }

     public void pickup_logic()
    {
        // Alpha 0 makes an empty slot invisible rather than black. At count 1, slot 1 turns opaque
        // white and slots 2 and 3 vanish. At count 3, slot 3 appears. Other counts change nothing.
        if(PlayerStats.SAPPHIRE_key == 0)
        {
            Sapphire_Key_Ui_image1.color = new Color32(0, 0, 0, 0);
        }
        if(PlayerStats.SAPPHIRE_key == 1)
        {
            Sapphire_Key_Ui_image1.color = new Color32(255, 255, 255, 255);
            Sapphire_Key_Ui_image2.color = new Color32(0, 0, 0, 0);
            Sapphire_Key_Ui_image3.color = new Color32(0, 0, 0, 0);
        }
        if(PlayerStats.SAPPHIRE_key == 2)
        {
            Sapphire_Key_Ui_image2.color = new Color32(255, 255, 255, 255);
            Sapphire_Key_Ui_image3.color = new Color32(0, 0, 0, 0);       
        }
        if(PlayerStats.SAPPHIRE_key == 3)
        {
            Sapphire_Key_Ui_image3.color = new Color32(255, 255, 255, 255);       
        }
    }

}
