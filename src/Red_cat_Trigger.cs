    /*
     * When any collider enters, plays the audio source and sets the "6_1_Moving_Wall" bool on the
     * first animator. There is no check on who entered, and the trigger stays enabled, so every
     * entry repeats this.
     */
    using UnityEngine;

    public class Red_cat_Trigger : MonoBehaviour
    {
        [SerializeField] private Animator myAnimationController;
        [SerializeField] private Animator myAnimationController1;
        public AudioSource audiosource;
        private void Start()
        {
            
        }
        void OnTriggerEnter(Collider other)
        {   
            audiosource.Play();
            Debug.Log("Trigger5");
            myAnimationController.SetBool("6_1_Moving_Wall",true);
            
            
        }

    }
