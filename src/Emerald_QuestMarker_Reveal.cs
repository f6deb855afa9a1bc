/*
 * When any collider enters the box trigger, this raises the pillar animation, recolours compass
 * icons chosen by zone and pillar number, shows a reveal message and disables the collider so it
 * fires once. waiter hides the message and clears the fade flag after three seconds. While that
 * flag is set, Update starts a new fade coroutine every frame, so the fades stack and the volume
 * falls faster each frame. Start re-enables the collider on load.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using Photon.Pun;

public class Emerald_QuestMarker_Reveal : MonoBehaviour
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

        // The integer overload excludes the upper bound, giving 0, 1, 2 or 3.
        randomNum = Random.Range(0, 4);
    }
    public void Start()
    {
        gameObject.GetComponent<BoxCollider>().enabled = true;
        compasS.GetComponent<compass>();
        anim.ResetTrigger("Activate_Pillar");

    

    }

    private void Update()
    {
        // Worked example: at 60 frames per second about 180 coroutines start in three seconds.
        // After n frames they have removed 0.00006 × n(n+1)/2 in total, so by frame 180 about 0.98
        // of a full volume is gone.
        if (_audioDecrease_enabler == true)
        {

            ChangeVolume2();


        }
    }

    private void OnTriggerEnter(Collider other)
    {

        //enable Change in Volume
        _audioDecrease_enabler = true;

        //anim
        anim.SetBool("Activate_Pillar", true);



        // Zone 1 pillar 1 recolours Emerald_head and also Emerald_body1 further down. Zone 1
        // pillar 2 recolours both podium icons, zone 2 pillar 1 recolours Emerald_head1 and
        // Emerald_body, and zone 3 pillar 1 recolours Emerald_Podium2. Other pairs recolour
        // nothing.
        if (Questmarker_ZoneNumber == 1 && Questmarker_PillarNumber == 1)
        {

            compasS.Emerald_head.image.color = new Color(255, 255, 255, 255);


        }


        if (Questmarker_ZoneNumber == 1 && Questmarker_PillarNumber == 2)
        {

            compasS.Emerald_Podium.image.color = new Color(255, 255, 255, 255);

        }

        if (Questmarker_ZoneNumber == 1 && Questmarker_PillarNumber == 2)
        {

            compasS.Emerald_Podium1.image.color = new Color(255, 255, 255, 255);

        }


        if (Questmarker_ZoneNumber == 2 && Questmarker_PillarNumber == 1)
        {

            compasS.Emerald_head1.image.color = new Color(255, 255, 255, 255);

        }

        if (Questmarker_ZoneNumber == 2 && Questmarker_PillarNumber == 1)
        {

            compasS.Emerald_body.image.color = new Color(255, 255, 255, 255);

        }

        if (Questmarker_ZoneNumber == 1 && Questmarker_PillarNumber == 1)
        {

            compasS.Emerald_body1.image.color = new Color(255, 255, 255, 255);

        }
        if (Questmarker_ZoneNumber == 3 && Questmarker_PillarNumber == 1)
        {

            compasS.Emerald_Podium2.image.color = new Color(255, 255, 255, 255);

        }

        gameObject.GetComponent<BoxCollider>().enabled = false;

        StartCoroutine(waiter());

        textmeshPro.enabled = true;

        textmeshPro.text = "EMERALD QUEST MARKER REVEALED";


    }
    /// <summary>
    /// After 3 seconds this hides the message and stops new fade coroutines. Fades already running
    /// keep going until volume reaches zero.
    /// </summary>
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
        // AudioSource clamps volume at 0, so the loop leaves when the volume reaches 0.
        // At 0.00006 per frame, a full fade from 1 takes about 16,700 frames for a single
        // coroutine.
        while (audiosource.volume > 0)
        {
            audiosource.volume -= 0.00006f;
            yield return null;
        }
    }
}
