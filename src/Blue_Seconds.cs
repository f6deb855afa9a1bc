/*
 * A one-use time pickup: when a Player-tagged collider enters, it adds 20 to the seconds counters
 * in PlayerStats and EndGame, hides the linked gameobject and shows "+20 seconds" for four
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class Blue_Seconds : MonoBehaviour
{
    public AudioSource audiosource; 
    
    public GameObject gameobject;

    public TextMeshProUGUI _text;


    void Start()
    {
        gameobject.SetActive(true);
        gameObject.GetComponent<SphereCollider>().enabled = true;
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("Player"))
        {
            // Turned off before anything else so one touch pays out once; nothing here turns it
            // back on.
            gameObject.GetComponent<SphereCollider>().enabled = false;
            audiosource.Play();
            PlayerStats.secondsLeft1 += 20;
            EndGame.secondsLeft1 += 20;
            gameobject.SetActive(false);
            StartCoroutine(waiter());
        }
    }

    IEnumerator waiter()
    {
        _text.enabled = true;
        _text.text = "+20 seconds";
        yield return new WaitForSeconds(4.0f);
        _text.text = "";
        _text.enabled = false;
    }

}
