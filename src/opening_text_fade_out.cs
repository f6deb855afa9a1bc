/*
 * Starts the text fade-out on two animators three seconds after Start, first clearing any pending
 * trigger of the same name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class opening_text_fade_out : MonoBehaviour
{
    public Animator animator1;
    public Animator animator2;
    void Start()
    {
        animator1.ResetTrigger("text_fade_out");
        animator2.ResetTrigger("text_fade_out");
        StartCoroutine(waiter());
    }

    IEnumerator waiter(){
        yield return new WaitForSeconds(3f);
        animator1.SetBool("text_fade_out", true);
        animator2.SetBool("text_fade_out", true);
    }
}
