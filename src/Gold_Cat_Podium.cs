/*
 * Handles the gold podium pickup. A local player's touch sends a buffered RPC, which runs on every
 * client. The handler sets the static podium flag on the first arrival and shows an "already have"
 * notice afterwards. Gold_Cat_Head.Update checks this flag, along with the head and body flags,
 * before revealing the full gold cat.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using Photon.Pun;
using UnityEngine.UI;

public class Gold_Cat_Podium : MonoBehaviourPunCallbacks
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
        // A static keeps its value between scenes, so Start clears it to stop an old pickup from
        // counting.
        gold_cat_podium_collided = false;
        UpdateStopper = false;


    }

    private void OnTriggerEnter(Collider col)
    {
        if (PlayerController.IsLocalPlayer(col))
        {
            // AllBuffered makes every client, and anyone joining later, run the podium handler.
            PV.RPC("Gold_Cat_podium", RpcTarget.AllBuffered);
        }


    }

    [PunRPC]
    void Gold_Cat_podium()
    {
        {
            // The flag is left unchanged here, so a repeat touch runs only the notice.
            if (gold_cat_podium_collided == true)
            {
                StartCoroutine(waiter2());
            }

            if (gold_cat_podium_collided == false)
            {
                gold_cat_podium_collided = true;

                GetComponent<AudioSource>().PlayOneShot(collectedSound, 1f);
                StartCoroutine(waiter());

                // Opaque white shows the podium slot once it is found.
                PODIUM.color = new Color32(255, 255, 255, 255);


            }
        }


    }

    IEnumerator waiter()
    {
        // ThisCollider pauses for three seconds so the touch cannot fire again during the message.
        ThisCollider.enabled = false;
        textmeshPro.enabled = true;
        textmeshPro.SetText("GOLD PODIUM FOUND!");

        yield return new WaitForSeconds(3);

        textmeshPro.enabled = false;
        ThisCollider.enabled = true;

        // The particle object is switched off after the wait and is not re-enabled here.
        ParticleSys.SetActive(false);

    }

    IEnumerator waiter2()
    {

        if (gold_cat_podium_collided == false)
        {
            StartCoroutine(waiter());
        }

        else
        {
            // The repeat message follows the same three-second collider pause as the first pickup.
            ThisCollider.enabled = false;
            textmeshPro.enabled = true;
            textmeshPro.SetText("YOU ALREADY HAVE THE GOLD PODIUM!");

            yield return new WaitForSeconds(3);

            textmeshPro.enabled = false;
            ThisCollider.enabled = true;
        }


    }
}
