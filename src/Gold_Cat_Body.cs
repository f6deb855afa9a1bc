/*
 * Handles the gold body pickup. A local player's touch sends a buffered RPC, and every client runs
 * the handler. The handler sets the static body flag on the first arrival and shows an "already
 * have" notice on any later one. Gold_Cat_Head.Update reads that flag, along with the head and
 * podium flags, to trigger the full gold cat reveal.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using Photon.Pun;
using UnityEngine.UI;

public class Gold_Cat_Body : MonoBehaviourPunCallbacks
{
    public TextMeshProUGUI textmeshPro;

    public AudioClip collectedSound;

    public Collider ThisCollider;

    PhotonView PV;

    public GameObject ParticleSys;
    public ParticleSystem ParticleSys_Full_cat;

    [Header("GOLD CAT PIEACES")]
    public Image HEAD;
    public Image BODY;
    public Image PODIUM;
    public Image FULL;
    public static bool gold_cat_head_collided;
    public static bool gold_cat_body_collided;
    public static bool gold_cat_podium_collided;
    public static bool UpdateStopper;

    // Start is called before the first frame update
    void Start()
    {
        GetComponent<TextMeshPro>();
        PV = GetComponent<PhotonView>();
        // Reset on start, because a static keeps its value across scene loads and would otherwise
        // count a body collected in an earlier scene.
        gold_cat_body_collided = false;
        UpdateStopper = false;


    }

    private void OnTriggerEnter(Collider col)
    {
        if (PlayerController.IsLocalPlayer(col))
        {
            // Sent to all clients, the sender included, and buffered so that later joiners run it
            // too.
            PV.RPC("Gold_Cat_body", RpcTarget.AllBuffered);
        }


    }

    [PunRPC]
    void Gold_Cat_body()
    {
        {
            // A true flag means the body was already taken; the flag is not changed, so the branch
            // below is skipped.
            if (gold_cat_body_collided == true)
            {
                StartCoroutine(waiter2());
            }

            if (gold_cat_body_collided == false)
            {
                gold_cat_body_collided = true;

                GetComponent<AudioSource>().PlayOneShot(collectedSound, 1f);
                StartCoroutine(waiter());

                // Full alpha makes the body slot visible in the piece display.
                BODY.color = new Color32(255, 255, 255, 255);


            }
        }


    }

    IEnumerator waiter()
    {
        // Turning ThisCollider off for three seconds keeps the touch from re-firing while the
        // message shows.
        ThisCollider.enabled = false;
        textmeshPro.enabled = true;
        textmeshPro.SetText("GOLD BODY FOUND!");

        yield return new WaitForSeconds(3);

        textmeshPro.enabled = false;
        ThisCollider.enabled = true;

        // Hides the pickup's particle object once the message ends; nothing here turns it back on.
        ParticleSys.SetActive(false);

    }

    IEnumerator waiter2()
    {

        if (gold_cat_body_collided == false)
        {
            StartCoroutine(waiter());
        }

        else
        {
            // The repeat path pauses ThisCollider for three seconds, the same as the first pickup.
            ThisCollider.enabled = false;
            textmeshPro.enabled = true;
            textmeshPro.SetText("YOU ALREADY HAVE THE GOLD BODY!");

            yield return new WaitForSeconds(3);

            textmeshPro.enabled = false;
            ThisCollider.enabled = true;
        }


    }
}
