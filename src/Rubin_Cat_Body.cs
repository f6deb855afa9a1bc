/*
 * Marks the rubin body piece as found when the local player's collider enters this trigger,
 * through a buffered RPC that every client runs. A static flag picks between two paths: a first
 * find plays a sound, lights the body icon, shows a found message and then deactivates the
 * particle object; a repeat shows an already-have message. Rubin_Cat_Head.Update reads this flag
 * as one of the three it needs before it awards the full cat. Each message coroutine disables the
 * trigger for three seconds and then re-enables it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using Photon.Pun;

public class Rubin_Cat_Body : MonoBehaviourPunCallbacks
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
        

        // Because the flag is static, an instance starting after the piece was found makes it
        // collectable again for every instance.
        rubin_cat_body_collided = false;
        UpdateStopper = false;
    }
    

    


    void OnTriggerEnter(Collider col)
    {       
      

        if (PlayerController.IsLocalPlayer(col))
        {
            // AllBuffered means the server replays this call to players who join later.
            PV.RPC("Rubin_Cat_body", RpcTarget.AllBuffered); 


           
        }
    }
    

    [PunRPC]
    void Rubin_Cat_body()
    {
        {
         

            if (rubin_cat_body_collided == true)
            {
                StartCoroutine(waiter2());
            }
            // This branch cannot run after the one above, because that branch does not change the
            // flag.
            if (rubin_cat_body_collided == false)
            {
                rubin_cat_body_collided = true;


                GetComponent<AudioSource>().PlayOneShot(collectedSound, 1f);



                StartCoroutine(waiter());

                // waiter has already run up to its first yield inside StartCoroutine, so the
                // trigger is off and the message is showing before the icon is lit.
                BODY.color = new Color32(255, 255, 255, 255);




            }
        }
            
    }    


    IEnumerator waiter()


    {
        


        ThisCollider.enabled = false;


        textmeshPro.enabled = true;
        textmeshPro.SetText("RUBIN BODY FOUND!");

        yield return new WaitForSeconds(3);

        


        textmeshPro.enabled = false;
        ThisCollider.enabled = true;


        ParticleSys.SetActive(false);



    }

    IEnumerator waiter2()


    {
        ThisCollider.enabled = false;


        textmeshPro.enabled = true;
        textmeshPro.SetText("YOU ALREADY HAVE THE RUBIN BODY!");

        yield return new WaitForSeconds(3);




        textmeshPro.enabled = false;
        ThisCollider.enabled = true;


    }



   
}
