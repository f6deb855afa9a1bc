/*
 * A rune pickup. When a Player-tagged collider enters, it disables its box collider, hides the
 * holder, plays a sound, adds one to PlayerStats.blackrune and shows a message for three seconds.
 * FixedUpdate keeps the HUD image in step with that shared count: dark and translucent at 0,
 * opaque white at 1 or more, so the icon lights up after the first pickup by any instance.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Photon.Pun;

public class Nai_rune_black : MonoBehaviour
{
    public GameObject gameobject_holder;
    public MeshRenderer meshrender;
    public AudioSource audiosource;

    [Header("Canvas_Texts/RUNES_TEXTS ")]
    public TMPro.TextMeshProUGUI rune_picked_up;

    [Header("Canvas_Attributes/RUNES ")]
    public Image nai_black_Rune_image;

    // Start is called before the first frame update
    void Start()
    {
        gameObject.SetActive(true);
        gameObject.GetComponent<BoxCollider>().enabled = true;
        gameobject_holder.SetActive(true);
    }
    private void FixedUpdate()
    {
        Rune_pickup_logic_();
    }
    private void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("Player"))
        {
            // Disabling the collider before counting keeps a second entry from adding again.
            gameObject.GetComponent<BoxCollider>().enabled = false;
            gameobject_holder.SetActive(false);
            audiosource.Play();
            PlayerStats.blackrune += 1;
            StartCoroutine(waiter());
           
            // waiter has already written the text, so the label shows it now. After 3 seconds it
            // is disabled again.
            rune_picked_up.enabled = true;
            
        }
    }
    IEnumerator waiter()
    {
        rune_picked_up.text = "NAI RUNE AQUIRED";
        yield return new WaitForSeconds(3);
        rune_picked_up.enabled = false;
    }
    private void Rune_pickup_logic_()
    {
        // A count below zero matches neither branch, so the colour stays unchanged.
        if (PlayerStats.blackrune == 0)
        {
            nai_black_Rune_image.color = new Color32(5, 5, 5, 191);
        }
        if (PlayerStats.blackrune >= 1)
        {
            nai_black_Rune_image.color = new Color32(255, 255, 255, 255);
        }

    }
}
