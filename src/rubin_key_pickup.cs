/*
 * Makes a rubin key a networked pickup and mirrors PlayerStats.RUBIN_key in three UI slot images.
 * When the local player enters the trigger, an RPC makes every client run rubin_key_picked. Each
 * client either takes the key, raising the count and hiding the object, or refuses it once three
 * are held. Either way a message shows for three seconds, and after a refusal the trigger is
 * switched back on. FixedUpdate updates the slot colours from the count on every physics step.
 */
using Photon.Pun;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class rubin_key_pickup : MonoBehaviour
{
    public TextMeshProUGUI rubin_magic_key_text;
    /// <summary>
    /// Static and shared across instances. Start resets it to false, and this class never sets it
    /// true.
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
        this.gameObject.GetComponent<BoxCollider>().enabled = true;
        this.gameObject.GetComponent<MeshRenderer>().enabled = true;
        this.gameObject.SetActive(true);
    }

    void FixedUpdate()
    {
        pickup_logic_Rubin();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (PlayerController.IsLocalPlayer(other))
        {
            // RpcTarget.All makes each client, including the sender, run rubin_key_picked against
            // its own count.
            PV.RPC("rubin_key_picked", RpcTarget.All);    
        }
    }


    [PunRPC]
    public void rubin_key_picked()
    {

    // Counts 0 to 2 pass, so at most three are held. Going from 2 to 3 is the last accepted
    // pickup.
    if(PlayerStats.RUBIN_key <= 2)
    {   audio1.Play();
        PlayerStats.RUBIN_key ++;
       // Leaving the collider off after a pickup, with the mesh hidden in waiter, keeps the key
       // from being collected twice.
       this.gameObject.GetComponent<BoxCollider>().enabled = false;
       StartCoroutine(waiter());
    } else 
    {
        // The trigger is off while the refusal text shows, and waiter2 restores it.
        this.gameObject.GetComponent<BoxCollider>().enabled = false;
        rubin_magic_key_text.enabled = true;
        StartCoroutine(waiter2());
    }
       
        
    }

    IEnumerator waiter()
     {
        rubin_magic_key_text.enabled = true;
        this.gameObject.GetComponent<MeshRenderer>().enabled = false;
        rubin_magic_key_text.SetText("MAGIC RUBIN KEY FOUND!");
        yield return new WaitForSeconds(3);
        rubin_magic_key_text.enabled = false;
     }

     IEnumerator waiter2()
     {
        rubin_magic_key_text.enabled = true;
        rubin_magic_key_text.SetText("CAN'T OWN MORE THEN THREE MAGIC RUBIN KEYS");
        yield return new WaitForSeconds(3);
        rubin_magic_key_text.enabled = false;
        // After this, entering the key again succeeds if the count has become two or less.
        this.gameObject.GetComponent<BoxCollider>().enabled = true;
     }

     public void pickup_logic_Rubin()
    {
        // Count n turns slot n white and blackens the slots after it. For example, count 2 gives
        // slot 2 white and slot 3 black. Any count other than 0 to 3 leaves the slots untouched.
        if(PlayerStats.RUBIN_key == 0)
        {
            Rubin_Key_Ui_image1.color = new Color32(0, 0, 0, 255);
        }
        if(PlayerStats.RUBIN_key == 1)
        {
            Rubin_Key_Ui_image1.color = new Color32(255, 255, 255, 255);
            Rubin_Key_Ui_image2.color = new Color32(0, 0, 0, 255);
            Rubin_Key_Ui_image3.color = new Color32(0, 0, 0, 255);
        }
        if(PlayerStats.RUBIN_key == 2)
        {
            Rubin_Key_Ui_image2.color = new Color32(255, 255, 255, 255);
            Rubin_Key_Ui_image3.color = new Color32(0, 0, 0, 255);       
        }
        if(PlayerStats.RUBIN_key == 3)
        {
            Rubin_Key_Ui_image3.color = new Color32(255, 255, 255, 255);       
        }
    }

}
