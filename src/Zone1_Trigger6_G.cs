/*
 * Red-door key pickup handled entirely on the local client. When any collider enters, it plays two
 * sounds, sets the same moving-wall bool on three animators, shows gameobject and writes the door
 * message, then hides its own mesh and MeshCollider. A coroutine waits ten seconds, hides
 * gameobject again and destroys this object. None of this is sent over the network.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Photon.Pun;
using TMPro;

public class Zone1_Trigger6_G : MonoBehaviour
{
    [SerializeField] private Animator myAnimationController;
    [SerializeField] private Animator myAnimationController1;
    [SerializeField] private Animator myAnimationController2;
    public AudioSource audiosource;
    public AudioClip collectedSound;

    public MeshRenderer meshrenderer;
    public GameObject gameobject;
    public TextMeshProUGUI textmeshPro;

    // Start is called before the first frame update
    void Start()
    {
        GetComponent<TextMeshPro>();
    }

    void OnTriggerEnter(Collider col)
    {
        // PlayOneShot uses the AudioSource on this GameObject, which may differ from the
        // audiosource field played next.
        GetComponent<AudioSource>().PlayOneShot(collectedSound, 1.0f);
        audiosource.Play();
        myAnimationController.SetBool("6_1_Moving_Wall", true);
        myAnimationController1.SetBool("6_1_Moving_Wall", true);
        myAnimationController2.SetBool("6_1_Moving_Wall", true);
        gameobject.SetActive(true);
        textmeshPro.SetText("RED DOOR OPENED!",true);
        // Turning off the MeshCollider stops further entries from running this again during the
        // ten seconds before the object is destroyed.
        gameObject.GetComponent<MeshCollider>().enabled = false;
        meshrenderer.enabled = false;
        StartCoroutine(waiter());
    }

    IEnumerator waiter()
    {
        yield return new WaitForSeconds(10);
        gameobject.SetActive(false);
        Destroy(this.gameObject);
    }
}
