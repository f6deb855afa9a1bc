/*
 * Plays a one-time door-opening sequence when a collider enters after Zone0_Trigger4_G has set the
 * topaz key flag. The key appears and moves forward, the cogwheels turn with sound and particles,
 * then the key fades, the wall animators open and the key is hidden. Start clears leftover
 * animator triggers before the sequence can run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Zone0_Trigger5_G : MonoBehaviour
{
    public GameObject topaz_key;

    [Header("ANIMATIONS: ")]
    public Animator key_forward;
    public Animator small_cogwheel_rotating;
    public Animator big_cogwheel_rotating;
    public Animator door_opening_up_or_down;
    public ParticleSystem _particlesys;
    public Animator key_fade_away;

    [Header("AUDIO: ")]
    public AudioSource cogwheel_rotation_audio;
    public AudioSource door_opening_audio;
    public AudioSource key_pushing_forward;


    /// <summary>
    /// True means the sequence has not played yet; the first valid entry sets it to false so the
    /// sequence cannot replay.
    /// </summary>
    private bool isEntered = true;
    void Start()
    {
        isEntered = true;
        topaz_key.SetActive(false);
        key_forward.ResetTrigger("key_moving_forward");
        small_cogwheel_rotating.ResetTrigger("small_cogwheel_rotation");
        big_cogwheel_rotating.ResetTrigger("big_cogwheel_rotation");
        door_opening_up_or_down.ResetTrigger("A_Wall_Up");
        door_opening_up_or_down.ResetTrigger("A_Wall_Down");
        door_opening_up_or_down.ResetTrigger("A_Wall_Down_10y");

    }

    void OnTriggerEnter(Collider other)
    {
        // Entries made before the key flag is set are ignored and leave isEntered true, so a later
        // entry can still start the sequence.
        if (Zone0_Trigger4_G.topaz_key_optained && isEntered == true)
        {
            topaz_key.SetActive(true);
            isEntered = false;
            StartCoroutine(waiter());
        }
    }
    /// <summary>
    /// Timeline from entry: key moves at 0s, cogwheels and particles start at 2.5s, push sound at
    /// 7.5s, key fades and walls move at 9s, key hidden at 12s.
    /// </summary>
    IEnumerator waiter()
    {
        key_forward.SetBool("key_moving_forward", true);
        yield return new WaitForSeconds(2.5f);
        small_cogwheel_rotating.SetBool("small_cogwheel_rotation", true);
        big_cogwheel_rotating.SetBool("big_cogwheel_rotation", true);
        cogwheel_rotation_audio.Play();
        _particlesys.Play();
        yield return new WaitForSeconds(5);
        key_pushing_forward.Play();

        yield return new WaitForSeconds(1.5f);
        key_fade_away.SetBool("key_fade_away", true);
        door_opening_audio.Play();
        door_opening_up_or_down.SetBool("A_Wall_Up", true);
        door_opening_up_or_down.SetBool("A_Wall_Down", true);
        door_opening_up_or_down.SetBool("A_Wall_Down_10y", true);
        yield return new WaitForSeconds(3f);
        topaz_key.SetActive(false);
    }
}
