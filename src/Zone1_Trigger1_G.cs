/*
 * Opens three walls for the room when a collider enters, and plays a door sound picked at random.
 * Start arms the trigger and clears the animator triggers. The RPC lowers two walls, raises one
 * and disables the BoxCollider on every client.
 */
using System.Collections.Generic;
using UnityEngine;
using Photon.Pun;

public class Zone1_Trigger1_G: MonoBehaviourPunCallbacks
{
    [SerializeField] private Animator animator1;
    [SerializeField] private Animator animator2;
    [SerializeField] private Animator animator3;
    public List<AudioClip> doorOpenSounds = new List<AudioClip>();
    public AudioSource audiosource;
    public GameObject gameobject;

    public PhotonView PV;

    private void Start()
    {
        // This replaces the AudioSource assigned in the Inspector with the one on this GameObject.
        audiosource = GetComponent<AudioSource>();
        gameObject.GetComponent<BoxCollider>().enabled = true;
        animator1.ResetTrigger("A_Wall_Down");
        animator2.ResetTrigger("A_Wall_Down");
        animator3.ResetTrigger("A_Wall_Up");
    }

    

        private void OnTriggerEnter(Collider other)
        {
            PV.RPC("TRIGGER1", RpcTarget.All);
            // Integer Random.Range excludes its upper bound, so randIndex is 0 or 1 and
            // doorOpenSounds needs at least two clips. The clip is picked and played only on this
            // client; it is not sent with the RPC.
            int randIndex = Random.Range(0, 2);
            audiosource.clip = doorOpenSounds[randIndex];
            audiosource.Play();
        }
    

    
    [PunRPC]
    public void TRIGGER1()
    {
            animator1.SetBool("A_Wall_Down", true);
            animator2.SetBool("A_Wall_Down", true);
            animator3.SetBool("A_Wall_Up", true);
            gameObject.GetComponent<BoxCollider>().enabled = false;
    }
}
