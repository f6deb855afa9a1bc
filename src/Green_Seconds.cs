/*
 * A time pickup. A Player-tagged collider entering the sphere trigger disables that trigger, plays
 * a sound, adds five seconds to PlayerStats.secondsLeft1 and EndGame.secondsLeft1, hides the
 * assigned object and shows "+5 seconds" for four seconds.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Photon.Pun;

public class Green_Seconds : MonoBehaviour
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

    // Update is called once per frame
    void Update()
    {
    }
    private void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("Player"))
        {
            // Disabled first so one pickup grants its time only once.
            gameObject.GetComponent<SphereCollider>().enabled = false;
            audiosource.Play();
            PlayerStats.secondsLeft1 += 5;
            // EndGame's Update counts this static down every frame, so the visible match clock
            // gains the five seconds.
            EndGame.secondsLeft1 += 5;
            gameobject.SetActive(false);

            StartCoroutine(waiter());

        }
    }
    IEnumerator waiter()
    {
        _text.enabled = true;
        _text.text = "+5 seconds";
        yield return new WaitForSeconds(4);
        _text.text = "";
        _text.enabled = false;
    }
}
