/*
 * Kills the local player who enters the grinder's trigger and runs a timed death screen.
 * OnTriggerEnter disables the trigger, plays the clip and the audio source, and starts waiter.
 * Waiter fades to dark after 0.35 s and calls Die, shows the death text 1.5 s later, and after
 * another 5 s hides the overlay, clears movementBlocker and re-enables the trigger.
 */
using UnityEngine;
using System.Collections;
using TMPro;
using UnityEngine.UI;
using Photon.Pun;

/// <summary>
/// Grinder trap that fires when the local player enters, kills them, and re-arms after about 6.85
/// seconds.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class Trap_Grinder : MonoBehaviour
{

    #region Public Members
    public AudioClip audioClip;
    #endregion

    #region Required Components
    PhotonView PV;
    public Animator animator;
    public BoxCollider trigger_Collider;
    public AudioSource audiosource;
    
    PlayerManager playerManager;

    [SerializeField] private Animator Died_In_Pyramid_AnimationController;
    public GameObject gameobject;
    public TextMeshProUGUI textmeshPro; 

    [SerializeField] private Animator Died_In_Pyramid_Fade_out_animation;
    /// <summary>
    /// Static and shared by all grinders. This class only clears it.
    /// </summary>
    public static int movementBlocker;

    public Image Greyed_out_image;
    #endregion    

    /// <summary>
    /// Both UI elements start hidden; waiter shows them during the death sequence.
    /// </summary>
    void Start()
    {   
        gameobject.SetActive(false);
        Greyed_out_image.gameObject.SetActive(false);
    }

    void OnTriggerEnter(Collider other){

        if(!PlayerController.IsLocalPlayer(other))
        {
            return;
        }
        // The collider is disabled here, again after the coroutine starts, and at the start of
        // waiter. Any one of these keeps the grinder from firing again until waiter re-enables it
        // about 6.85 s later.
        trigger_Collider.enabled=false;
        GetComponent<AudioSource>().PlayOneShot(audioClip);
        StartCoroutine(waiter());
        trigger_Collider.enabled=false;
        audiosource.Play();
    }

    IEnumerator waiter()
    {   
        trigger_Collider.enabled=false;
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
        movementBlocker=0;
        trigger_Collider.enabled=true;
    }

}
