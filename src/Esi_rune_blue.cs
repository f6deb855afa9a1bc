/*
 * A rune pickup. When a Player-tagged collider enters the trigger, it turns off its own box
 * collider, hides the holder, plays a sound, adds one to PlayerStats.bluerune and shows a
 * three-second message. Every physics step it also tints the HUD rune image from that shared
 * count: dark and partly transparent at 0, full white at 1 or more.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Photon.Pun;

public class Esi_rune_blue : MonoBehaviour
{
    public AudioSource audiosource;
    public GameObject gameobject_holder;
    public MeshRenderer meshrender;

    [Header("Canvas_Texts/RUNES_TEXTS ")]
    public TMPro.TextMeshProUGUI rune_picked_up;

    [Header("Canvas_Attributes/RUNES ")]
    public Image esi_blue_Rune_image;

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
            // Disabling the collider first stops this rune from being counted again.
            gameObject.GetComponent<BoxCollider>().enabled = false;
            gameobject_holder.SetActive(false);
            audiosource.Play();
            PlayerStats.bluerune += 1;

            StartCoroutine(waiter());
            // waiter has already set the text, because it runs up to its first yield at once. Its
            // 3-second wait ends by disabling the label.
            rune_picked_up.enabled = true;

        }
    }
    IEnumerator waiter()
    {
        rune_picked_up.text = "ESI RUNE AQUIRED";
        yield return new WaitForSeconds(3);
        rune_picked_up.enabled = false;
    }
    private void Rune_pickup_logic_()
    {
        // A negative count matches neither branch and leaves the colour as it was.
        if (PlayerStats.bluerune == 0)
        {
            esi_blue_Rune_image.color = new Color32(5, 5, 5, 191);
        }
        if (PlayerStats.bluerune >= 1)
        {
            esi_blue_Rune_image.color = new Color32(255, 255, 255, 255);
        }

    }
}
