/*
 * Raises a ceiling and a wall by setting two animator bools, and plays a sound, the first time a
 * Player-tagged collider enters this box trigger.
 */
using UnityEngine;
using Photon.Pun;

public class Ceiling_up : MonoBehaviour
{

    [SerializeField] private Animator myAnimationController;
    [SerializeField] private Animator myAnimationController1;


    public AudioSource audiosource;



    // Start is called before the first frame update
    void Start()
    {

        gameObject.GetComponent<BoxCollider>().enabled = true;

        myAnimationController.ResetTrigger("Ceiling_Up");

        myAnimationController1.ResetTrigger("Quick_Wall_Up");

    }

    void OnTriggerEnter(Collider other)
    {


        if (other.CompareTag("Player"))
        {

            myAnimationController.SetBool("Ceiling_Up", true);
            myAnimationController1.SetBool("Quick_Wall_Up", true);

            audiosource.Play();

            // Turning the collider off stops later entries from replaying the sound and animations
            // until Start runs again.
            gameObject.GetComponent<BoxCollider>().enabled = false;

        }


    }

}
