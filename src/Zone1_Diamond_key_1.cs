/*
 * Plays a one-shot pickup sound when anything enters the mesh trigger, then turns that trigger off
 * on this client only; nothing here is sent to other players.
 */
using Photon.Pun;
using UnityEngine;



public class Zone1_Diamond_key_1 : MonoBehaviourPunCallbacks
{
    [Header("AUDIO: ")]
    public AudioSource audiosource;
    public AudioClip collectedSound;

    [Header("GAMEOBJECT: ")]
    public GameObject gameobject;
    public MeshRenderer meshrenderer;
    public TMPro.TextMeshProUGUI textmeshPro;



    void Start()
    {
        GetComponent<MeshCollider>().enabled = true;
    }

    void OnTriggerEnter(Collider other)
    {

        // Uses the AudioSource component on this object at full volume, not the audiosource field.
        GetComponent<AudioSource>().PlayOneShot(collectedSound, 1);
        GetComponent<MeshCollider>().enabled = false;
        
    }


    

}
