/*
 * Ramps a light's intensity up to a maximum and back down to a minimum, pausing for WaitDuration
 * at each end. FixedUpdate starts a fresh ChangeIntensity coroutine every physics step, and the
 * shared isIncreasing flag steers them all.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Menu_light_flicker : MonoBehaviour
{
    public Animator anim;
    public Light lit;
    public float lit_Intesity_max;
    public float lit_Intesity_min;
    public float luminositySteps; 
    public float WaitDuration;

    private bool isIncreasing = true;

    void FixedUpdate()
    {
        ChangeLightIntense();
    }
    void ChangeLightIntense()
    {
        StartCoroutine(ChangeIntensity());
    }
    IEnumerator ChangeIntensity()
    {
        if (lit.intensity < lit_Intesity_max && isIncreasing == true)
        {
            Debug.Log("0");
            // Inside FixedUpdate, deltaTime is the fixed step: with luminositySteps of 2 and a
            // 0.02 s step, intensity rises 0.04 per step.
            lit.intensity = lit.intensity + luminositySteps * Time.deltaTime;
            isIncreasing = true;
            if (lit.intensity >= lit_Intesity_max && isIncreasing == true)
            {
                yield return new WaitForSeconds(WaitDuration);
                Debug.Log("1");
                // Until this coroutine resumes, later ones find intensity at or past the maximum
                // while still increasing, so neither branch runs and the light holds.
                isIncreasing = false;
            }
        }

        else if (lit.intensity >= lit_Intesity_min && isIncreasing == false)
        {
            lit.intensity = lit.intensity - luminositySteps * Time.deltaTime;
            Debug.Log("2");
            if (lit.intensity <= lit_Intesity_min && isIncreasing == false)
            {
                yield return new WaitForSeconds(WaitDuration);
                Debug.Log("3");
                isIncreasing = true;
            }
        }
    }
}
