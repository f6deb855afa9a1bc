/*
 * Tracks the emerald head pickup and, once head, body and podium are all collected, reveals the
 * whole emerald cat. A local player's touch sends a buffered RPC to every client. The handler then
 * either sets the static head flag on the first pickup or shows an "already have" notice. Update
 * polls that flag together with the body and podium classes' flags. When all three are set,
 * waiter3 swaps the piece images for the full image, plays the full-cat particles and sets
 * FULL_EMERALD_CAT_COLLECTED to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using Photon.Pun;
using UnityEngine.UI;

public class Emerald_Cat_Head : MonoBehaviourPunCallbacks
{
    public TextMeshProUGUI textmeshPro;

    public AudioClip collectedSound;

    public Collider ThisCollider;

    PhotonView PV;

    public GameObject ParticleSys;
    public ParticleSystem ParticleSys_Full_cat;
    /// <summary>
    /// Static, so there is one value per client: 0 after Start, then 1 once waiter3 has finished
    /// its half-second wait.
    /// </summary>
    public static int FULL_EMERALD_CAT_COLLECTED;


    [Header("EMERALD CAT PIEACES")]
    public Image HEAD;
    public Image BODY;
    public Image PODIUM;
    public Image FULL;
    public static bool emerald_cat_head_collided;
    public static bool emerald_cat_body_collided;
    public static bool emerald_cat_podium_collided;
    /// <summary>
    /// Becomes true as waiter3 starts. From then on, Update stops starting the reveal.
    /// </summary>
    public static bool UpdateStopper;

    [Header("EMERALD GUI")]
    public Image small_Gui_Pieces;
    public Image big_Gui_Pieces;

    // Start is called before the first frame update
    void Start()
    {
        GetComponent<TextMeshPro>();
        PV = GetComponent<PhotonView>();
        emerald_cat_head_collided = false;
        UpdateStopper = false;
        small_Gui_Pieces.enabled = true;
        big_Gui_Pieces.enabled = false;
        // Statics keep their values across scene loads, so Start clears the head flag, the stopper
        // and this count each time the object starts.
        Emerald_Cat_Head.FULL_EMERALD_CAT_COLLECTED = 0;

    }

    void Update()
    {


        // The body and podium flags are read from those classes, so this check is where the three
        // pieces meet.
        if (emerald_cat_head_collided && Emerald_Cat_Body.emerald_cat_body_collided && Emerald_Cat_Podium.emerald_cat_podium_collided)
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
            // AllBuffered runs the handler on every client, the sender included, and Photon keeps
            // the call so players who join later replay it.
            PV.RPC("Emerald_Cat_head", RpcTarget.AllBuffered);
        }


    }

    [PunRPC]
    void Emerald_Cat_head()
    {
        {
            // A repeat touch only shows the notice and leaves the flag unchanged, so the false
            // branch below is skipped.
            if (emerald_cat_head_collided == true)
            {
                StartCoroutine(waiter2());
            }

            if (emerald_cat_head_collided == false)
            {
                emerald_cat_head_collided = true;

                GetComponent<AudioSource>().PlayOneShot(collectedSound, 1f);
                StartCoroutine(waiter());

                // White with full alpha shows the head image untinted.
                HEAD.color = new Color32(255, 255, 255, 255);


            }
        }


    }

    IEnumerator waiter()
    {
        // ThisCollider stays off while the message shows and is re-enabled after three seconds.
        ThisCollider.enabled = false;
        textmeshPro.enabled = true;
        textmeshPro.SetText("EMERALD HEAD FOUND!");

        yield return new WaitForSeconds(3);

        textmeshPro.enabled = false;
        ThisCollider.enabled = true;

        // Runs after the wait, so the pickup's particle object stays visible until the message
        // ends.
        ParticleSys.SetActive(false);

    }

    IEnumerator waiter2()
    {
        ThisCollider.enabled = false;
        textmeshPro.enabled = true;
        textmeshPro.SetText("YOU ALREADY HAVE THE EMERALD HEAD!");

        yield return new WaitForSeconds(3);

        textmeshPro.enabled = false;
        ThisCollider.enabled = true;

    }

    IEnumerator waiter3()
    {
        // Set first, so the next frame's Update starts no second reveal.
        UpdateStopper = true;
        big_Gui_Pieces.enabled = true;
        small_Gui_Pieces.enabled = false;

        ParticleSys_Full_cat.Stop();
        // Calling Stop before Play restarts the effect from its beginning.
        ParticleSys_Full_cat.Play();

        // Zero alpha hides each of the three piece images, leaving only FULL visible.
        HEAD.color = new Color32(0, 0, 0, 0);
        BODY.color = new Color32(0, 0, 0, 0);
        PODIUM.color = new Color32(0, 0, 0, 0);
        FULL.color = new Color32(255, 255, 255, 255);

        textmeshPro.SetText("YOU HAVE THE EMERALD CAT!");

        yield return new WaitForSeconds(.5f);

        Emerald_Cat_Head.FULL_EMERALD_CAT_COLLECTED = 1;


        ParticleSys_Full_cat.Stop();


    }
}
