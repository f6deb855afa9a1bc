using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Photon.Pun;

public class PistolSoundEffects : MonoBehaviour
{

    public AudioSource audiosource;

    [SerializeField]
    float PistolSoundTimer;

    public static bool shooting;

    public AudioClip[] shoot;

    AudioClip shootClip;

    PhotonView PV;

    // Start is called before the first frame update
    void Start()
    {
        audiosource = gameObject.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // The sound coroutine clears the shared flag as it starts, so each shot plays one sound.
        if (PlayerController.isShooting == true){
            PistolShooting();
        }
    }

    void PistolShooting(){
        StartCoroutine("PistolShootingSound", PistolSoundTimer);
    }
    IEnumerator PistolShootingSound(float PistolSoundTimer){
        // The integer overload excludes the upper bound, giving 0 to 4, so shoot needs at least
        // five clips.
        int shootingsoundclip = UnityEngine.Random.Range(0, 5);
        shootClip = shoot[shootingsoundclip];
        audiosource.clip = shootClip;
        audiosource.Play();
        // Clears the flag PlayerController sets when it fires, so the next frame starts no new
        // sound.
        PlayerController.isShooting = false;
        yield return new WaitForSeconds(PistolSoundTimer);
    }
}
