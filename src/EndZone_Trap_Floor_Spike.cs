/*
 * Kills the local player who steps into a trap, unless the static
 * END_DOOR_TABLETS.end_trap_defense_key equals 1. OnTriggerEnter picks the animator triggers from
 * onTriggerEnterParameterName, disables the trigger collider, plays the sounds and starts waiter.
 * Waiter runs a timed death sequence: a dark fade and Die on the local PlayerManager after 0.35 s,
 * the death text 1.5 s later, and 5 s after that it hides the overlay, sets the exit trigger and
 * re-arms the collider. Start must find an Animator first, either from the field or from the same
 * GameObject.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Collections;
using Photon.Pun;

//<summary> Plays an animation by setting a trigger parameter when the player collider overlaps the trigger collider. </summary>

[RequireComponent(typeof(AudioSource))]
public class EndZone_Trap_Floor_Spike : MonoBehaviour
{
    #region Public Members
    /// <summary>
    /// One-shot clip played through the required AudioSource on this object, in addition to the
    /// separate audiosource field, when the trap fires.
    /// </summary>
    public AudioClip audioClip;

    /// <summary>
    /// Must be exactly "Floor", "Ceiling" or "Wall" (case-sensitive). Any other value makes
    /// OnTriggerEnter do nothing.
    /// </summary>
    public string onTriggerEnterParameterName;
    
    /// <summary>
    /// Trigger that waiter sets at the end of the sequence to bring the trap animation back.
    /// </summary>
    public string onTriggerExitParameterName;
    #endregion

    public Animator animator;
    void Start()
    {
        // Falls back to an Animator on the same GameObject. If there is none, it logs an error and
        // hides the death text object and the grey overlay.
        if(animator == null)
        {
            animator = GetComponent<Animator>();         
            
            if(animator == null)
            {
                Debug.LogError("No animator component on this script!", gameObject);
                gameobject.SetActive(false);
                Greyed_out_image.gameObject.SetActive(false);
            }
        }
    }

    void OnTriggerEnter(Collider other)// once the end trap defense key is set, no more traps are triggered even if the player collides with them
    {
        // The defense key value of 1 switches off every trap of this class. Colliders that are not
        // the local player are ignored, so each client only runs the death sequence for its own
        // player.
        if(END_DOOR_TABLETS.end_trap_defense_key==1 || !PlayerController.IsLocalPlayer(other))
        {
           return;
        }
        // A key value other than 0 or 1 also leaves the trap idle, because neither check matches.
        if(END_DOOR_TABLETS.end_trap_defense_key==0)
        {
            if(onTriggerEnterParameterName == "Floor")//checks if the trigger to open is floor
            {   
                // The collider is disabled before the coroutine starts, so further overlaps during
                // the roughly 6.85 s sequence cannot start a second one.
                trigger_Collider.enabled=false;
                // The direction trigger and "Open" are set in the same frame. Waiter resets "Open"
                // again at the end.
                animator.SetTrigger("Floor");
                animator.SetTrigger("Open");
                GetComponent<AudioSource>().PlayOneShot(audioClip);
                StartCoroutine(waiter());
                audiosource.Play();
            }

            if(onTriggerEnterParameterName == "Ceiling")//checks if the trigger to open is ceiling
            {   
                trigger_Collider.enabled=false;
                animator.SetTrigger("Ceiling");
                animator.SetTrigger("Open"); 
                GetComponent<AudioSource>().PlayOneShot(audioClip);
                StartCoroutine(waiter());
                audiosource.Play();
            }

            if(onTriggerEnterParameterName == "Wall")//checks if the trigger to open is wall
            {   
                trigger_Collider.enabled=false;
                animator.SetTrigger("Wall");
                animator.SetTrigger("Open"); 
                GetComponent<AudioSource>().PlayOneShot(audioClip);
                StartCoroutine(waiter());
                audiosource.Play();
            }  
        }
    }
    
    
    
    IEnumerator waiter()
    {   
        trigger_Collider.enabled=false;
        // Timeline from entry: 0.35 s to the fade and the Die call, 1.5 s more to the text, then 5
        // s more to the reset. That is 6.85 s in total before the trap can fire again.
        yield return new WaitForSeconds(0.35f);
        Greyed_out_image.gameObject.SetActive(true);
        Died_In_Pyramid_Fade_out_animation.SetBool("Died_Dark_Background",true);
        PlayerManager.LocalInstance.Die();//Die
        yield return new WaitForSeconds(1.5f);
        
        gameobject.SetActive(true);
        
        textmeshPro.SetText("YOU DIED IN THE PYRAMID...");
        Died_In_Pyramid_AnimationController.SetBool("You Died in the Pyramid",true);
        
        yield return new WaitForSeconds(5f);  
        gameobject.SetActive(false); 
        Greyed_out_image.gameObject.SetActive(false);           
        // The field is static, so clearing it here affects every instance of this class.
        movementBlocker=0;
        animator.SetTrigger(onTriggerExitParameterName);
        animator.ResetTrigger("Open");   
        // Re-arming is the last step, so the trap stays off until the animation triggers have been
        // reset.
        trigger_Collider.enabled=true;
    }
    
    /// <summary>
    /// Leaving the trigger has no effect; all reset work happens in waiter.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
    }

    
    private PhotonView PV;
    private PlayerManager playerManager;

    [SerializeField] private Animator Died_In_Pyramid_AnimationController;
    [SerializeField] private Animator Died_In_Pyramid_Fade_out_animation;
    /// <summary>
    /// Death-message object. Start hides it when no Animator is found, and waiter shows it and
    /// hides it again.
    /// </summary>
    public GameObject gameobject;
    public BoxCollider trigger_Collider;
    public TextMeshProUGUI textmeshPro; 
    public AudioSource audiosource;
    /// <summary>
    /// Static and shared by all instances. This class only ever sets it to 0.
    /// </summary>
    public static int movementBlocker;
    public Image Greyed_out_image;

}
