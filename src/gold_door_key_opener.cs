/*
 * Plays a timed key-in-lock sequence once. The first trigger entry after
 * gold_key_pickup.gold_key_optained becomes true shows the key model and starts a coroutine. The
 * coroutine moves the key, turns the cogwheels with sound and particles, fades the key, opens the
 * door animators and then hides the key model. The pickup flag is only read here and never
 * cleared.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class gold_door_key_opener : MonoBehaviour
{
    public GameObject gold_key;

    [Header("ANIMATIONS: ")]
    public Animator key_forward;
    public Animator small_cogwheel_rotating;
    public Animator big_cogwheel_rotating;
    public Animator door_opening_up_or_down;

    public ParticleSystem _particlesys;
    public Animator key_fade_away;


    [Header("AUDIO: ")]
    public List<AudioClip> doorOpenSounds = new List<AudioClip>();
    public AudioSource cogwheel_rotation_audio, door_opening_audio, key_pushing_forward;

    /// <summary>
    /// True until the sequence starts; it is cleared on the first valid entry so later entries do
    /// nothing.
    /// </summary>
    bool isEntered = true;

    void Start()
    {
        isEntered = true;
        gold_key.SetActive(false);

        key_forward.ResetTrigger("key_moving_forward");
        small_cogwheel_rotating.ResetTrigger("small_cogwheel_rotation");
        big_cogwheel_rotating.ResetTrigger("big_cogwheel_rotation");
        door_opening_up_or_down.ResetTrigger("A_Wall_Up");
    }


    void OnTriggerEnter(Collider other)
    {
        if(gold_key_pickup.gold_key_optained && isEntered)
        {
            gold_key.SetActive(true);
            isEntered = false;
            StartCoroutine(waiter());
        }
        
    }

    /// <summary>
    /// Steps fall at 0 s, 2.5 s, 7.5 s, 9 s and 12 s, because each wait counts from the step
    /// before.
    /// </summary>
    IEnumerator waiter()
    {

        key_forward.SetBool("key_moving_forward", true);
        
        yield return new WaitForSeconds(2.5f);
        small_cogwheel_rotating.SetBool("small_cogwheel_rotation", true);
        big_cogwheel_rotating.SetBool("big_cogwheel_rotation", true);
        cogwheel_rotation_audio.Play();
        _particlesys.Play();
        
        yield return new WaitForSeconds(5.0f);
        key_pushing_forward.Play();
        
        
        yield return new WaitForSeconds(1.5f);
        key_fade_away.SetBool("key_fade_away", true);
        // Integer Random.Range excludes its upper bound and gives 0 or 1, so doorOpenSounds needs
        // at least two clips.
        int random = UnityEngine.Random.Range(0, 2);
        door_opening_audio.clip = doorOpenSounds[random];
        door_opening_audio.Play();
        door_opening_up_or_down.SetBool("A_Wall_Up", true);
        door_opening_up_or_down.SetBool("A_Wall_Down", true);
        door_opening_up_or_down.SetBool("A_Wall_Down_10y", true);
        
        yield return new WaitForSeconds(3.0f);
        
        gold_key.SetActive(false);
    }


}
