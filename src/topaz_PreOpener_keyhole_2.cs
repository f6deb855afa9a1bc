/*
 * Networked keyhole that spends the topaz pre-opener count and finishes by setting three wall
 * bools on one animator. When this client's player enters with a key, an RPC runs on all clients
 * that spends a key, disables the trigger and shows the key. It then runs a coroutine that moves
 * the key, rotates it after 3 s and acts on the wall at 5.5 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Photon.Pun;
using TMPro;

public class topaz_PreOpener_keyhole_2 : MonoBehaviour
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
    public Animator anim3_Wall_anim;
    public AudioSource audiosource2;

    [Header("Key Fade Away")]
    public Animator anim4_fade_away;


    void Start()
    {
        anim1.ResetTrigger("PreKey_anim_position");
        anim2.ResetTrigger("PreKey_anim_rotation");
        anim4_fade_away.ResetTrigger("key_fade_away");
        gameObject.GetComponent<BoxCollider>().enabled = true;
        keyrender.enabled = false;

        anim3_Wall_anim.ResetTrigger("A_Wall_Up");

    }

    void OnTriggerEnter(Collider other)
    {
        // Only the entering client's own player and count are tested here, and the RPC then lowers
        // the count on every client.
        if (PlayerController.IsLocalPlayer(other) && PlayerStats.TOPAZ_Pre_opener_key >= 1)
        {
            PV.RPC("keyhole", RpcTarget.All);
        }
    }

    [PunRPC]
    public void keyhole()
    {

        PlayerStats.TOPAZ_Pre_opener_key -= 1;
        // The collider is disabled on every client, so a second entry on any client cannot send
        // the RPC again.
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

        yield return new WaitForSeconds(2.5f);

        /// event: Gates open
        anim3_Wall_anim.SetBool("A_Wall_Up", true);
        // These bools and A_Wall_Up are all set in one frame on the same Animator, so that
        // Animator's transitions decide which motion plays.
        anim3_Wall_anim.SetBool("A_Wall_Down", true);
        anim3_Wall_anim.SetBool("A_Wall_Down_10y", true);
        anim4_fade_away.SetBool("key_fade_away", true);
        audiosource2.Play();
    }
}
