/*
 * Handles the sapphire body pickup. A local player's touch sends a buffered RPC that every client
 * runs. The handler sets the static body flag the first time and shows an "already have" notice
 * after that. Sapphire_Cat_Head.Update reads this flag with the head and podium flags to decide
 * when the full sapphire cat appears.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using Photon.Pun;
using UnityEngine.UI;

public class Sapphire_Cat_Body : MonoBehaviourPunCallbacks
{
    public TextMeshProUGUI textmeshPro;

    public AudioClip collectedSound;

    public Collider ThisCollider;

    PhotonView PV;

    public GameObject ParticleSys;
    public ParticleSystem ParticleSys_Full_cat;

    [Header("SAPPHIRE CAT PIEACES")]
    public Image HEAD;
    public Image BODY;
    public Image PODIUM;
    public Image FULL;
    public static bool sapphire_cat_head_collided;
    public static bool sapphire_cat_body_collided;
    public static bool sapphire_cat_podium_collided;
    public static bool UpdateStopper;

    // Start is called before the first frame update
    void Start()
    {
        GetComponent<TextMeshPro>();
        PV = GetComponent<PhotonView>();
        // Cleared at start since statics outlive scene loads; a leftover true would count toward
        // the head's reveal.
        sapphire_cat_body_collided = false;
        UpdateStopper = false;


    }

    private void OnTriggerEnter(Collider col)
    {
        if (PlayerController.IsLocalPlayer(col))
        {
            // Every client runs the handler, and the call is buffered so players who join later
            // receive it.
            PV.RPC("Sapphire_Cat_body", RpcTarget.AllBuffered);
        }


    }

    [PunRPC]
    void Sapphire_Cat_body()
    {
        {
            // When the body is already collected, only the notice runs; the flag stays true, so
            // the branch below is skipped.
            if (sapphire_cat_body_collided == true)
            {
                StartCoroutine(waiter2());
            }

            if (sapphire_cat_body_collided == false)
            {
                sapphire_cat_body_collided = true;

                GetComponent<AudioSource>().PlayOneShot(collectedSound, 1f);
                StartCoroutine(waiter());

                // Full alpha shows the body slot in the piece display.
                BODY.color = new Color32(255, 255, 255, 255);


            }
        }


    }

    IEnumerator waiter()
    {
        // ThisCollider is off for three seconds while the message shows, then on again.
        ThisCollider.enabled = false;
        textmeshPro.enabled = true;
        textmeshPro.SetText("SAPPHIRE BODY FOUND!");

        yield return new WaitForSeconds(3);

        textmeshPro.enabled = false;
        ThisCollider.enabled = true;

        // The particle object is turned off only after the message ends.
        ParticleSys.SetActive(false);

    }

    IEnumerator waiter2()
    {

        if (sapphire_cat_body_collided == false)
        {
            StartCoroutine(waiter());
        }

        else
        {
            // A repeat touch gets the same three-second collider pause as the first pickup.
            ThisCollider.enabled = false;
            textmeshPro.enabled = true;
            textmeshPro.SetText("YOU ALREADY HAVE THE SAPPHIRE BODY!");

            yield return new WaitForSeconds(3);

            textmeshPro.enabled = false;
            ThisCollider.enabled = true;
        }


    }
}
