/*
 * Kills the local player on contact and plays a death screen. OnTriggerEnter sets the static
 * movementBlocker to 1, disables this object's BoxCollider and starts waiter. Waiter shows the
 * overlay and text, calls Die, clears movementBlocker after 7 s, and re-enables the collider 10 s
 * after that.
 */
using UnityEngine;
using System.Collections;
using TMPro;
using UnityEngine.UI;
using Photon.Pun;

public class KillingObject : MonoBehaviourPunCallbacks //<summery>When collided the player recives the Die() command </summery>
{
        private PhotonView PV;
        /// <summary>
        /// Static and shared across classes: Trap_Floor_Spike also writes
        /// KillingObject.movementBlocker.
        /// </summary>
        public static int movementBlocker;
        [Header("Die_Dark_Stuff")]
        [SerializeField] private Animator Died_Dark_Background_anim;
        public Image image;
        
        [Header("You_Died_inPyramid stuff")]
        [SerializeField] private Animator YouDied_inPyramid_anim;
        public GameObject gameobject;
        public TextMeshProUGUI textmeshPro; 
        public AudioSource audiosource;
        void OnTriggerEnter(Collider other)
        {   if(!PlayerController.IsLocalPlayer(other))
            {
                // Other players' colliders are ignored, so each client only kills and blocks its
                // own player.
                return;
            }
            movementBlocker=1;  
            StartCoroutine(waiter());
            this.gameObject.GetComponent<BoxCollider>().enabled=false;
        } 
        IEnumerator waiter()
        {   audiosource.Play();
            gameobject.SetActive(true);
            image.gameObject.SetActive(true);
            Died_Dark_Background_anim.SetBool("Died_Dark_Background",true);
            
            textmeshPro.SetText("YOU DIED IN THE PYRAMID...");
            YouDied_inPyramid_anim.SetBool("You Died in the Pyramid",true);
            PlayerManager.LocalInstance.Die();
            yield return new WaitForSeconds(7f);  
            gameobject.SetActive(false); 
            image.gameObject.SetActive(false);    
          
            movementBlocker=0;
            // The full cooldown is 17 s from entry (7 s plus 10 s) before the trap can fire again.
            yield return new WaitForSeconds(10f);
            this.gameObject.GetComponent<BoxCollider>().enabled=true;
            
        }
}
