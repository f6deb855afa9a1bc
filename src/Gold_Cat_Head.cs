/*
 * Tracks the gold head pickup and reveals the full gold cat once head, body and podium are all
 * collected. A local player's touch sends a buffered RPC to every client. The handler either sets
 * the static head flag or shows an "already have" notice. Update combines this flag with
 * Gold_Cat_Body's and Gold_Cat_Podium's flags each frame. When all three are set, waiter3 runs
 * once, swaps the GUI and piece images, and sets FULL_GOLD_CAT_COLLECTED to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using Photon.Pun;
using UnityEngine.UI;

public class Gold_Cat_Head : MonoBehaviourPunCallbacks
{
    public TextMeshProUGUI textmeshPro;

    public AudioClip collectedSound;

    public Collider ThisCollider;

    PhotonView PV;

    public GameObject ParticleSys;
    public ParticleSystem ParticleSys_Full_cat;
    /// <summary>
    /// 0 after Start and 1 once the reveal's half-second wait is over; static, so there is one
    /// value per client.
    /// </summary>
    public static int FULL_GOLD_CAT_COLLECTED;



    [Header("GOLD CAT PIEACES")]
    public Image HEAD;
    public Image BODY;
    public Image PODIUM;
    public Image FULL;
    public static bool gold_cat_head_collided;
    public static bool gold_cat_body_collided;
    public static bool gold_cat_podium_collided;
    /// <summary>
    /// Stays false until waiter3 starts.
    /// </summary>
    public static bool UpdateStopper;

    [Header("GOLD GUI")]
    public Image small_Gui_Pieces;
    public Image big_Gui_Pieces;

    // Start is called before the first frame update
    void Start()
    {
        GetComponent<TextMeshPro>();
        PV = GetComponent<PhotonView>();
        gold_cat_head_collided = false;
        UpdateStopper = false;
        small_Gui_Pieces.enabled = true;
        big_Gui_Pieces.enabled = false;
        // Statics survive scene loads, so Start clears the flag, the stopper and this count here.
        Gold_Cat_Head.FULL_GOLD_CAT_COLLECTED = 0;

    }

    void Update()
    {


        // All three must be true; with any one missing, the reveal never starts.
        if (gold_cat_head_collided && Gold_Cat_Body.gold_cat_body_collided && Gold_Cat_Podium.gold_cat_podium_collided)
        {
            if(UpdateStopper == false)
            {
                StartCoroutine(waiter3());
            }

            
        }

    }

    private void OnTriggerEnter(Collider col)
    {
        if (PlayerController.IsLocalPlayer(col))
        {
            // Buffered to all clients, so each machine, including late joiners, applies the same
            // pickup.
            PV.RPC("Gold_Cat_head", RpcTarget.AllBuffered);
        }


    }

    [PunRPC]
    void Gold_Cat_head()
    {
        {
            // On a repeat touch only the notice runs, because the flag stays true and the false
            // branch is skipped.
            if (gold_cat_head_collided == true)
            {
                StartCoroutine(waiter2());
            }

            if (gold_cat_head_collided == false)
            {
                gold_cat_head_collided = true;

                GetComponent<AudioSource>().PlayOneShot(collectedSound, 1f);
                StartCoroutine(waiter());

                // White at full alpha leaves the head image untinted.
                HEAD.color = new Color32(255, 255, 255, 255);


            }
        }


    }

    IEnumerator waiter()
    {
        // ThisCollider is disabled for the three seconds of the message, then re-enabled.
        ThisCollider.enabled = false;
        textmeshPro.enabled = true;
        textmeshPro.SetText("GOLD HEAD FOUND!");

        yield return new WaitForSeconds(3);

        textmeshPro.enabled = false;
        ThisCollider.enabled = true;

        ParticleSys.SetActive(false);

    }

    IEnumerator waiter2()
    {
        ThisCollider.enabled = false;
        textmeshPro.enabled = true;
        textmeshPro.SetText("YOU ALREADY HAVE THE GOLD HEAD!");

        yield return new WaitForSeconds(3);

        textmeshPro.enabled = false;
        ThisCollider.enabled = true;

    }

    IEnumerator waiter3()
    {
        // Raised before any other step so that Update on the next frame does not start a second
        // reveal.
        UpdateStopper = true;
        big_Gui_Pieces.enabled = true;
        small_Gui_Pieces.enabled = false;

        ParticleSys_Full_cat.Stop();
        // Stop followed by Play restarts the full-cat effect from the beginning.
        ParticleSys_Full_cat.Play();

        // A fully transparent colour hides each piece image; FULL becomes the only one shown.
        HEAD.color = new Color32(0, 0, 0, 0);
        BODY.color = new Color32(0, 0, 0, 0);
        PODIUM.color = new Color32(0, 0, 0, 0);
        FULL.color = new Color32(255, 255, 255, 255);

        textmeshPro.SetText("YOU HAVE THE GOLD CAT!");

        yield return new WaitForSeconds(.5f);

        Gold_Cat_Head.FULL_GOLD_CAT_COLLECTED = 1;


        // Stops the effect half a second after it starts.
        ParticleSys_Full_cat.Stop();


    }
}
