/*
 * Networked keyhole that spends a rubin pre-opener key and raises the wall through 'A_Wall_Up'
 * once the key has moved and turned. The trigger check runs only for this client's player, and the
 * RPC then spends the key, shows it and runs the timed coroutine on every client.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Photon.Pun;
using TMPro;

public class rubin_PreOpener_keyhole_2 : MonoBehaviour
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
        anim3.ResetTrigger("A_Wall_Up");
        anim4_fade_away.ResetTrigger("key_fade_away");
        gameObject.GetComponent<BoxCollider>().enabled = true;
        keyrender.enabled = false;
    }
    void OnTriggerEnter(Collider other)
    {
        // Only the entering client's count is tested here, while the RPC decrements the count on
        // every client.
        if (PlayerController.IsLocalPlayer(other) && PlayerStats.RUBIN_Pre_opener_key >= 1)
        {
            PV.RPC("keyhole", RpcTarget.All);
        }
    }

    [PunRPC]
    public void keyhole()
    {

        PlayerStats.RUBIN_Pre_opener_key -= 1;
        // Disabled on every client, so that staying in or re-entering the trigger does not send
        // another RPC.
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

        // Together with the 3 s wait, this places the wall, the sound and the fade at 5.5 s after
        // the RPC on each client.
        yield return new WaitForSeconds(2.5f);

        anim3.SetBool("A_Wall_Up", true);
        audiosource2.Play();
        anim4_fade_away.SetBool("key_fade_away", true);
    }
}
