/*
 * Opens the red door when any collider touches this pickup. It plays the collected clip and the
 * audio source, sets bools on four animators, shows "RED DOOR OPENED!", and hides the mesh and
 * disables the MeshCollider. Waiter then hides the message after text_timer seconds and destroys
 * this object.
 */
using UnityEngine;
using System.Collections;
using TMPro;

public class Zone5_Trigger1_G : MonoBehaviour
{
    [SerializeField] private Animator myAnimationController;
    [SerializeField] private Animator myAnimationController1;
    [SerializeField] private Animator myAnimationController2;
    [SerializeField] private Animator myAnimationController3;
    public AudioSource audiosource;
    public AudioClip collectedSound;
    public MeshRenderer meshrenderer;
    /// <summary>
    /// Seconds the message stays visible before waiter hides it and destroys the object. The
    /// default is 3.
    /// </summary>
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
        myAnimationController.SetBool("7_1",true);
        myAnimationController1.SetBool("7_2",true);
        myAnimationController2.SetBool("7_3",true);
        // The fourth animator uses the same "7_1" bool as the first.
        myAnimationController3.SetBool("7_1",true);
        gameobject.SetActive(true);
        textmeshPro.SetText("RED DOOR OPENED!");
        this.gameObject.GetComponent<MeshCollider>().enabled=false;
        meshrenderer.enabled=false;
        Debug.Log("?");
        
        StartCoroutine(waiter());

    }
     IEnumerator waiter()
    {
        yield return new WaitForSeconds(text_timer);
        gameobject.SetActive(false); 
        // The message object is switched off first, because destroying this object also ends the
        // coroutine.
        Destroy(this.gameObject);
    }
}
