/*
 * Turns a diamond key object into a networked pickup and keeps a three-slot UI indicator in step
 * with PlayerStats.DIAMOND_key. When the local player enters the trigger, an RPC runs
 * diamond_key_picked on every client. Each client either takes the key, which raises the count and
 * hides the object, or refuses it because the count is already three. Two coroutines show a
 * message for three seconds, and the refusal one turns the trigger back on afterwards. FixedUpdate
 * recolours the indicator from the count on every physics step.
 */
using Photon.Pun;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class diamond_key_pickup : MonoBehaviour
{
    public TextMeshProUGUI diamond_magic_key_text;
    /// <summary>
    /// Static, so all instances of this class share one flag. Start resets it to false and a
    /// successful pickup sets it true.
    /// </summary>
    public static bool diamond_key_optained;
    public PhotonView PV;
    public AudioSource audio1;
    public Image Diamond_Key_Ui_image1;
    public Image Diamond_Key_Ui_image2;
    public Image Diamond_Key_Ui_image3;

    void Start()
    {
        diamond_key_optained = false;
        this.gameObject.GetComponent<BoxCollider>().enabled = true;
        this.gameObject.GetComponent<MeshRenderer>().enabled = true;
        this.gameObject.SetActive(true);
    }

    void FixedUpdate()
    {
        pickup_logic_diamond();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (PlayerController.IsLocalPlayer(other))
        {
            // RpcTarget.All runs diamond_key_picked on every client in the room, the sender
            // included.
            PV.RPC("diamond_key_picked", RpcTarget.All);    
        }
    }


    [PunRPC]
    public void diamond_key_picked()
    {

    // Counts 0, 1 and 2 are accepted, so three is the most a player can hold. At 2 this pickup
    // raises the count to 3, and at 3 the else branch refuses.
    if(PlayerStats.DIAMOND_key <= 2)
    {   audio1.Play();
        PlayerStats.DIAMOND_key ++;
        diamond_key_optained = true;
       // The trigger stays off after a pickup and waiter hides the mesh, so this key cannot be
       // taken again until Start runs.
       this.gameObject.GetComponent<BoxCollider>().enabled = false;
       StartCoroutine(waiter()); 
    } else 
    {
        // Turning the trigger off while the refusal shows stops repeated entries from restarting
        // the message. waiter2 turns it back on.
        this.gameObject.GetComponent<BoxCollider>().enabled = false;
        diamond_magic_key_text.enabled = true;
        StartCoroutine(waiter2());
    }
       
        
    }

    IEnumerator waiter()
     {
        diamond_magic_key_text.enabled = true;
        this.gameObject.GetComponent<MeshRenderer>().enabled = false;
        diamond_magic_key_text.SetText("MAGIC DIAMOND KEY FOUND!");
        yield return new WaitForSeconds(3);
        diamond_magic_key_text.enabled = false;
     }

     IEnumerator waiter2()
     {
        diamond_magic_key_text.enabled = true;
        diamond_magic_key_text.SetText("CAN'T OWN MORE THEN THREE MAGIC DIAMOND KEYS");
        yield return new WaitForSeconds(3);
        diamond_magic_key_text.enabled = false;
        // With the trigger armed again, a later entry is retried and succeeds if the count is two
        // or less by then.
        this.gameObject.GetComponent<BoxCollider>().enabled = true;
     }

     public void pickup_logic_diamond()
    {
        // Slots up to the count turn white and later slots black. At 1, slot 1 is white and slots
        // 2 and 3 are black. At 3, slot 3 turns white. Any other count leaves the colours
        // unchanged.
        if(PlayerStats.DIAMOND_key == 0)
        {
            Diamond_Key_Ui_image1.color = new Color32(0, 0, 0, 255);
        }
        if(PlayerStats.DIAMOND_key == 1)
        {
            Diamond_Key_Ui_image1.color = new Color32(255, 255, 255, 255);
            Diamond_Key_Ui_image2.color = new Color32(0, 0, 0, 255);
            Diamond_Key_Ui_image3.color = new Color32(0, 0, 0, 255);
        }
        if(PlayerStats.DIAMOND_key == 2)
        {
            Diamond_Key_Ui_image2.color = new Color32(255, 255, 255, 255);
            Diamond_Key_Ui_image3.color = new Color32(0, 0, 0, 255);       
        }
        if(PlayerStats.DIAMOND_key == 3)
        {
            Diamond_Key_Ui_image3.color = new Color32(255, 255, 255, 255);       
        }
    }

}
