/*
 * Moves four walls when any collider enters, raising two and lowering two, and plays a sound.
 * Start clears all four animator triggers first. TRIGGER5 is marked as an RPC but is called
 * directly, so it runs only on the client where the entry happened. No collider is disabled, so
 * each entry runs it again.
 */
using UnityEngine;
using Photon.Pun;

public class Zone1_Trigger5_G_KEY : MonoBehaviour
{
    [Header("Second_anim // belelógott a fenti falba")]
    [SerializeField] private Animator animator0;
    public GameObject gameobject;

    [Header("")]
    [SerializeField] private Animator animator1;
    [SerializeField] private Animator animator2;
    [SerializeField] private Animator animator3;

    public AudioSource audiosource;


    private void Start()
    {
        animator0.ResetTrigger("A_Wall_Up");
        animator1.ResetTrigger("A_Wall_Down");
        animator2.ResetTrigger("A_Wall_Down");
        animator3.ResetTrigger("A_Wall_Up");
    }

    void OnTriggerEnter(Collider col)
    {
        TRIGGER5();
    }


    [PunRPC]

    public void TRIGGER5()
    {
        audiosource.Play();
        animator0.SetBool("A_Wall_Up", true);
        animator1.SetBool("A_Wall_Down", true);
        animator2.SetBool("A_Wall_Down", true);
        animator3.SetBool("A_Wall_Up", true);
    }
}
