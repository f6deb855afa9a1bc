using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Photon.Pun;
using TMPro;

/// <summary>
/// Keyhole that checks and spends the gold key count and raises "A_Wall_Up" at 5.5 s.
/// </summary>
public class gold_PreOpener_keyhole : MonoBehaviour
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


    /// <summary>
    /// Clears the triggers, enables the collider and hides the key.
    /// </summary>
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
        // This client's own player with a gold count of one or more sends the RPC once, which
        // disables the collider on every client.
        if (PlayerController.IsLocalPlayer(other) && PlayerStats.GOLD_Pre_opener_key >= 1)
        {
            PV.RPC("keyhole", RpcTarget.All);
        }
    }

    /// <summary>
    /// Executed on every client, each of which decrements its gold count.
    /// </summary>
    [PunRPC]
    public void keyhole()
    {

        PlayerStats.GOLD_Pre_opener_key -= 1;
        gameObject.GetComponent<BoxCollider>().enabled = false;
        keyrender.enabled = true;
        audiosource.Play();

        StartCoroutine(waiter());
    }


    /// <summary>
    /// Move at 0 s, rotate at 3 s, gate and fade at 5.5 s.
    /// </summary>
    IEnumerator waiter()
    {

        anim1.SetBool("PreKey_anim_position", true);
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
