/*
 * A time pickup. A Player-tagged collider entering the sphere trigger disables that trigger, plays
 * a sound, adds forty seconds to PlayerStats.secondsLeft1 and EndGame.secondsLeft1, hides the
 * assigned object and shows "+40 seconds" for four seconds.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Photon.Pun;

public class Red_Seconds : MonoBehaviour
{
    public AudioSource audiosource;
    public GameObject gameobject;

    public TMPro.TextMeshProUGUI _text;

    // Start is called before the first frame update
    void Start()
    {
        gameobject.SetActive(true);
        gameObject.GetComponent<SphereCollider>().enabled = true;
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("Player"))
        {
            // Turned off first so one pickup grants its time only once.
            gameObject.GetComponent<SphereCollider>().enabled = false;
            audiosource.Play();
            PlayerStats.secondsLeft1 += 40;
            // EndGame's Update runs this static down, so the match clock shows the forty extra
            // seconds.
            EndGame.secondsLeft1 += 40;
            gameobject.SetActive(false);

            StartCoroutine(waiter());
            
        }
    }
    IEnumerator waiter()
    {
        _text.enabled = true;
        _text.text = "+40 seconds";
        yield return new WaitForSeconds(4);
        _text.text = "";
        _text.enabled = false;
    }
}
