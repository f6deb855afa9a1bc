/*
 * Makes a topaz key a networked pickup and keeps three UI slot images matched to
 * PlayerStats.TOPAZ_key. When the local player enters the trigger, an RPC makes every client run
 * topaz_key_picked. Each client either takes the key, raising the count and hiding the mesh, or
 * refuses it once three are held. Both outcomes display a three-second message, and only a refusal
 * re-arms the trigger. FixedUpdate recolours the slots from the count on every physics step.
 */
using Photon.Pun;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class topaz_key_pickup : MonoBehaviour
{
    public TextMeshProUGUI topaz_magic_key_text;
    /// <summary>
    /// Static and shared by all instances. Start sets it to false, and nothing in this class sets
    /// it true.
    /// </summary>
    public static bool topaz_key_optained;
    public PhotonView PV;
    public AudioSource audio1;
    public Image Topaz_Key_Ui_image1;
    public Image Topaz_Key_Ui_image2;
    public Image Topaz_Key_Ui_image3;

    void Start()
    {
        topaz_key_optained = false;
        this.gameObject.GetComponent<BoxCollider>().enabled = true;
        this.gameObject.GetComponent<MeshRenderer>().enabled = true;
        this.gameObject.SetActive(true);
    }

    void FixedUpdate()
    {
        pickup_logic_Topaz();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (PlayerController.IsLocalPlayer(other))
        {
            // With RpcTarget.All, each client, the caller included, runs topaz_key_picked on its
            // own copy of the count.
            PV.RPC("topaz_key_picked", RpcTarget.All);    
        }
    }


    [PunRPC]
    public void topaz_key_picked()
    {

    // Counts 0 to 2 are accepted, so three is the ceiling. From 3 the else branch refuses.
    if(PlayerStats.TOPAZ_key <= 2)
    {   audio1.Play();
        PlayerStats.TOPAZ_key ++;
       // The trigger stays off after a successful pickup, and together with the hidden mesh this
       // prevents a second pickup until Start runs.
       this.gameObject.GetComponent<BoxCollider>().enabled = false;
       StartCoroutine(waiter()); 
    } else 
    {
        // Switching the trigger off for the refusal keeps repeated entries from restarting the
        // message.
        this.gameObject.GetComponent<BoxCollider>().enabled = false;
        topaz_magic_key_text.enabled = true;
        StartCoroutine(waiter2());
    }
       
        
    }

    IEnumerator waiter()
     {
        topaz_magic_key_text.enabled = true;
        this.gameObject.GetComponent<MeshRenderer>().enabled = false;
        topaz_magic_key_text.SetText("MAGIC TOPAZ KEY FOUND!");
        yield return new WaitForSeconds(3);
        topaz_magic_key_text.enabled = false;
     }

     IEnumerator waiter2()
     {
        topaz_magic_key_text.enabled = true;
        topaz_magic_key_text.SetText("CAN'T OWN MORE THEN THREE MAGIC TOPAZ KEYS");
        yield return new WaitForSeconds(3);
        topaz_magic_key_text.enabled = false;
        // Once re-armed, a new entry succeeds if the count is two or less.
        this.gameObject.GetComponent<BoxCollider>().enabled = true;
     }

     public void pickup_logic_Topaz()
    {
        // Slots up to the count become white and those above black. Count 1 whitens slot 1 and
        // blackens slots 2 and 3. Counts outside 0 to 3 leave the slots unchanged.
        if(PlayerStats.TOPAZ_key == 0)
        {
            Topaz_Key_Ui_image1.color = new Color32(0, 0, 0, 255);
        }
        if(PlayerStats.TOPAZ_key == 1)
        {
            Topaz_Key_Ui_image1.color = new Color32(255, 255, 255, 255);
            Topaz_Key_Ui_image2.color = new Color32(0, 0, 0, 255);
            Topaz_Key_Ui_image3.color = new Color32(0, 0, 0, 255);
        }
        if(PlayerStats.TOPAZ_key == 2)
        {
            Topaz_Key_Ui_image2.color = new Color32(255, 255, 255, 255);
            Topaz_Key_Ui_image3.color = new Color32(0, 0, 0, 255);       
        }
        if(PlayerStats.TOPAZ_key == 3)
        {
            Topaz_Key_Ui_image3.color = new Color32(255, 255, 255, 255);       
        }
    }

}
