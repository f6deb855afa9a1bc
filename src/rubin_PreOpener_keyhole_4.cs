/*
 * Keyhole sequence that spends the emerald pre-opener count and ends with only the key fade, with
 * no wall animator and no third sound. When this client's player enters with one or more emerald
 * keys, it sends an RPC that, on every client, spends a key, disables the trigger, shows the key
 * and starts the coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Photon.Pun;
using TMPro;

public class rubin_PreOpener_keyhole_4 : MonoBehaviour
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
        anim1.ResetTrigger("PreKey_anim_position");
        anim2.ResetTrigger("PreKey_anim_rotation");
        anim4_fade_away.ResetTrigger("key_fade_away");
        gameObject.GetComponent<BoxCollider>().enabled = true;
        keyrender.enabled = false;
    }

    void OnTriggerEnter(Collider other)
    {
        if (PlayerController.IsLocalPlayer(other) && PlayerStats.EMERALD_Pre_opener_key >= 1)
        {
            PV.RPC("keyhole", RpcTarget.All);
        }
    }

    [PunRPC]
    public void keyhole()
    {

        // The emerald count is static and shared with the emerald keyholes, so a key spent here
        // can no longer be used at those keyholes.
        PlayerStats.EMERALD_Pre_opener_key -= 1;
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

        anim4_fade_away.SetBool("key_fade_away", true);
    }
}
