/*
 * Holds an audio source and the lists of footstep and jump clips for other scripts to play.
 */
using System.Collections.Generic;
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public AudioSource audiosource;


    public List<AudioClip> footStepSounds = new List<AudioClip>();
    public List<AudioClip> jumpSounds = new List<AudioClip>();
}
