/*
 * A rune pickup. A Player-tagged collider entering the trigger turns off the box collider, hides
 * the holder, plays a sound, adds one to PlayerStats.yellowrune and shows a message for three
 * seconds. Each FixedUpdate also sets the HUD rune image from the shared count: dim and partly
 * transparent at 0, full white at 1 or more, whichever instance raised it.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Photon.Pun;

public class Gib_rune_yellow : MonoBehaviour
{
    public AudioSource audiosource;
    public GameObject gameobject_holder;
    public MeshRenderer meshrender;

    [Header("Canvas_Texts/RUNES_TEXTS ")]
    public TMPro.TextMeshProUGUI rune_picked_up;

    [Header("Canvas_Attributes/RUNES ")]
    public Image gib_yellow_Rune_image;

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
            // Turned off first so one rune adds to the count only once.
            gameObject.GetComponent<BoxCollider>().enabled = false;
            gameobject_holder.SetActive(false);
            audiosource.Play();
            PlayerStats.yellowrune += 1;

            StartCoroutine(waiter());
            // The text was already set by waiter's synchronous start. The coroutine hides the
            // label again after 3 seconds.
            rune_picked_up.enabled = true;

        }
    }
    IEnumerator waiter()
    {
        rune_picked_up.text = "GIB RUNE AQUIRED";
        yield return new WaitForSeconds(3);
        rune_picked_up.enabled = false;
    }
    private void Rune_pickup_logic_()
    {
        // Values below zero match neither check and keep the current colour.
        if (PlayerStats.yellowrune == 0)
        {
            gib_yellow_Rune_image.color = new Color32(5, 5, 5, 191);
        }
        if (PlayerStats.yellowrune >= 1)
        {
            gib_yellow_Rune_image.color = new Color32(255, 255, 255, 255);
        }

    }
}
