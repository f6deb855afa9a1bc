/*
 * Runs a networked keyhole that spends the rubin pre-opener count and, 5.5 s later, starts the
 * '1_zone_rotating_Wall' animation. When this client's player enters with a key, it sends an RPC
 * to all clients, and each one spends a key, disables the trigger, shows the key and starts the
 * timed coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Photon.Pun;
using TMPro;

public class rubin_PreOpener_keyhole_1 : MonoBehaviour
{
    [Header("Key Activation")]
    public MeshRenderer keyrender;
    [Header("Move to position")]
    public AudioSource audiosource;
    public Animator anim1;

    [Header("Rotation")]
    public AudioSource audiosource1;
    public Animator anim2;
    [Header("Basics")]
    public PhotonView PV;
    public Animator anim3;
    public AudioSource audiosource2;

    [Header("Key Fade Away")]
    public Animator anim4_fade_away;

    void Start()
    {
        anim1.ResetTrigger("PreKey_anim_position");
        anim2.ResetTrigger("PreKey_anim_rotation");
        anim3.ResetTrigger("1_zone_rotating_Wall");
        anim4_fade_away.ResetTrigger("key_fade_away");
        gameObject.GetComponent<BoxCollider>().enabled = true;
        keyrender.enabled = false;
    }
    void OnTriggerEnter(Collider other)
    {
        // Only this client's own player with a count of one or more sends the RPC, which turns
        // the collider off on every client.
        if (PlayerController.IsLocalPlayer(other) && PlayerStats.RUBIN_Pre_opener_key >= 1)
        {
            PV.RPC("keyhole", RpcTarget.All);
        }
    }

    [PunRPC]
    public void keyhole()
    {

        // The rubin count is a static value shared with the other rubin keyholes, so two keys open
        // two of them, and a third keyhole finds zero and stays closed.
        PlayerStats.RUBIN_Pre_opener_key -= 1;
        gameObject.GetComponent<BoxCollider>().enabled = false;
        keyrender.enabled = true;
        audiosource.Play();

        StartCoroutine(waiter());
    }


    IEnumerator waiter()
    {

        anim1.SetBool("PreKey_anim_position", true);
        yield return new WaitForSeconds(3f);
        anim2.SetBool("PreKey_anim_rotation", true);
        audiosource1.Play();

        // The 3 s wait plus this 2.5 s wait puts the wall sound, the rotating-wall bool and the
        // key fade all at 5.5 s after the RPC.
        yield return new WaitForSeconds(2.5f);

        audiosource2.Play();
        anim3.SetBool("1_zone_rotating_Wall", true);
        anim4_fade_away.SetBool("key_fade_away", true);
   }
}
