/*
 * Opens the red door when any collider enters. It plays the clip and the audio, raises three parts
 * with "A_Moving_Up" and the door wall with "Wall_Up_Red_Door", and shows "RED DOOR OPENED!". It
 * then hides and disables this pickup and destroys it after 10 s.
 */
using UnityEngine;
using TMPro;

public class Zone5_Trigger2_RedKey_G : MonoBehaviour
{
    [SerializeField] private Animator myAnimationController;
    [SerializeField] private Animator myAnimationController1;
    [SerializeField] private Animator myAnimationController2;
    [SerializeField] private Animator myAnimationController3;
    public AudioSource audiosource;
    public AudioClip collectedSound;
    public MeshRenderer meshrenderer;
    public float text_timer=3f;
    public GameObject gameobject;
    public TextMeshProUGUI textmeshPro; 
    void Start() 
    {GetComponent<TextMeshPro>();
    }   
    void OnTriggerEnter(Collider col)
    {
        GetComponent<AudioSource>().PlayOneShot(collectedSound, 1f);
        audiosource.Play();        
        myAnimationController.SetBool("A_Moving_Up",true);
        myAnimationController1.SetBool("A_Moving_Up",true);
        myAnimationController2.SetBool("A_Moving_Up",true);
        // The door wall uses its own bool, "Wall_Up_Red_Door", while the other three animators
        // share "A_Moving_Up".
        myAnimationController3.SetBool("Wall_Up_Red_Door",true);
        
        gameobject.SetActive(true);
        textmeshPro.SetText("RED DOOR OPENED!");
        this.gameObject.GetComponent<MeshCollider>().enabled=false;
        meshrenderer.enabled=false;
        
        // The 10 s delay keeps this object, and any AudioSource on it, alive for that long after
        // the pickup.
        Destroy(this.gameObject,10);
    }
}
