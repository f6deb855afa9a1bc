/*
 * Raises a wall once, but only after Zone0_Trigger3_G has set its static tutorial_key. Earlier
 * entries are ignored, and the BoxCollider stays on so a later entry can still fire it.
 */
using UnityEngine;

public class Zone0_Trigger2_G : MonoBehaviour
{
    [SerializeField] private Animator animator1;
    public AudioSource audiosource;
    private void Start()
    {   animator1.ResetTrigger("A_Wall_Up"); 
        this.gameObject.GetComponent<BoxCollider>().enabled=true;
    }
    void OnTriggerEnter(Collider other)
    {   if (Zone0_Trigger3_G.tutorial_key)
        {
            audiosource.Play();
            animator1.SetBool("A_Wall_Up",true);
            this.gameObject.GetComponent<BoxCollider>().enabled=false; 
        }
        
    }
}
