/*
 * A rune pickup. On a Player-tagged trigger entry it disables its box collider, hides the holder,
 * plays a sound, adds one to PlayerStats.brownrune and shows a message for three seconds. Unlike
 * the other runes, Start does not reactivate its own object. FixedUpdate keeps the HUD image dim
 * at a count of 0 and full white at 1 or more.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Photon.Pun;

public class Ono_rune_brown : MonoBehaviour
{
    public AudioSource audiosource;
    public GameObject gameobject_holder;
    public MeshRenderer meshrender;

    [Header("Canvas_Texts/RUNES_TEXTS ")]
    public TMPro.TextMeshProUGUI rune_picked_up;

    [Header("Canvas_Attributes/RUNES ")]
    public Image ono_brown_rune_image;

    // Start is called before the first frame update
    void Start()
    {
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
            // Disabling the collider first keeps one rune from counting twice.
            gameObject.GetComponent<BoxCollider>().enabled = false;
            gameobject_holder.SetActive(false);
            audiosource.Play();
            PlayerStats.brownrune += 1;
            StartCoroutine(waiter());

            // waiter has already set the text. It disables the label after 3 seconds.
            rune_picked_up.enabled = true;

        }
    }
    IEnumerator waiter()
    {
        rune_picked_up.text = "ONO RUNE AQUIRED";
        yield return new WaitForSeconds(3);
        rune_picked_up.enabled = false;
    }
    private void Rune_pickup_logic_()
    {
        // A negative count leaves the colour unchanged.
        if (PlayerStats.brownrune == 0)
        {
            ono_brown_rune_image.color = new Color32(5, 5, 5, 191);
        }
        if (PlayerStats.brownrune >= 1)
        {
            ono_brown_rune_image.color = new Color32(255, 255, 255, 255);
        }

    }
}
