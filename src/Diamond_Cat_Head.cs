/*
 * Marks the head piece of the three-part cat and watches for the full set. A local player touching
 * the trigger sends a buffered Photon RPC, so every client marks the head through the static flag
 * and lights the HEAD icon, late joiners included. Repeat touches show an already-have message.
 * Each frame, Update checks this flag together with the body and podium flags held by
 * Diamond_Cat_Body and Diamond_Cat_Podium. Once all three are true, waiter3 swaps the small piece
 * GUI for the big one, shows the full icon in place of the three piece icons and sets
 * FULL_DIAMOND_CAT_COLLECTED to 1.
 */
using Photon.Pun;
using Photon.Chat;
using Photon.Realtime;
using ExitGames.Client.Photon;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;


public class Diamond_Cat_Head : MonoBehaviourPunCallbacks
{

    public TextMeshProUGUI textmeshPro;
    public AudioClip collectedSound;
    public Collider ThisCollider;
    public static int FULL_DIAMOND_CAT_COLLECTED;

    private PhotonView PV;

    public GameObject ParticleSys;
    public ParticleSystem ParticleSys_Full_cat;


    [Header("DIAMOND CAT PIEACES")]
    public Image HEAD;
    public Image BODY;
    public Image PODIUM;
    public Image FULL;

    public static bool diamond_cat_head_collided = false;
    public static bool diamond_cat_body_collided = false;
    public static bool diamond_cat_podium_collided = false;
    


    public static bool UpdateStopper = false;


    [Header("DIAMOND GUI")]
    public Image small_Gui_Pieces;
    public Image big_Gui_Pieces;

    void Start()
    {
        GetComponent<TextMeshPro>();
        PV = GetComponent<PhotonView>();
        // Clears the statics kept from any earlier scene, shows only the small piece GUI and sets
        // the full-cat count to 0.
        diamond_cat_head_collided = false;
        UpdateStopper = false;
        small_Gui_Pieces.enabled = true;
        big_Gui_Pieces.enabled = false;
        FULL_DIAMOND_CAT_COLLECTED = 0;
    }

    void Update()
    {
         // This runs every frame while all three are set. waiter3 sets UpdateStopper as it starts,
         // so it starts once.
         if(diamond_cat_head_collided && Diamond_Cat_Body.diamond_cat_body_collided && Diamond_Cat_Podium.diamond_cat_podium_collided && !UpdateStopper)
        {
            StartCoroutine(waiter3());
        }
    }

    void OnTriggerEnter(Collider col)
    {

        if (PlayerController.IsLocalPlayer(col))
        {
            PV.RPC("Diamond_Cat_head", RpcTarget.AllBuffered);

        }
    }


    [PunRPC]
    void Diamond_Cat_head()
    {
        {
            // Tested before the flag is set, so on the first call only the found branch runs.
            if (diamond_cat_head_collided)
            {
                StartCoroutine(waiter2());
            }
            if (!diamond_cat_head_collided)
            {
                diamond_cat_head_collided = true;
                GetComponent<AudioSource>().PlayOneShot(collectedSound, 1.0F);
                StartCoroutine(waiter());
                HEAD.color = new Color32(255, 255, 255, 255);
                



            }
        }
    }








    IEnumerator waiter()
    {
        ThisCollider.enabled = false;

        textmeshPro.enabled = true;
        textmeshPro.SetText("DIAMOND HEAD FOUND!"
        );
        yield return new WaitForSeconds(3.0f);
        textmeshPro.enabled = false;
        ThisCollider.enabled = true;
       
        ParticleSys.SetActive(false);
        
        
    }

    IEnumerator waiter2()
    {

        // The collider is off for the 3 s notice, so touches during it send no further RPCs.
        ThisCollider.enabled = false;

        textmeshPro.enabled = true;
        textmeshPro.SetText("YOU ALREADY HAVE THE DIAMOND HEAD!"
        );
        yield return new WaitForSeconds(3.0f);
        textmeshPro.enabled = false;
        ThisCollider.enabled = true;

    }


    IEnumerator waiter3()
    {

        UpdateStopper = true;
        big_Gui_Pieces.enabled = true;
        small_Gui_Pieces.enabled = false;
        // Calling Stop before Play restarts the effect from its beginning.
        ParticleSys_Full_cat.Stop();
        ParticleSys_Full_cat.Play();
        // Alpha 0 hides the three piece icons, so only the opaque FULL icon shows.
        HEAD.color = new Color32(0, 0, 0, 0);
        BODY.color = new Color32(0, 0, 0, 0);
        PODIUM.color = new Color32(0, 0, 0, 0);
        FULL.color = new Color32(255, 255, 255, 255);

        textmeshPro.SetText("YOU HAVE THE DIAMOND CAT!"
       );
        // The count is set only after this wait.
        yield return new WaitForSeconds(0.5f);
        FULL_DIAMOND_CAT_COLLECTED = 1;
        ParticleSys_Full_cat.Stop();
       

    }






}
