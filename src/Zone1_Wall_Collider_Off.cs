/*
 * Holds a linked collider off for 2 seconds after each Player-tagged entry, on this client only;
 * the collider also starts disabled.
 */
using Photon.Pun;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class Zone1_Wall_Collider_Off : MonoBehaviour
{
    public Collider C_ollider;
    void Start()
    {
        C_ollider.enabled = false;
    }

    
    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
        // Each entry runs its own coroutine. For example, entries at 0 s and 1.5 s turn the
        // collider back on at 2 s and again at 3.5 s.
        StartCoroutine(waiter());
        }
    }

    private IEnumerator waiter()
    {
        C_ollider.enabled = false;
        yield return new WaitForSeconds(2);
        C_ollider.enabled = true;
    }

}
