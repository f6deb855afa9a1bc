/*
 * Handles a one-time networked wood plank pickup. Touching the trigger as the local player sends
 * an RPC to all clients that swaps the graphics, adds time and shows a short message, while the
 * sounds play only on the toucher's client.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using Photon.Pun;
public class Wood_Pickup : MonoBehaviour
{
    [Header("Wood_Plank_PickUp essentials")]
    public AudioSource audiosource;
    public AudioClip collectedSound;
    public GameObject wooden_plank;
    public PhotonView PV;
    [Header("Wood_Stabilizers graphics")]
    public GameObject wooden_establishment;
    public TextMeshProUGUI textmeshPro;

    void Start()
    {
        wooden_plank.SetActive(true);
        wooden_establishment.SetActive(false);
    }

    void OnTriggerEnter(Collider col)
    {

        if (PlayerController.IsLocalPlayer(col))
        {
            // RpcTarget.All also runs the RPC on this client, so the sender swaps graphics and
            // adds time the same way as everyone else.
            PV.RPC("Wood_PickUp", RpcTarget.All);
            GetComponent<AudioSource>().PlayOneShot(collectedSound, 1f);
            audiosource.Play();
        }
    }
    [PunRPC]
    public void Wood_PickUp()
    {
        wooden_plank.SetActive(false);
        wooden_establishment.SetActive(true);
        // Disabling the trigger collider stops later entries from repeating the pickup.
        gameObject.GetComponent<BoxCollider>().enabled = false;
        textmeshPro.enabled = true;
        textmeshPro.text = "YOUR TIME HAS EXTENDED";
        // Both static timers gain 180 seconds; for example, 60 seconds left becomes 240.
        EndGame.secondsLeft1 = EndGame.secondsLeft1 + 180;
        PlayerStats.secondsLeft1 = PlayerStats.secondsLeft1 + 180;
        StartCoroutine(waiter());
    }
    IEnumerator waiter()
    {


        // The message stays visible for 3 seconds before it is hidden.
        yield return new WaitForSeconds(3f);
        textmeshPro.enabled = false;
    }
}
