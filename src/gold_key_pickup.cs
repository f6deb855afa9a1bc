/*
 * Makes a gold key a networked pickup and shows the number of gold keys held
 * (PlayerStats.GOLD_key) in three UI slots. The local player's trigger entry sends an RPC that
 * runs gold_key_picked on all clients. Each client either accepts the key, raising the count,
 * setting the shared flag and hiding the object, or refuses it at three keys. A three-second
 * message follows either outcome, and only a refusal re-arms the trigger. The slot images are
 * recoloured from the count in every FixedUpdate.
 */
using Photon.Pun;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class gold_key_pickup : MonoBehaviour
{
    public TextMeshProUGUI gold_magic_key_text;
    /// <summary>
    /// Static flag shared by all instances. Start clears it and a successful gold_key_picked sets
    /// it.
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
            // Every client, the caller included, executes gold_key_picked through RpcTarget.All.
            PV.RPC("gold_key_picked", RpcTarget.All);    
        }
    }


    [PunRPC]
    public void gold_key_picked()
    {

    // Accepts at counts 0, 1 and 2, so the count tops out at 3. A fourth attempt takes the else
    // branch.
    if(PlayerStats.GOLD_key <= 2)
    {   audio1.Play();
        PlayerStats.GOLD_key ++;
        gold_key_optained = true;
       // The collider is left off after a pickup and waiter hides the mesh, so the key is gone
       // until Start runs again.
       this.gameObject.GetComponent<BoxCollider>().enabled = false;
       StartCoroutine(waiter()); 
    } else 
    {
        // The trigger is disabled for the refusal so repeated entries do not restart the message.
        this.gameObject.GetComponent<BoxCollider>().enabled = false;
        gold_magic_key_text.enabled = true;
        StartCoroutine(waiter2());
    }
       
        
    }

    IEnumerator waiter()
     {
        gold_magic_key_text.enabled = true;
        this.gameObject.GetComponent<MeshRenderer>().enabled = false;
        gold_magic_key_text.SetText("MAGIC GOLD KEY FOUND!");
        yield return new WaitForSeconds(3);
        gold_magic_key_text.enabled = false;
     }

     IEnumerator waiter2()
     {
        gold_magic_key_text.enabled = true;
        gold_magic_key_text.SetText("CAN'T OWN MORE THEN THREE MAGIC GOLD KEYS");
        yield return new WaitForSeconds(3);
        gold_magic_key_text.enabled = false;
        // Re-enabling the trigger lets the key be tried again once the count is two or less.
        this.gameObject.GetComponent<BoxCollider>().enabled = true;
     }

     public void pickup_logic()
    {
        // Slots up to the count become white and higher ones black. Count 1 whitens slot 1 and
        // blackens slots 2 and 3, and count 3 whitens slot 3. Other values change nothing.
        if(PlayerStats.GOLD_key == 0)
        {
            Gold_Key_Ui_image1.color = new Color32(0, 0, 0, 255);
        }
        if(PlayerStats.GOLD_key == 1)
        {
            Gold_Key_Ui_image1.color = new Color32(255, 255, 255, 255);
            Gold_Key_Ui_image2.color = new Color32(0, 0, 0, 255);
            Gold_Key_Ui_image3.color = new Color32(0, 0, 0, 255);
        }
        if(PlayerStats.GOLD_key == 2)
        {
            Gold_Key_Ui_image2.color = new Color32(255, 255, 255, 255);
            Gold_Key_Ui_image3.color = new Color32(0, 0, 0, 255);       
        }
        if(PlayerStats.GOLD_key == 3)
        {
            Gold_Key_Ui_image3.color = new Color32(255, 255, 255, 255);       
        }
    }

}
