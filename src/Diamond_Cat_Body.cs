/*
 * Marks the body piece of a three-part cat in a Photon room. A local player touching the trigger
 * sends a buffered RPC to all clients, so every client runs Diamond_Cat_body, including clients
 * that join later. The first run sets the static body flag, lights the BODY icon and shows a found
 * message. Later runs show an already-have message instead. Diamond_Cat_Head reads the static flag
 * to detect the full set.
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


public class Diamond_Cat_Body : MonoBehaviourPunCallbacks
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

    void Start()
    {
        GetComponent<TextMeshPro>();
        PV = GetComponent<PhotonView>();
        // Statics keep their value beyond the scene, so the flag is cleared here and the piece
        // starts uncollected.
        diamond_cat_body_collided = false;
        UpdateStopper = false;
    }

    

    void OnTriggerEnter(Collider col)
    {

        if (PlayerController.IsLocalPlayer(col))
        {
            PV.RPC("Diamond_Cat_body", RpcTarget.AllBuffered);

        }
    }


    [PunRPC]
    void Diamond_Cat_body()
    {
        {
            // Tested before the flag is set, so the first call skips this and only the next branch
            // runs.
            if (diamond_cat_body_collided)
            {
                StartCoroutine(waiter2());
            }
            if (!diamond_cat_body_collided)
            {
                diamond_cat_body_collided = true;
                GetComponent<AudioSource>().PlayOneShot(collectedSound, 1.0F);
                StartCoroutine(waiter());

                BODY.color = new Color32(255, 255, 255, 255);
            }

        }
    }








    IEnumerator waiter()
    {
        // The collider stays off during the 3 s message so repeat touches send no further RPCs.
        ThisCollider.enabled = false;

        textmeshPro.enabled = true;
        textmeshPro.SetText("DIAMOND BODY FOUND!"
        );
        yield return new WaitForSeconds(3.0f);
        textmeshPro.enabled = false;
        ThisCollider.enabled = true;
       
        ParticleSys.SetActive(false);
        
        
    }

    IEnumerator waiter2()
    {

        if (!diamond_cat_body_collided)
        {
            StartCoroutine(waiter());

        }
        else
        {
            ThisCollider.enabled = false;

            textmeshPro.enabled = true;
            textmeshPro.SetText("YOU ALREADY HAVE THE DIAMOND BODY!"
            );
            yield return new WaitForSeconds(3.0f);
            textmeshPro.enabled = false;
            ThisCollider.enabled = true;
        }

    }








}
