/*
 * Networked keyhole that spends the rubin pre-opener count and whose final step sets
 * 'A_Wall_Down_10y' on a separate wall animator. Here the fade animator is the third field and the
 * wall animator the fourth. When this client's player enters with a key, it fires the RPC that
 * starts the sequence on every client.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Photon.Pun;
using TMPro;

public class rubin_PreOpener_keyhole_3 : MonoBehaviour
{
    [Header("Key Activation")]
    public MeshRenderer keyrender;
    [Header("Move to position")]
    public AudioSource audiosource;
    public Animator anim1;

    [Header("Rotation")]
    public AudioSource audiosource1;
    public Animator anim2;
    [Header("Key Fade Away")]
    public Animator anim3_fade_away;
    [Header("Individual Settings")]
    public PhotonView PV;
    public Animator anim4;
    public AudioSource audiosource2;




    void Start()
    {
        anim1.ResetTrigger("PreKey_anim_position");
        anim2.ResetTrigger("PreKey_anim_rotation");
        anim3_fade_away.ResetTrigger("key_fade_away");
        anim4.ResetTrigger("A_Wall_Down_10y");
        gameObject.GetComponent<BoxCollider>().enabled = true;
        keyrender.enabled = false;
    }

    void OnTriggerEnter(Collider other)
    {
        if (PlayerController.IsLocalPlayer(other) && PlayerStats.RUBIN_Pre_opener_key >= 1)
        {
            PV.RPC("keyhole", RpcTarget.All);
        }
    }

    [PunRPC]
    public void keyhole()
    {

        // This shares the static rubin count with the other rubin keyholes, so each keyhole that
        // opens lowers it by one.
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

        // At 5.5 s after the RPC, the key fade, the wall bool and the third sound all start in the
        // same frame.
        yield return new WaitForSeconds(2.5f);

        anim3_fade_away.SetBool("key_fade_away", true);
        anim4.SetBool("A_Wall_Down_10y", true);
        audiosource2.Play();
    }
}
