/*
 * Raises a wall and plays a sound locally whenever any collider enters. Nothing is sent over the
 * network and the collider stays active, so repeated entries replay the sound.
 */
using UnityEngine;
using Photon.Pun;

public class Zone1_Trigger29_G : MonoBehaviourPunCallbacks
{

    [SerializeField] private Animator animator;
    public AudioSource audiosource;


    // Start is called before the first frame update
    void Start()
    {

        animator.ResetTrigger("A_Wall_Up");


    }

    private void OnTriggerEnter(Collider other)
    {
        audiosource.Play();
        animator.SetBool("A_Wall_Up", true);

    }

}
