/*
 * Marks the rubin podium piece as found when the local player's collider enters this trigger,
 * through a buffered RPC that every client runs. A static flag picks the path: a first find plays
 * a sound, lights the podium icon, shows a found message and then deactivates the particle object;
 * a repeat shows an already-have message. Rubin_Cat_Head.Update reads this flag as one of the
 * three it needs before it awards the full cat. Both message coroutines disable the trigger for
 * three seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using Photon.Pun;

public class Rubin_Cat_Podium : MonoBehaviourPunCallbacks
{
   
    //Text Mesh Pro UertExt
    public TextMeshProUGUI textmeshPro;
    public AudioClip collectedSound;   

    public Collider ThisCollider;
    

    PhotonView PV;

    public GameObject ParticleSys;
    public ParticleSystem ParticleSys_Full_cat;

    [Header("RUBIN CAT PIEACES")]
    public Image HEAD;
    public Image BODY;
    public Image PODIUM;
    public Image FULL;

    public static bool rubin_cat_head_collided;
    public static bool rubin_cat_body_collided;
    public static bool rubin_cat_podium_collided;

    public static bool UpdateStopper;


    void Start()

      
    {
        GetComponent<TextMeshPro>();
        PV = GetComponent<PhotonView>();
        

        // The flag is static, so any instance running Start resets the podium to not found for all
        // instances.
        rubin_cat_podium_collided = false;
        UpdateStopper = false;
    }
    

    
    void OnTriggerEnter(Collider col)
    {       
      
        

        if (PlayerController.IsLocalPlayer(col))
        {
            // The call is buffered so late joiners receive it.
            PV.RPC("Rubin_Cat_podium", RpcTarget.AllBuffered); 


            
        }
    }
    

    [PunRPC]
    void Rubin_Cat_podium()
    {
        {

            if (rubin_cat_podium_collided == true)
            {
                StartCoroutine(waiter2());
            }
            if (rubin_cat_podium_collided == false)
            {
                rubin_cat_podium_collided = true;


                GetComponent<AudioSource>().PlayOneShot(collectedSound, 1f);

                PODIUM.color = new Color32(255, 255, 255, 255);

                // StartCoroutine runs waiter up to its first yield before it returns, so the
                // trigger is already off and the message is shown when this method ends.
                StartCoroutine(waiter());




                








            }
        }

    }
    

    IEnumerator waiter()


    {
        


        ThisCollider.enabled = false;


        textmeshPro.enabled = true;
        textmeshPro.SetText("RUBIN PODIUM FOUND!");

        yield return new WaitForSeconds(3);

        


        textmeshPro.enabled = false;
        ThisCollider.enabled = true;


        ParticleSys.SetActive(false);




    }

    IEnumerator waiter2()


    {
        ThisCollider.enabled = false;


        textmeshPro.enabled = true;
        textmeshPro.SetText("YOU ALREADY HAVE THE RUBIN PODIUM!");

        yield return new WaitForSeconds(3);




        textmeshPro.enabled = false;
        ThisCollider.enabled = true;




    }



   
}
