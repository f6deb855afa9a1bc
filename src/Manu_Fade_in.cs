/*
 * Plays the menu fade-in on the Animator and hides the overlay image after 3 s so clicks reach the
 * menu. fadeout shows the image again and switches the animator to fade out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Manu_Fade_in : MonoBehaviour
{
    public Image image;
    public Animator animator;

    void Awake()
    {
        // Replaces any Animator assigned in the inspector with the one on this object.
        animator = GetComponent<Animator>();
    }
    void Start()
    {
        animator.SetBool("Menu_Fade_in", true);
        StartCoroutine(waiter());
    }
    IEnumerator waiter()
    {
        yield return new WaitForSeconds(3.0f);
        image.enabled = false;
    }
    public void fadeout()
    {
        Debug.Log("hell yeah");
        image.enabled = true;// This is there to turn of the UI ray cast.
        animator.SetBool("Menu_Fade_in", false);
        animator.SetBool("Menu_Fade_out", true);

    }
}
