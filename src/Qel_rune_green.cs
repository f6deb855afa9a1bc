/*
 * A green rune pickup: when a collider tagged Player enters, it disables its own collider and
 * visual holder, plays its sound, raises PlayerStats.greenrune and shows a message for three
 * seconds. Every physics step it also tints the HUD rune icon by that shared count.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Photon.Pun;
using TMPro;
using UnityEngine.UI;

public class Qel_rune_green : MonoBehaviour
{
    public AudioSource audiosource;
    public GameObject gameobject_holder;
    public MeshRenderer meshrender;
    
    [Header("Canvas_Texts/RUNES_TEXTS ")]
    public TextMeshProUGUI rune_picked_up;

    [Header("Canvas_Attributes/RUNES ")]
    public Image qel_green_Rune_image;



    void Start()
    {
        gameObject.SetActive(true);
        gameObject.GetComponent<BoxCollider>().enabled = true;
        gameobject_holder.SetActive(true);
    }

    void FixedUpdate()
    {    
        Rune_pickup_logic_();
    }



    void OnTriggerEnter(Collider col) {
		if(col.CompareTag("Player")){
            // Disabling the collider first stops a second entry from counting again.
            gameObject.GetComponent<BoxCollider>().enabled = false;
            gameobject_holder.SetActive(false);
            audiosource.Play();
            PlayerStats.greenrune++;
            StartCoroutine(waiter());
            // StartCoroutine runs waiter up to its first yield at once, so the text is set before
            // it is shown.
            rune_picked_up.enabled = true;
        }
    }
        IEnumerator waiter()
    {
        rune_picked_up.text = "QEL RUNE AQUIRED";
        yield return new WaitForSeconds(3);
        rune_picked_up.enabled = false;
    }

    void Rune_pickup_logic_() {
        if(PlayerStats.greenrune == 0){
            qel_green_Rune_image.color = new Color32(5, 5, 5, 191);
        }
         if(PlayerStats.greenrune >= 1){
            qel_green_Rune_image.color = new Color32(255, 255, 255, 255);
        }
    }
}
