/*
 * Kills the local player who steps into the trap, using a timed death sequence with no defense-key
 * check. OnTriggerEnter chooses the direction trigger from onTriggerEnterParameterName, disables
 * the collider and starts waiter. Waiter sets the shared KillingObject.movementBlocker to 1 for
 * the sequence and back to 0 at the end, then re-arms the collider about 6.85 s after entry.
 * OnTriggerExit sets "Close" on the animator.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Collections;
using Photon.Pun;

//<summary> Plays an animation by setting a trigger parameter when the player collider overlaps the trigger collider. </summary>

[RequireComponent(typeof(AudioSource))]
public class Trap_Floor_Spike : MonoBehaviour
{
#region Public Members
    public AudioClip audioClip;

    /// <summary>
    /// Must match "Floor", "Ceiling" or "Wall" exactly. Other values make OnTriggerEnter do
    /// nothing.
    /// </summary>
    public string onTriggerEnterParameterName;
    
    public string onTriggerExitParameterName;
#endregion

    public Animator animator;
    void Start()
    {
        // Uses an Animator on the same GameObject if the field is empty. If none is found, it logs
        // an error and hides the death text and the overlay.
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

    void OnTriggerEnter(Collider other)
    {
        // Only the local player's collider counts, so each client runs the death sequence for its
        // own player.
        if(!PlayerController.IsLocalPlayer(other))
        {
            return;
        }
        if(onTriggerEnterParameterName == "Floor")//checks if the trigger to open is floor
        {       
            // Disabled first so overlap events during the sequence cannot stack coroutines. Waiter
            // disables it again and re-enables it at the end.
            trigger_Collider.enabled=false;
            animator.SetTrigger("Floor");
            animator.SetTrigger("Open");
            GetComponent<AudioSource>().PlayOneShot(audioClip);
            StartCoroutine(waiter());
            audiosource.Play();
        }

        if( onTriggerEnterParameterName == "Ceiling")//checks if the trigger to open is ceiling
        {       
            trigger_Collider.enabled=false;
            animator.SetTrigger("Ceiling");
            animator.SetTrigger("Open"); 
            GetComponent<AudioSource>().PlayOneShot(audioClip);
            StartCoroutine(waiter());
            audiosource.Play();
        }

        if( onTriggerEnterParameterName == "Wall")//checks if the trigger to open is wall
        {       
            trigger_Collider.enabled=false;
            animator.SetTrigger("Wall");
            animator.SetTrigger("Open"); 
            GetComponent<AudioSource>().PlayOneShot(audioClip);
            StartCoroutine(waiter());
            audiosource.Play();
        }  
    }
    
     
    
    IEnumerator waiter()
    {   
        // This is KillingObject's static flag, so this trap and KillingObject share a single
        // movement block.
        KillingObject.movementBlocker=1;
        trigger_Collider.enabled=false;
        
        // Timeline from entry: 0.35 s to the fade and the Die call, 1.5 s more to the text, then 5
        // s more to the reset, which is 6.85 s in total.
        yield return new WaitForSeconds(0.35f);
        Greyed_out_image.gameObject.SetActive(true);        
        Died_In_Pyramid_Fade_out_animation.SetBool("Died_Dark_Background",true);
        PlayerManager.LocalInstance.Die();
        yield return new WaitForSeconds(1.5f);
        
        gameobject.SetActive(true);
        
        textmeshPro.SetText("YOU DIED IN THE PYRAMID...");
        Died_In_Pyramid_AnimationController.SetBool("You Died in the Pyramid",true);
        
        yield return new WaitForSeconds(5f);
          
        gameobject.SetActive(false);  
        Greyed_out_image.gameObject.SetActive(false);
        KillingObject.movementBlocker=0;
        animator.SetTrigger(onTriggerExitParameterName);
        // Clears "Open" in case the animator has not consumed it, so it cannot fire later.
        animator.ResetTrigger("Open");   
        trigger_Collider.enabled=true;
    }
     
    void OnTriggerExit(Collider other)
    {   if(onTriggerExitParameterName != null)
        {
          animator.SetTrigger("Close");
          GetComponent<AudioSource>().PlayOneShot(audioClip);
        }
    }
    PhotonView PV;
    PlayerManager playerManager;

    [SerializeField] private Animator Died_In_Pyramid_AnimationController;
    [SerializeField] private Animator Died_In_Pyramid_Fade_out_animation;
    public GameObject gameobject;
    public BoxCollider trigger_Collider;
    public TextMeshProUGUI textmeshPro; 
    public AudioSource audiosource;
    public Image Greyed_out_image;
}
