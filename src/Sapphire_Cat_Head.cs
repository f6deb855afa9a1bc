/*
 * Tracks the sapphire head pickup and triggers the full sapphire cat reveal once all three pieces
 * are held. A local player's touch sends a buffered RPC to every client. The handler sets the
 * static head flag the first time, or shows an "already have" notice on a repeat. Each frame,
 * Update checks this flag along with Sapphire_Cat_Body's and Sapphire_Cat_Podium's flags. With all
 * three set, waiter3 swaps the GUI and piece images, plays the full-cat particles and sets
 * FULL_SAPPHIRE_CAT_COLLECTED to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using Photon.Pun;
using UnityEngine.UI;

public class Sapphire_Cat_Head : MonoBehaviourPunCallbacks
{
    public TextMeshProUGUI textmeshPro;

    public AudioClip collectedSound;

    public Collider ThisCollider;

    PhotonView PV;

    public GameObject ParticleSys;
    public ParticleSystem ParticleSys_Full_cat;
    /// <summary>
    /// One value per client: 0 after Start, then 1 half a second into waiter3.
    /// </summary>
    public static int FULL_SAPPHIRE_CAT_COLLECTED;



    [Header("SAPPHIRE CAT PIEACES")]
    public Image HEAD;
    public Image BODY;
    public Image PODIUM;
    public Image FULL;
    public static bool sapphire_cat_head_collided;
    public static bool sapphire_cat_body_collided;
    public static bool sapphire_cat_podium_collided;
    /// <summary>
    /// Set as waiter3 starts, so Update starts waiter3 once.
    /// </summary>
    public static bool UpdateStopper;

    [Header("SAPPHIRE GUI")]
    public Image small_Gui_Pieces;
    public Image big_Gui_Pieces;

    // Start is called before the first frame update
    void Start()
    {
        GetComponent<TextMeshPro>();
        PV = GetComponent<PhotonView>();
        sapphire_cat_head_collided = false;
        UpdateStopper = false;
        small_Gui_Pieces.enabled = true;
        big_Gui_Pieces.enabled = false;
        // Statics carry over between scenes, so Start clears the flag, the stopper and this count.
        Sapphire_Cat_Head.FULL_SAPPHIRE_CAT_COLLECTED = 0;

    }

    void Update()
    {


        // The body and podium flags come from their own classes, so all three pickups must have
        // run on this client.
        if (sapphire_cat_head_collided && Sapphire_Cat_Body.sapphire_cat_body_collided && Sapphire_Cat_Podium.sapphire_cat_podium_collided)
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
            // Buffered to all clients, so each one, and any later joiner, applies the pickup.
            PV.RPC("Sapphire_Cat_head", RpcTarget.AllBuffered);
        }


    }

    [PunRPC]
    void Sapphire_Cat_head()
    {
        {
            // The flag is left true, so a repeat touch runs only the notice and skips the branch
            // below.
            if (sapphire_cat_head_collided == true)
            {
                StartCoroutine(waiter2());
            }

            if (sapphire_cat_head_collided == false)
            {
                sapphire_cat_head_collided = true;

                GetComponent<AudioSource>().PlayOneShot(collectedSound, 1f);
                StartCoroutine(waiter());

                // White at full alpha shows the head image untinted.
                HEAD.color = new Color32(255, 255, 255, 255);


            }
        }


    }

    IEnumerator waiter()
    {
        // ThisCollider stays disabled for the three seconds of the message.
        ThisCollider.enabled = false;
        textmeshPro.enabled = true;
        textmeshPro.SetText("SAPPHIRE HEAD FOUND!");

        yield return new WaitForSeconds(3);

        textmeshPro.enabled = false;
        ThisCollider.enabled = true;

        // Hides the pickup's particle object once the message has ended.
        ParticleSys.SetActive(false);

    }

    IEnumerator waiter2()
    {
        ThisCollider.enabled = false;
        textmeshPro.enabled = true;
        textmeshPro.SetText("YOU ALREADY HAVE THE SAPPHIRE HEAD!");

        yield return new WaitForSeconds(3);

        textmeshPro.enabled = false;
        ThisCollider.enabled = true;

    }

    IEnumerator waiter3()
    {
        // Set first so that the next frame's Update does not start another reveal.
        UpdateStopper = true;
        big_Gui_Pieces.enabled = true;
        small_Gui_Pieces.enabled = false;

        ParticleSys_Full_cat.Stop();
        // Calling Stop then Play restarts the effect from its beginning.
        ParticleSys_Full_cat.Play();

        // Zero alpha hides the three piece images, and FULL is shown in their place.
        HEAD.color = new Color32(0, 0, 0, 0);
        BODY.color = new Color32(0, 0, 0, 0);
        PODIUM.color = new Color32(0, 0, 0, 0);
        FULL.color = new Color32(255, 255, 255, 255);

        textmeshPro.SetText("YOU HAVE THE SAPPHIRE CAT!");

        yield return new WaitForSeconds(.5f);

        Sapphire_Cat_Head.FULL_SAPPHIRE_CAT_COLLECTED = 1;


        // Ends the effect half a second after it was restarted.
        ParticleSys_Full_cat.Stop();


    }
}
