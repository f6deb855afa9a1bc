/*
 * Handles the rubin head piece in the same way as the body and podium pieces, through a buffered
 * RPC and a static flag, and also awards the full cat. Each frame, Update checks this class's head
 * flag together with the flags held by Rubin_Cat_Body and Rubin_Cat_Podium. Once all three are
 * true it starts waiter3 a single time. waiter3 swaps the small piece GUI for the big one, hides
 * the three piece icons, shows the full icon, plays the full-cat particles for half a second and
 * sets FULL_RUBIN_CAT_COLLECTED to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using Photon.Pun;

public class Rubin_Cat_Head : MonoBehaviourPunCallbacks
{
   
    


    //Text Mesh Pro UertExt
    public TextMeshProUGUI textmeshPro;
    public AudioClip collectedSound;   

    public Collider ThisCollider;
    

    PhotonView PV;

    public GameObject ParticleSys;
    public ParticleSystem ParticleSys_Full_cat;

    /// <summary>
    /// Start sets this to 0, and only waiter3 sets it to 1, half a second after the full cat is
    /// awarded.
    /// </summary>
    public static int FULL_RUBIN_CAT_COLLECTED;

    [Header("RUBIN CAT PIEACES")]
    public Image HEAD;
    public Image BODY;
    public Image PODIUM;
    public Image FULL;

    public static bool rubin_cat_head_collided;
    public static bool rubin_cat_body_collided;
    public static bool rubin_cat_podium_collided;

    public static bool UpdateStopper;

    [Header("RUBIN GUI")]
    public Image small_Gui_Pieces;

    public Image big_Gui_Pieces;


    void Start()

      
    {
        GetComponent<TextMeshPro>();
        PV = GetComponent<PhotonView>();

        rubin_cat_head_collided = false;
        

        UpdateStopper = false;
        small_Gui_Pieces.enabled = true;
        big_Gui_Pieces.enabled = false;

        
        FULL_RUBIN_CAT_COLLECTED = 0;
    }

    void Update()
    {

        // The body and podium flags are read from their own classes; this class's fields with the
        // same names are separate statics and are not part of this check.
        if (rubin_cat_head_collided == true && Rubin_Cat_Body.rubin_cat_body_collided == true && Rubin_Cat_Podium.rubin_cat_podium_collided == true) 

        {

            if (UpdateStopper == false)

            {
                // waiter3 sets UpdateStopper as it starts, so this starts it once.
                StartCoroutine(waiter3());




                
            }
            



        }

    }
    

    


    void OnTriggerEnter(Collider col)
    {
      

        if (PlayerController.IsLocalPlayer(col))
        {
            PV.RPC("Rubin_Cat_head", RpcTarget.AllBuffered); 

           
        }
    }



    [PunRPC]
    void Rubin_Cat_head()
    {
        {
            // Any running full-cat effect stops on every head touch, found or repeat.
            ParticleSys_Full_cat.Stop();

            if (rubin_cat_head_collided == true)
            {
                StartCoroutine(waiter2());
            }
            if (rubin_cat_head_collided == false)
            {
                rubin_cat_head_collided = true;


                GetComponent<AudioSource>().PlayOneShot(collectedSound, 1f);

                HEAD.color = new Color32(255, 255, 255, 255);

                StartCoroutine(waiter());

                






            }
        }
            
    }
    

    IEnumerator waiter()


    {
        


        ThisCollider.enabled = false;


        textmeshPro.enabled = true;
        textmeshPro.SetText("RUBIN HEAD FOUND!");

        yield return new WaitForSeconds(3);

        


        textmeshPro.enabled = false;
        ThisCollider.enabled = true;


        ParticleSys.SetActive(false);




    }

    IEnumerator waiter2()


    {
        ThisCollider.enabled = false;


        textmeshPro.enabled = true;
        textmeshPro.SetText("YOU ALREADY HAVE THE RUBIN HEAD!");

        yield return new WaitForSeconds(3);




        textmeshPro.enabled = false;
        ThisCollider.enabled = true;




    }


     IEnumerator waiter3()


    {
      
            
        UpdateStopper = true;
            big_Gui_Pieces.enabled = true;
            small_Gui_Pieces.enabled = false;

        ParticleSys_Full_cat.Stop();
        ParticleSys_Full_cat.Play();

        // Zero alpha makes the three piece icons invisible, so only the full icon stays shown.
        HEAD.color = new Color32(0, 0, 0, 0);
            BODY.color = new Color32(0, 0, 0, 0);
            PODIUM.color = new Color32(0, 0, 0, 0);

            FULL.color = new Color32(255, 255, 255, 255);

        // The label's enabled state is not changed here, so this text is visible only while a
        // found or repeat message still has the label enabled.
        textmeshPro.SetText("YOU HAVE THE RUBIN CAT!");

       
        yield return new WaitForSeconds(0.5f);
        // The collected counter is set after the wait.
        FULL_RUBIN_CAT_COLLECTED = 1;

        ParticleSys_Full_cat.Stop();





    }

   
}
