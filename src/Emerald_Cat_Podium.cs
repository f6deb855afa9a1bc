/*
 * Handles the emerald podium pickup for every client in the room. A local player's touch sends a
 * buffered RPC. Each client's handler sets the static podium flag on the first arrival and shows
 * an "already have" notice on any later one. Emerald_Cat_Head.Update reads this flag together with
 * the head and body flags to decide when to reveal the full cat.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using Photon.Pun;
using UnityEngine.UI;

public class Emerald_Cat_Podium : MonoBehaviourPunCallbacks
{
    public TextMeshProUGUI textmeshPro;

    public AudioClip collectedSound;

    public Collider ThisCollider;

    PhotonView PV;

    public GameObject ParticleSys;
    public ParticleSystem ParticleSys_Full_cat;

    [Header("EMERALD CAT PIEACES")]
    public Image HEAD;
    public Image BODY;
    public Image PODIUM;
    public Image FULL;
    public static bool emerald_cat_head_collided;
    public static bool emerald_cat_body_collided;
    public static bool emerald_cat_podium_collided;
    public static bool UpdateStopper;


    // Start is called before the first frame update
    void Start()
    {
        GetComponent<TextMeshPro>();
        PV = GetComponent<PhotonView>();
        // Cleared on start because statics outlive scene loads, so a stale true cannot trigger the
        // head's reveal.
        emerald_cat_podium_collided = false;
        UpdateStopper = false;


    }

    private void OnTriggerEnter(Collider col)
    {
        if (PlayerController.IsLocalPlayer(col))
        {
            // The handler runs on all clients, and the buffered call is replayed for players who
            // join later.
            PV.RPC("Emerald_Cat_podium", RpcTarget.AllBuffered);
        }


    }

    [PunRPC]
    void Emerald_Cat_podium()
    {
        {
            // If the RPC was buffered twice, a late joiner replays the first call as a pickup and
            // the second as this repeat branch.
            if (emerald_cat_podium_collided == true)
            {
                StartCoroutine(waiter2());
            }

            if (emerald_cat_podium_collided == false)
            {
                emerald_cat_podium_collided = true;

                GetComponent<AudioSource>().PlayOneShot(collectedSound, 1f);
                StartCoroutine(waiter());

                // Opaque white reveals the podium slot in the piece display.
                PODIUM.color = new Color32(255, 255, 255, 255);


            }
        }


    }

    IEnumerator waiter()
    {
        // ThisCollider is off for the three seconds the text shows, then turned back on.
        ThisCollider.enabled = false;
        textmeshPro.enabled = true;
        textmeshPro.SetText("EMERALD PODIUM FOUND!");

        yield return new WaitForSeconds(3);

        textmeshPro.enabled = false;
        ThisCollider.enabled = true;

        // The particle object is deactivated only after the message has been shown.
        ParticleSys.SetActive(false);

    }

    IEnumerator waiter2()
    {

        if (emerald_cat_podium_collided == false)
        {
            StartCoroutine(waiter());
        }

        else
        {
            // The repeat notice uses the same three-second collider pause as the first pickup.
            ThisCollider.enabled = false;
            textmeshPro.enabled = true;
            textmeshPro.SetText("YOU ALREADY HAVE THE EMERALD PODIUM!");

            yield return new WaitForSeconds(3);

            textmeshPro.enabled = false;
            ThisCollider.enabled = true;
        }


    }
}
