/*
 * Plays the assigned audio source once, one second after Start, through Invoke by method name.
 */
using UnityEngine;

public class Menu_torch_volume_increase : MonoBehaviour
{
    public AudioSource audiosource;
    bool audiosoCanPlay = true;
    void Start()
    {
        Invoke("PlaySound", 1.0f);
    }
    void Update()
    {
    }
    public void PlaySound()
    {
        audiosource.Play();
    }
}
