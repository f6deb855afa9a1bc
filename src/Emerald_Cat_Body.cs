/*
 * Marks the emerald body piece as found when the local player's collider enters this trigger, by
 * sending an RPC that every client runs. The RPC handler reads a static flag shared by all
 * instances of the class. On a first find it plays a sound, lights the piece icon, shows a found
 * message and then deactivates the particle object. On a repeat it shows an already-have message
 * instead. Both message coroutines turn the trigger off for three seconds and then back on, so the
 * same touch cannot fire again while a message shows.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using Photon.Pun;

public class Emerald_Cat_Body : MonoBehaviourPunCallbacks
{
   
    //Text Mesh Pro UertExt
    public TextMeshProUGUI textmeshPro;
    public AudioClip collectedSound;   

    public Collider ThisCollider;
    

    PhotonView PV;

    public GameObject ParticleSys;
    public ParticleSystem ParticleSys_Full_cat;

    [Header("EMERALD CAT PIEACES")]
    public Image HEAD;
    public Image BODY;
    public Image PODIUM;
    public Image FULL;

    public static bool emerald_cat_head_collided;
    public static bool emerald_cat_body_collided;
    public static bool emerald_cat_podium_collided;

    public static bool UpdateStopper;


    void Start()

      
    {
        GetComponent<TextMeshPro>();
        PV = GetComponent<PhotonView>();
        

        // The flag is static, so each instance that runs Start clears the found state for all
        // instances.
        emerald_cat_body_collided = false;
        UpdateStopper = false;
    }
    

    


    void OnTriggerEnter(Collider col)
    {       
      

        if (PlayerController.IsLocalPlayer(col))
        {
            // AllBuffered replays this to players who join later.
            PV.RPC("Emerald_Cat_body", RpcTarget.AllBuffered); 


           
        }
    }
    

    [PunRPC]
    void Emerald_Cat_body()
    {
        {
         

            // The first branch leaves the flag unchanged, so exactly one of these two blocks runs
            // per call.
            if (emerald_cat_body_collided == true)
            {
                StartCoroutine(waiter2());
            }
            if (emerald_cat_body_collided == false)
            {
                emerald_cat_body_collided = true;


                GetComponent<AudioSource>().PlayOneShot(collectedSound, 1f);



                StartCoroutine(waiter());

                // A white tint with full alpha shows the icon in its sprite's own colours.
                BODY.color = new Color32(255, 255, 255, 255);




            }
        }
            
    }    


    IEnumerator waiter()


    {
        


        ThisCollider.enabled = false;


        textmeshPro.enabled = true;
        textmeshPro.SetText("EMERALD BODY FOUND!");

        yield return new WaitForSeconds(3);

        


        textmeshPro.enabled = false;
        ThisCollider.enabled = true;


        // Reached only at the end of the found message, after the three-second wait; the repeat
        // path never touches the particle object.
        ParticleSys.SetActive(false);



    }

    IEnumerator waiter2()


    {
        if (emerald_cat_body_collided == false)


        {
            StartCoroutine(waiter());
        }

        else

        {
           


            ThisCollider.enabled = false;


            textmeshPro.enabled = true;
            textmeshPro.SetText("YOU ALREADY HAVE THE EMERALD BODY!");

            yield return new WaitForSeconds(3);




            textmeshPro.enabled = false;
            ThisCollider.enabled = true;


        }




    }



   
}
