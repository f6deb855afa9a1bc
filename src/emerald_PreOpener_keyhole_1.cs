/*
 * Plays a networked keyhole sequence that spends the emerald pre-opener key count. When this
 * client's player enters the box trigger holding a key, an RPC on all clients spends one key,
 * disables the trigger, shows the key and starts a coroutine. The coroutine moves the key into
 * place, rotates it 3 s later, and at 5.5 s raises the wall and fades the key out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Photon.Pun;
using TMPro;

public class emerald_PreOpener_keyhole_1 : MonoBehaviour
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
        // Re-arming the collider and hiding the key here puts the keyhole in its waiting state,
        // whatever state it was saved in within the scene.
        gameObject.GetComponent<BoxCollider>().enabled = true;
        keyrender.enabled = false;

        anim3_Wall_anim.ResetTrigger("A_Wall_Up");

    }

    void OnTriggerEnter(Collider other)
    {
        // Only this client's own player with a count of one or more starts the sequence, and the
        // RPC disables the collider on every client.
        if (PlayerController.IsLocalPlayer(other) && PlayerStats.EMERALD_Pre_opener_key >= 1)
        {
            PV.RPC("keyhole", RpcTarget.All);
        }
    }

    [PunRPC]
    public void keyhole()
    {

        PlayerStats.EMERALD_Pre_opener_key -= 1;
        gameObject.GetComponent<BoxCollider>().enabled = false;
        keyrender.enabled = true;
        audiosource.Play();

        StartCoroutine(waiter());
    }


    IEnumerator waiter()
    {

        anim1.SetBool("PreKey_anim_position", true);
        // WaitForSeconds counts on each client from when its copy of the RPC arrived, so clients
        // finish the sequence at slightly different moments.
        yield return new WaitForSeconds(3f);
        anim2.SetBool("PreKey_anim_rotation", true);
        audiosource1.Play();

        yield return new WaitForSeconds(2.5f);

        /// event: Gates open
        anim3_Wall_anim.SetBool("A_Wall_Up", true);
        anim4_fade_away.SetBool("key_fade_away", true);
        audiosource2.Play();
    }
}
