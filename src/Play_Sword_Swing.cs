/*
 * Plays this object's AudioSource once at Start, fetched in Awake beforehand.
 */
using UnityEngine;

public class Play_Sword_Swing : MonoBehaviour
{

    public AudioSource audiosource;

    void Awake()
    {
        audiosource = GetComponent<AudioSource>();
    }

    void Start()
    {
        audiosource.Play();
    }
}
