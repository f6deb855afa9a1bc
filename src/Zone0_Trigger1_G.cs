/*
 * Raises a wall once. The first collider to enter plays the sound, sets "A_Wall_Up" on animator1
 * and disables this BoxCollider. Start turns the collider back on and resets the trigger of the
 * same name.
 */
using UnityEngine;

public class Zone0_Trigger1_G : MonoBehaviour
{
    [SerializeField] private Animator animator1;
    AudioSource audiosource;
    private void Start()
    {   
        audiosource = GetComponent<AudioSource>();
        this.gameObject.GetComponent<BoxCollider>().enabled=true;
        animator1.ResetTrigger("A_Wall_Up"); 
    }
    void OnTriggerEnter(Collider other)
    {
        audiosource.Play();
        animator1.SetBool("A_Wall_Up",true);
        this.gameObject.GetComponent<BoxCollider>().enabled=false; 
    }
}
