/*
 * Reveals Rubin quest markers when any collider enters the box trigger. It recolours compass icons
 * chosen by zone and pillar number, raises the pillar animation, disables the collider, and shows
 * a message that waiter hides after three seconds. Until then Update starts a new fade coroutine
 * each frame, so several run at once and their per-frame steps add up.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using Photon.Pun;

public class Rubin_QuestMarker_Reveal : MonoBehaviour
{
    public TextMeshProUGUI textmeshPro;
    public AudioSource audiosource;
    bool _audioDecrease_enabler;
    public MeshRenderer meshrender;
    public Animator anim;
    public compass compasS;

    int randomNum;


    [Header("Questmarker_ZoneNumber")]
    public int Questmarker_ZoneNumber;

    [Header("Questmarker_PillarNumber")]
    public int Questmarker_PillarNumber;

    void Awake()
    {


    }
    public void Start()
    {

        gameObject.GetComponent<BoxCollider>().enabled = true;
        compasS.GetComponent<compass>();
        anim.ResetTrigger("Activate_Pillar");

    


    }

    private void Update()
    {
        // Worked example at 30 frames per second: 90 coroutines start before waiter clears the
        // flag, and together they remove about 0.25 of the volume. After that the 90 coroutines
        // take 0.0054 per frame, so the remaining 0.75 of a full volume needs about 140 more
        // frames.
        if (_audioDecrease_enabler == true)
        {

            ChangeVolume2();


        }
    }

    private void OnTriggerEnter(Collider other)
    {


        // Each zone and pillar pair maps to one icon. Pairs outside the five listed recolour
        // nothing but still play the animation, message and fade.
        if (Questmarker_ZoneNumber == 1 && Questmarker_PillarNumber == 1)
        {

            compasS.Rubin_body.image.color = new Color(255, 255, 255, 255);

        }
        if (Questmarker_ZoneNumber == 1 && Questmarker_PillarNumber == 2)
        {

            compasS.Rubin_Podium.image.color = new Color(255, 255, 255, 255);
        }

        if (Questmarker_ZoneNumber == 3 && Questmarker_PillarNumber == 1)
        {

            compasS.Rubin_head1.image.color = new Color(255, 255, 255, 255);
        }

        if (Questmarker_ZoneNumber == 3 && Questmarker_PillarNumber == 2)
        {

            compasS.Rubin_head2.image.color = new Color(255, 255, 255, 255);
        }

        if (Questmarker_ZoneNumber == 3 && Questmarker_PillarNumber == 3)
        {

            compasS.Rubin_body1.image.color = new Color(255, 255, 255, 255);

        }



        //enable Change in Volume
        _audioDecrease_enabler = true;


        anim.SetBool("Activate_Pillar", true);

        gameObject.GetComponent<BoxCollider>().enabled = false;

        StartCoroutine(waiter());


        textmeshPro.enabled = true;

        textmeshPro.text = "RUBIN QUEST MARKER REVEALED";


    }
    IEnumerator waiter()
    {
        //Wait for 3 seconds
        yield return new WaitForSeconds(3);

        textmeshPro.text = "";

        textmeshPro.enabled = false;

        _audioDecrease_enabler = false;

    }


    public void ChangeVolume2()
    {
        StartCoroutine(ChangeVolumeCoroutine());
    }

    IEnumerator ChangeVolumeCoroutine()
    {
        // Volume is clamped at 0, so the loop exits there. Each running coroutine lowers volume
        // by 0.00006 per frame.
        while (audiosource.volume > 0)
        {
            audiosource.volume -= 0.00006f;
            yield return null;
        }
    }
}
