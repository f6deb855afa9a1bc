/*
 * Lowers a wall when a collider enters by calling the RPC method directly, so it runs only on this
 * client and nothing is sent to the room. The collider stays enabled.
 */
using UnityEngine;
using Photon.Pun;

public class Zone1_Trigger4_G : MonoBehaviour
{
    [SerializeField] private Animator animator1;

    // Start is called before the first frame update
    void Start()
    {
        animator1.ResetTrigger("A_Wall_Down");
    }
        private void OnTriggerEnter(Collider other)
        {
            TRIGGER4();
        }

        
        [PunRPC]
        public void TRIGGER4()
        {
            animator1.SetBool("A_Wall_Down", true);
        }
    }
