/*
 * Handles the sapphire podium pickup. A local player's touch sends a buffered RPC, which every
 * client runs. The handler sets the static podium flag on the first arrival and shows an "already
 * have" notice on later ones. Sapphire_Cat_Head.Update reads this flag, together with the head and
 * body flags, to decide when to reveal the full sapphire cat.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using Photon.Pun;
using UnityEngine.UI;

public class Sapphire_Cat_Podium : MonoBehaviourPunCallbacks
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
        // Statics survive scene loads, so the flag is cleared here; otherwise an earlier pickup
        // would count toward the reveal.
        sapphire_cat_podium_collided = false;
        UpdateStopper = false;


    }

    private void OnTriggerEnter(Collider col)
    {
        if (PlayerController.IsLocalPlayer(col))
        {
            // AllBuffered runs the handler on every client now and replays it for anyone who joins
            // later.
            PV.RPC("Sapphire_Cat_podium", RpcTarget.AllBuffered);
        }


    }

    [PunRPC]
    void Sapphire_Cat_podium()
    {
        {
            // If the podium is already held, only the notice runs, because the flag stays true.
            if (sapphire_cat_podium_collided == true)
            {
                StartCoroutine(waiter2());
            }

            if (sapphire_cat_podium_collided == false)
            {
                sapphire_cat_podium_collided = true;

                GetComponent<AudioSource>().PlayOneShot(collectedSound, 1f);
                StartCoroutine(waiter());

                // Full alpha makes the podium slot visible.
                PODIUM.color = new Color32(255, 255, 255, 255);


            }
        }


    }

    IEnumerator waiter()
    {
        // ThisCollider is off during the three-second message and then re-enabled.
        ThisCollider.enabled = false;
        textmeshPro.enabled = true;
        textmeshPro.SetText("SAPPHIRE PODIUM FOUND!");

        yield return new WaitForSeconds(3);

        textmeshPro.enabled = false;
        ThisCollider.enabled = true;

        // The particle object is deactivated after the message and is not restored here.
        ParticleSys.SetActive(false);

    }

    IEnumerator waiter2()
    {

        if (sapphire_cat_podium_collided == false)
        {
            StartCoroutine(waiter());
        }

        else
        {
            // A repeat touch uses the same three-second collider pause and message timing as the
            // first pickup.
            ThisCollider.enabled = false;
            textmeshPro.enabled = true;
            textmeshPro.SetText("YOU ALREADY HAVE THE SAPPHIRE PODIUM!");

            yield return new WaitForSeconds(3);

            textmeshPro.enabled = false;
            ThisCollider.enabled = true;
        }


    }
}
