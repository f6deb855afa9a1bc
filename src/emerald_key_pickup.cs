/*
 * Makes an emerald key object a networked pickup and keeps three UI slot images matched to
 * PlayerStats.EMERALD_key. When the local player enters the trigger, an RPC makes every client run
 * emerald_key_picked. Each client either takes the key, raising the count and hiding the mesh, or
 * refuses it once three are held. Both outcomes show a message for three seconds, and a refusal
 * also re-arms the trigger afterwards. FixedUpdate redraws the slot colours from the count on
 * every physics step.
 */
using Photon.Pun;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class emerald_key_pickup : MonoBehaviour
{
    public TextMeshProUGUI emerald_magic_key_text;
    /// <summary>
    /// Static and shared by all instances. Start sets it to false, and nothing in this class sets
    /// it true.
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
        this.gameObject.GetComponent<BoxCollider>().enabled = true;
        this.gameObject.GetComponent<MeshRenderer>().enabled = true;
        this.gameObject.SetActive(true);
    }

    void FixedUpdate()
    {
        pickup_logic_emerald();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (PlayerController.IsLocalPlayer(other))
        {
            // Sent to RpcTarget.All, so every client, the sender included, runs emerald_key_picked
            // and updates the count in its own process.
            PV.RPC("emerald_key_picked", RpcTarget.All);    
        }
    }


    [PunRPC]
    public void emerald_key_picked()
    {

    // The check lets counts 0 to 2 through, capping the total at three. From 2 the count becomes
    // 3, and at 3 the key is refused.
    if(PlayerStats.EMERALD_key <= 2)
    {   audio1.Play();
        PlayerStats.EMERALD_key ++;
       // Because the collider stays disabled after a pickup, a collected key cannot fire the
       // trigger again.
       this.gameObject.GetComponent<BoxCollider>().enabled = false;
       StartCoroutine(waiter());
    } else 
    {
        // The trigger is off for the three seconds of the refusal message and is re-enabled by
        // waiter2.
        this.gameObject.GetComponent<BoxCollider>().enabled = false;
        emerald_magic_key_text.enabled = true;
        StartCoroutine(waiter2());
    }
       
        
    }

    IEnumerator waiter()
     {
        emerald_magic_key_text.enabled = true;
        this.gameObject.GetComponent<MeshRenderer>().enabled = false;
        emerald_magic_key_text.SetText("MAGIC EMERALD KEY FOUND!");
        yield return new WaitForSeconds(3);
        emerald_magic_key_text.enabled = false;
     }

     IEnumerator waiter2()
     {
        emerald_magic_key_text.enabled = true;
        emerald_magic_key_text.SetText("CAN'T OWN MORE THEN THREE MAGIC EMERALD KEYS");
        yield return new WaitForSeconds(3);
        emerald_magic_key_text.enabled = false;
        // Once re-armed, the key can be entered again and succeeds if the count is then two or
        // less.
        this.gameObject.GetComponent<BoxCollider>().enabled = true;
     }

     public void pickup_logic_emerald()
    {
        // For count n, slot n turns white and later slots turn black. For example, count 2 makes
        // slot 2 white and slot 3 black. Counts outside 0 to 3 leave the images as they were.
        if(PlayerStats.EMERALD_key == 0)
        {
            Emerald_Key_Ui_image1.color = new Color32(0, 0, 0, 255);
        }
        if(PlayerStats.EMERALD_key == 1)
        {
            Emerald_Key_Ui_image1.color = new Color32(255, 255, 255, 255);
            Emerald_Key_Ui_image2.color = new Color32(0, 0, 0, 255);
            Emerald_Key_Ui_image3.color = new Color32(0, 0, 0, 255);
        }
        if(PlayerStats.EMERALD_key == 2)
        {
            Emerald_Key_Ui_image2.color = new Color32(255, 255, 255, 255);
            Emerald_Key_Ui_image3.color = new Color32(0, 0, 0, 255);       
        }
        if(PlayerStats.EMERALD_key == 3)
        {
            Emerald_Key_Ui_image3.color = new Color32(255, 255, 255, 255);       
        }
    }

}
