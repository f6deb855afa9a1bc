/*
 * Reveals Topaz quest markers when any collider enters the box trigger. It sets the fade flag,
 * raises the pillar animation, recolours at most one compass icon picked by zone and pillar
 * number, disables the collider and shows a message. waiter hides the message and clears the flag
 * after three seconds, while Update launches an extra fade coroutine every frame the flag is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using Photon.Pun;

public class Topaz_QuestMarker_Reveal : MonoBehaviour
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

        // Integer Random.Range excludes 4, so the value is 0 to 3.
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
        // Because each frame adds a coroutine, n frames remove 0.00006 × n(n+1)/2 in total. A full
        // volume of 1 is therefore gone after about 182 frames at any frame rate, which is about 3
        // seconds at 60 fps or 1.5 seconds at 120 fps.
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


        // Seven pairs each light a different icon: zone 1 pillars 1 to 3, zone 2 pillars 1 and 2,
        // and zone 3 pillars 1 and 2. Any other pair lights none.
        if (Questmarker_ZoneNumber == 1 && Questmarker_PillarNumber == 1)
        {

            compasS.Topaz_head.image.color = new Color(255, 255, 255, 255);

      
        }


        if (Questmarker_ZoneNumber == 1 && Questmarker_PillarNumber == 2)
        {

            compasS.Topaz_body.image.color = new Color(255, 255, 255, 255);

        }

        if (Questmarker_ZoneNumber == 1 && Questmarker_PillarNumber == 3)
        {

            compasS.Topaz_body1.image.color = new Color(255, 255, 255, 255);

        }

        if (Questmarker_ZoneNumber == 2 && Questmarker_PillarNumber == 1)
        {

            compasS.Topaz_body2.image.color = new Color(255, 255, 255, 255);

        }

        if (Questmarker_ZoneNumber == 2 && Questmarker_PillarNumber == 2)
        {

            compasS.Topaz_Podium.image.color = new Color(255, 255, 255, 255);

        }


        if (Questmarker_ZoneNumber == 3 && Questmarker_PillarNumber == 1)
        {

            compasS.Topaz_head1.image.color = new Color(255, 255, 255, 255);

        }


        if (Questmarker_ZoneNumber == 3 && Questmarker_PillarNumber == 2)
        {

            compasS.Topaz_Podium1.image.color = new Color(255, 255, 255, 255);

        }



        gameObject.GetComponent<BoxCollider>().enabled = false;

        StartCoroutine(waiter());

        textmeshPro.enabled = true;

        textmeshPro.text = "TOPAZ QUEST MARKER REVEALED";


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
        // Volume is clamped at 0, so this loop ends when it reaches 0.
        while (audiosource.volume > 0)
        {
            audiosource.volume -= 0.00006f;
            yield return null;
        }
    }
}
