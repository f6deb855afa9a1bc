/*
 * Marks the podium piece of the three-part cat in a Photon room. A local player touching the
 * trigger sends a buffered RPC, so every client runs Diamond_Cat_podium, late joiners included.
 * The first run sets the static podium flag, plays the sound, lights the PODIUM icon and shows a
 * found message. Later runs show an already-have message. Diamond_Cat_Head polls this flag
 * together with the head and body flags.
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


public class Diamond_Cat_Podium : MonoBehaviourPunCallbacks
{

    public TextMeshProUGUI textmeshPro;
    public AudioClip collectedSound;
    public Collider ThisCollider;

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


    [Header("TOPAZ GUI")]
    public Image small_Gui_Pieces;
    public Image big_Gui_Pieces;

    void Start()
    {
        GetComponent<TextMeshPro>();
        PV = GetComponent<PhotonView>();
        // Statics outlive the scene, so the flag starts false here on each load.
        diamond_cat_podium_collided = false;
        UpdateStopper = false;
    }

    

    void OnTriggerEnter(Collider col)
    {

        if (PlayerController.IsLocalPlayer(col))
        {
            PV.RPC("Diamond_Cat_podium", RpcTarget.AllBuffered);

        }
    }


    [PunRPC]
    void Diamond_Cat_podium()
    {
        {
            // Checked before the flag is set, so a first call runs only the found branch.
            if (diamond_cat_podium_collided)
            {
                StartCoroutine(waiter2());
            }
            if (!diamond_cat_podium_collided)
            {
                diamond_cat_podium_collided = true;
                GetComponent<AudioSource>().PlayOneShot(collectedSound, 1.0F);
                StartCoroutine(waiter());

                // Alpha 255 makes the icon fully opaque.
                PODIUM.color = new Color32(255, 255, 255, 255);
            }

        }
    }








    IEnumerator waiter()
    {
        // The collider is off for the 3 s message, and the piece's particle object is hidden
        // afterwards.
        ThisCollider.enabled = false;

        textmeshPro.enabled = true;
        textmeshPro.SetText("DIAMOND PODIUM FOUND!"
        );
        yield return new WaitForSeconds(3.0f);
        textmeshPro.enabled = false;
        ThisCollider.enabled = true;
       
        ParticleSys.SetActive(false);
        
        
    }

    IEnumerator waiter2()
    {

        if (!diamond_cat_podium_collided)
        {
            StartCoroutine(waiter());

        }
        else
        {
            ThisCollider.enabled = false;

            textmeshPro.enabled = true;
            textmeshPro.SetText("YOU ALREADY HAVE THE DIAMOND PODIUM!"
            );
            yield return new WaitForSeconds(3.0f);
            textmeshPro.enabled = false;
            ThisCollider.enabled = true;
        }

    }








}
