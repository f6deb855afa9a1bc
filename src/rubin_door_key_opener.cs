/*
 * Spends one rubin key to open a door. The first trigger entry while PlayerStats.RUBIN_key is at
 * least 1 shows the key model and starts waiter. Waiter moves the key, turns the cogwheels with
 * sound and particles, fades the key, opens the door animators and hides the key model.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class rubin_door_key_opener : MonoBehaviour
{
    public GameObject rubin_key;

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
    /// Starts true and is cleared on the first valid entry, so only one sequence and one key spend
    /// happen.
    /// </summary>
    bool isEntered = true;

    void Start()
    {
        isEntered = true;
        rubin_key.SetActive(false);

        key_forward.ResetTrigger("key_moving_forward");
        small_cogwheel_rotating.ResetTrigger("small_cogwheel_rotation");
        big_cogwheel_rotating.ResetTrigger("big_cogwheel_rotation");
        door_opening_up_or_down.ResetTrigger("A_Wall_Up");
    }


    void OnTriggerEnter(Collider other)
    {
        if(PlayerStats.RUBIN_key >= 1 && isEntered)
        {
            rubin_key.SetActive(true);
            isEntered = false;
            StartCoroutine(waiter());
        }
        
    }

    /// <summary>
    /// The timeline: 0 s key forward and key spent, 2.5 s cogs, 7.5 s push sound, 9 s door, 12 s key
    /// hidden.
    /// </summary>
    IEnumerator waiter()
    {
        // Runs synchronously inside StartCoroutine, before the first yield, so a count of 2 is
        // already 1 as soon as the player enters.
        PlayerStats.RUBIN_key--;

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
        // Integer Random.Range excludes its upper bound, so this is 0 or 1 and doorOpenSounds
        // needs at least two clips.
        int random = UnityEngine.Random.Range(0, 2);
        door_opening_audio.clip = doorOpenSounds[random];
        door_opening_audio.Play();
        door_opening_up_or_down.SetBool("A_Wall_Up", true);
        door_opening_up_or_down.SetBool("A_Wall_Down", true);
        door_opening_up_or_down.SetBool("A_Wall_Down_10y", true);
        
        yield return new WaitForSeconds(3.0f);
        
        rubin_key.SetActive(false);
    }


}
