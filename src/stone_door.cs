/*
 * Lowers a stone door once, on this client only. The first collider entry sets "A_Wall_Down",
 * plays the sound and disables the BoxCollider, which Start turns back on.
 */
using UnityEngine;
using Photon.Pun;

public class stone_door : MonoBehaviour
{
    [SerializeField] private Animator animator1;
    public AudioSource audiosource;
    private void Start()
    {   animator1.ResetTrigger("A_Wall_Down"); 
        this.gameObject.GetComponent<BoxCollider>().enabled=true;
    }
    void OnTriggerEnter(Collider other)
    {       
        animator1.SetBool("A_Wall_Down",true);
        audiosource.Play();
        this.gameObject.GetComponent<BoxCollider>().enabled=false; 
    }
}
