/*
 * Handles the topaz head piece through an unbuffered RPC and a static flag, and also awards the
 * full cat. A first find plays a sound, shows a found message and lights the head icon. A repeat
 * shows an already-have message and sets the head's material colour to all zeros. Each frame,
 * Update checks this class's head flag with the flags in Topaz_Cat_Body and Topaz_Cat_Podium; the
 * first time all three are true it sets FULL_TOPAZ_CAT_COLLECTED to 1 and starts waiter3. waiter3
 * swaps the GUI, shows the full icon and plays the particles for half a second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using Photon.Pun;

public class Topaz_Cat_Head : MonoBehaviourPunCallbacks
{
   
    


    //Text Mesh Pro UertExt
    public TextMeshProUGUI textmeshPro;
    public AudioClip collectedSound;   

    public Collider ThisCollider;
    

    PhotonView PV;

    public GameObject ParticleSys;
    public ParticleSystem ParticleSys_Full_cat;

    /// <summary>
    /// Unlike the rubin counter, this is set in Update before waiter3 starts, in the same frame
    /// that all three flags are first seen true; Start resets it to 0.
    /// </summary>
    public static int FULL_TOPAZ_CAT_COLLECTED;

    /// <summary>
    /// In Unity, reading Renderer.material gives a per-renderer material instance, so the colour
    /// changes here affect only this renderer.
    /// </summary>
    public Renderer _render;

    [Header("TOPAZ CAT PIEACES")]
    public Image HEAD;
    public Image BODY;
    public Image PODIUM;
    public Image FULL;

    public static bool topaz_cat_head_collided;
    public static bool topaz_cat_body_collided;
    public static bool topaz_cat_podium_collided;

    public static bool UpdateStopper;

    [Header("TOPAZ GUI")]
    public Image small_Gui_Pieces;

    public Image big_Gui_Pieces;


    void Start()

      
    {
        GetComponent<TextMeshPro>();
        PV = GetComponent<PhotonView>();

        topaz_cat_head_collided = false;
        

        UpdateStopper = false;
        small_Gui_Pieces.enabled = true;
        big_Gui_Pieces.enabled = false;


        FULL_TOPAZ_CAT_COLLECTED = 0;


        // This opaque start colour is replaced only by the repeat path in waiter2, and nothing in
        // this class sets it back.
        _render.material.color = new Color32(0, 238, 255, 255);
    }

    void Update()
    {

        if (topaz_cat_head_collided == true && Topaz_Cat_Body.topaz_cat_body_collided == true && Topaz_Cat_Podium.topaz_cat_podium_collided == true) 

        {

            // UpdateStopper becomes true as waiter3 starts, so this runs once.
            if (UpdateStopper == false)

            {
                FULL_TOPAZ_CAT_COLLECTED = 1;
                StartCoroutine(waiter3());




                
            }
            



        }

    }
    

    


    void OnTriggerEnter(Collider col)
    {
      

        if (PlayerController.IsLocalPlayer(col))
        {
            PV.RPC("Topaz_Cat_head", RpcTarget.All); 

           
        }
    }



    [PunRPC]
    void Topaz_Cat_head()
    {
        {
         

            if (topaz_cat_head_collided == true)
            {
                StartCoroutine(waiter2());
            }
            if (topaz_cat_head_collided == false)
            {
                topaz_cat_head_collided = true;


                GetComponent<AudioSource>().PlayOneShot(collectedSound, 1f);



                StartCoroutine(waiter());

                HEAD.color = new Color32(255, 255, 255, 255);




            }
        }
            
    }
    

    IEnumerator waiter()


    {
        


        ThisCollider.enabled = false;


        textmeshPro.enabled = true;
        textmeshPro.SetText("TOPAZ HEAD FOUND!");

        yield return new WaitForSeconds(3);

        


        textmeshPro.enabled = false;
        ThisCollider.enabled = true;


        ParticleSys.SetActive(false);




    }

    IEnumerator waiter2()


    {
        if (topaz_cat_head_collided == false)


        {
            StartCoroutine(waiter());
        }

        else
        {

            // Only a repeat touch changes the material; a first find leaves it as Start set it.
            _render.material.color = new Color32(0, 0, 0, 0);


            ThisCollider.enabled = false;


            textmeshPro.enabled = true;
            textmeshPro.SetText("YOU ALREADY HAVE THE TOPAZ HEAD!");

            yield return new WaitForSeconds(3);

            




            textmeshPro.enabled = false;
            ThisCollider.enabled = true;


        }




    }


     IEnumerator waiter3()


    {
      
            
        UpdateStopper = true;
            big_Gui_Pieces.enabled = true;
            small_Gui_Pieces.enabled = false;


            ParticleSys_Full_cat.Stop();
            ParticleSys_Full_cat.Play();

                 HEAD.color = new Color32(0, 0, 0, 0);
            BODY.color = new Color32(0, 0, 0, 0);
            PODIUM.color = new Color32(0, 0, 0, 0);

            FULL.color = new Color32(255, 255, 255, 255);

        // The label is not enabled here, so this text shows only while a found or repeat message
        // still has it enabled; that coroutine hides the label when its three seconds end.
        textmeshPro.SetText("YOU HAVE THE TOPAZ CAT!");

       
        yield return new WaitForSeconds(0.5f);


        // The effect runs for 0.5 seconds.
        ParticleSys_Full_cat.Stop();






    }


    



   
}
