/*
 * A rune pickup that hides itself by disabling the graphics object's MeshRenderer rather than
 * deactivating it. On a Player-tagged entry it also turns off its box collider, plays a sound,
 * adds one to PlayerStats.whiterune and shows a message for three seconds. Every FixedUpdate sets
 * the HUD image from the shared count: dim at 0, full white at 1 or more.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Photon.Pun;

public class Noon_rune_white : MonoBehaviour
{
    public AudioSource audiosource;
    public GameObject gameobject_graphics;
    public MeshRenderer meshrender;

    public TMPro.TextMeshProUGUI rune_picked_up;

    public Image noon_white_Rune_image;

    // Start is called before the first frame update
    void Start()
    {
        gameObject.SetActive(true);
        gameObject.GetComponent<BoxCollider>().enabled = true;
        gameobject_graphics.GetComponent<MeshRenderer>().enabled = true;
    }
    private void FixedUpdate()
    {
        Rune_pickup_logic_();
    }
    private void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("Player"))
        {
            // Collider off first so this rune counts only once.
            gameObject.GetComponent<BoxCollider>().enabled = false;
            gameobject_graphics.GetComponent<MeshRenderer>().enabled = false;
            audiosource.Play();
            PlayerStats.whiterune += 1;
            StartCoroutine(waiter());

            // The message text is already set by waiter. The label is disabled again after 3
            // seconds.
            rune_picked_up.enabled = true;

        }
    }
    IEnumerator waiter()
    {
        rune_picked_up.text = "NOON RUNE AQUIRED";
        yield return new WaitForSeconds(3);
        rune_picked_up.enabled = false;
    }
    private void Rune_pickup_logic_()
    {
        // Negative counts hit neither branch and leave the image colour as it is.
        if (PlayerStats.whiterune == 0)
        {
            noon_white_Rune_image.color = new Color32(5, 5, 5, 191);
        }
        if (PlayerStats.whiterune >= 1)
        {
            noon_white_Rune_image.color = new Color32(255, 255, 255, 255);
        }

    }
}
