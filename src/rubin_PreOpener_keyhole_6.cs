/*
 * Keyhole sequence with no wall step that spends the emerald pre-opener count. When the local
 * player enters with a key, it fires an RPC that, on each client, subtracts one, disables the box
 * trigger, shows the key and starts a coroutine. In the coroutine the key moves, turns after 3 s
 * and fades at 5.5 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Photon.Pun;


public class rubin_PreOpener_keyhole_6 : MonoBehaviour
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

    [Header("Key Fade Away")]
    public Animator anim4_fade_away;


    void Start()
    {
        // Clearing these animator parameters and re-enabling the collider resets the keyhole to
        // its waiting state when the scene starts.
        anim1.ResetTrigger("PreKey_anim_position");
        anim2.ResetTrigger("PreKey_anim_rotation");
        anim4_fade_away.ResetTrigger("key_fade_away");
        gameObject.GetComponent<BoxCollider>().enabled = true;
        keyrender.enabled = false;
    }
    void OnTriggerEnter(Collider other)
    {
        // Requires this client's own player and one or more emerald keys, and the RPC then turns
        // the collider off on every client so the keyhole triggers once.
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

        // The coroutine's delays run locally, so each client reaches the fade 5.5 s after its own
        // copy of the RPC arrives.
        StartCoroutine(waiter());
    }

    IEnumerator waiter()
    {

        anim1.SetBool("PreKey_anim_position", true);
        yield return new WaitForSeconds(3f);
        anim2.SetBool("PreKey_anim_rotation", true);
        audiosource1.Play();

        yield return new WaitForSeconds(2.5f);

        anim4_fade_away.SetBool("key_fade_away", true);
    }
}
