/*
 * Marks the topaz body piece as found when the local player's collider enters this trigger, by
 * sending an RPC to every connected client. A static flag shared by all instances picks between
 * two paths: a first find plays a sound, shows a found message, lights the body icon and later
 * deactivates the particle object; a repeat shows an already-have message. Topaz_Cat_Head.Update
 * reads this flag as one of the three it needs before it awards the full cat.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using Photon.Pun;

public class Topaz_Cat_Body : MonoBehaviourPunCallbacks
{
   
    //Text Mesh Pro UertExt
    public TextMeshProUGUI textmeshPro;
    public AudioClip collectedSound;   

    public Collider ThisCollider;
    

    PhotonView PV;

    public GameObject ParticleSys;
    public ParticleSystem ParticleSys_Full_cat;

    [Header("TOPAZ CAT PIEACES")]
    public Image HEAD;
    public Image BODY;
    public Image PODIUM;
    public Image FULL;

    public static bool topaz_cat_head_collided;
    public static bool topaz_cat_body_collided;
    public static bool topaz_cat_podium_collided;

    public static bool UpdateStopper;


    void Start()

      
    {
        GetComponent<TextMeshPro>();
        PV = GetComponent<PhotonView>();
        

        // Being static, the flag is cleared for all instances whenever any instance starts.
        topaz_cat_body_collided = false;
        UpdateStopper = false;
    }
    

    


    void OnTriggerEnter(Collider col)
    {       
      

        if (PlayerController.IsLocalPlayer(col))
        {
            // All is not buffered, so a client that joins later never receives this call and keeps
            // the flag false.
            PV.RPC("Topaz_Cat_body", RpcTarget.All); 


           
        }
    }
    

    [PunRPC]
    void Topaz_Cat_body()
    {
        {
         

            if (topaz_cat_body_collided == true)
            {
                StartCoroutine(waiter2());
            }
            if (topaz_cat_body_collided == false)
            {
                topaz_cat_body_collided = true;


                GetComponent<AudioSource>().PlayOneShot(collectedSound, 1f);



                StartCoroutine(waiter());

                // waiter has run up to its first yield inside StartCoroutine, so the trigger is
                // off and the message is showing before the icon is lit.
                BODY.color = new Color32(255, 255, 255, 255);




            }
        }
            
    }    


    IEnumerator waiter()


    {
        


        ThisCollider.enabled = false;


        textmeshPro.enabled = true;
        textmeshPro.SetText("TOPAZ BODY FOUND!");

        yield return new WaitForSeconds(3);

        


        textmeshPro.enabled = false;
        ThisCollider.enabled = true;


        ParticleSys.SetActive(false);



    }

    IEnumerator waiter2()


    {
        if (topaz_cat_body_collided == false)


        {
            StartCoroutine(waiter());
        }

        else

        {
           


            ThisCollider.enabled = false;


            textmeshPro.enabled = true;
            textmeshPro.SetText("YOU ALREADY HAVE THE TOPAZ BODY!");

            yield return new WaitForSeconds(3);




            textmeshPro.enabled = false;
            ThisCollider.enabled = true;


        }




    }



   
}
