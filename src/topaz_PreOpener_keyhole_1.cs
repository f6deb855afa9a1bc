using UnityEngine;
using TMPro;
using System.Collections;
using Photon.Pun;
using UnityEngine.UI;

/// <summary>
/// A keyhole that spends one topaz key, plays the key's move and turn animations, then lowers the
/// wall.
/// </summary>
public class topaz_PreOpener_keyhole_1 : MonoBehaviour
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
        anim3_Wall_anim.ResetTrigger("A_Wall_Down");



    }





    void OnTriggerEnter(Collider other)
    {
        // Only this client's own player with at least one key starts it, so the RPC is sent
        // once and the count can't go below zero on the sender.
        if (PlayerController.IsLocalPlayer(other) && PlayerStats.TOPAZ_Pre_opener_key >=1)
        {
            PV.RPC("keyhole", RpcTarget.All);

        }
    }

    [PunRPC]
    public void keyhole()
    {
       
        // Every client removes one key from its own static count.
        PlayerStats.TOPAZ_Pre_opener_key = PlayerStats.TOPAZ_Pre_opener_key - 1;
        // Turned off on every client, so the keyhole is spent once.
        gameObject.GetComponent<BoxCollider>().enabled = false;

        keyrender.enabled = true;
        audiosource.Play();
        StartCoroutine(waiter());

    }
    /// <summary>
    /// The steps are timed: 3 s to move the key in, then 2.5 s of turning before the wall drops and
    /// the key fades, 5.5 s in all.
    /// </summary>
    IEnumerator waiter()
    {

        anim1.SetBool("PreKey_anim_position", true);
        yield return new WaitForSeconds(3);
        anim2.SetBool("PreKey_anim_rotation", true);
        audiosource1.Play();
        yield return new WaitForSeconds(2.5f);
        anim3_Wall_anim.SetBool("A_Wall_Down", true);
        anim4_fade_away.SetBool("key_fade_away", true);
        audiosource2.Play();



    }
}
