/*
 * Marks the topaz podium piece as found when the local player's collider enters this trigger,
 * through an RPC that every connected client runs. A static flag shared by all instances chooses
 * the path: a first find plays a sound, shows a found message, lights the podium icon and later
 * deactivates the particle object; a repeat shows an already-have message. Topaz_Cat_Head.Update
 * reads this flag as one of the three it needs before it awards the full cat. Each message
 * disables the trigger for three seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using Photon.Pun;

public class Topaz_Cat_Podium : MonoBehaviourPunCallbacks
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


        // Because the flag is static, any instance that starts resets the podium to not found for
        // all instances.
        topaz_cat_podium_collided = false;
        UpdateStopper = false;
    }
    

    
    void OnTriggerEnter(Collider col)
    {       
      
        

        if (PlayerController.IsLocalPlayer(col))
        {
            // This is sent unbuffered to all clients.
            PV.RPC("Topaz_Cat_podium", RpcTarget.All); 


            
        }
    }
    

    [PunRPC]
    void Topaz_Cat_podium()
    {
        {
            

            if (topaz_cat_podium_collided == true)
            {
                StartCoroutine(waiter2());
            }
            // The branch above does not change the flag, so only one of the two branches runs per
            // call.
            if (topaz_cat_podium_collided == false)
            {
                topaz_cat_podium_collided = true;


                GetComponent<AudioSource>().PlayOneShot(collectedSound, 1f);



                StartCoroutine(waiter());

                // waiter has already run up to its first yield, so the trigger is off and the
                // message is shown before the icon is lit.
                PODIUM.color = new Color32(255, 255, 255, 255);


                








            }
        }

           
    }
    

    IEnumerator waiter()


    {
        


        ThisCollider.enabled = false;


        textmeshPro.enabled = true;
        textmeshPro.SetText("TOPAZ PODIUM FOUND!");

        yield return new WaitForSeconds(3);

        


        textmeshPro.enabled = false;
        ThisCollider.enabled = true;


        ParticleSys.SetActive(false);




    }

    IEnumerator waiter2()


    {
        ThisCollider.enabled = false;


        textmeshPro.enabled = true;
        textmeshPro.SetText("YOU ALREADY HAVE THE TOPAZ PODIUM!");

        yield return new WaitForSeconds(3);




        textmeshPro.enabled = false;
        ThisCollider.enabled = true;




    }



   
}
