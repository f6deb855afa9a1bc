/*
 * Fades two audio sources down and, once both are quiet, plays a fade-out animation and swaps one
 * page object for another. ChangeVolume1 starts the fade, and Update polls both volumes every
 * frame, calling ChangeScene when both are at or below 0.1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;



public class ChangeSceneButton : MonoBehaviour
{
    public GameObject closepage;
    public GameObject openpage;
    Manu_Fade_in manu_Fade_in;

    public Image image;
    public Animator animator;

    public AudioSource Music;

    public AudioSource Torches;

    private void Update()
    {
        // This check is made on every frame, so ChangeScene is called again on each frame while
        // both volumes stay low.
        if (Torches.volume <= 0.1f && Music.volume <= 0.1f)
        {
            ChangeScene();
        }
    }


    public void ChangeVolume1()
    {
        StartCoroutine(ChangeVolumeCoroutine());
    }

    IEnumerator ChangeVolumeCoroutine()
    {
        // Torches drops ten times faster than Music: from 1.0, Torches is at 0.1 after about nine
        // frames, while Music needs about ninety.
        while (Torches.volume >= 0 && Music.volume >= 0)
        {
            Torches.volume -= 0.1f;
            Music.volume -= 0.01f;
            yield return null;

        }
    }

    bool enabler;


    public void ChangeScene()
    {
        image.enabled = true;

        animator.SetBool("Menu_Fade_out", true);
        animator.SetBool("Menu_Fade_in", false);
        StartCoroutine(SwapPagesAfterAnimation());





    }


    IEnumerator SwapPagesAfterAnimation()
    {

        // The length comes from layer 0's current state when the coroutine starts, not from a
        // state entered later.
        yield return new WaitForSeconds(animator.GetCurrentAnimatorStateInfo(0).length);
        openpage.SetActive(true);
        closepage.SetActive(false);

    }



}
