/*
 * One-time pickup that unlocks Zone0_Trigger2_G. On entry it plays a sound, hides its mesh,
 * disables its collider and sets the static tutorial_key. Start clears that key and shows the
 * pickup again.
 */
using UnityEngine;

public class Zone0_Trigger3_G : MonoBehaviour
{
    public AudioSource audiosource;

    public static bool tutorial_key;
    private void Start()
    { 
        tutorial_key = false;
        this.gameObject.GetComponent<MeshCollider>().enabled=true;
        this.gameObject.GetComponent<MeshRenderer>().enabled=true;
    }  
    void OnTriggerEnter(Collider other)
    {   
        audiosource.Play();
        this.gameObject.GetComponent<MeshCollider>().enabled=false; 
        this.gameObject.GetComponent<MeshRenderer>().enabled=false;
        tutorial_key = true;
    }
}
