using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using Photon.Pun; 

/// <summary>
/// Altar that accepts the rune matching RUNE_NAME, takes one from the shared PlayerStats count,
/// opens its walls and shows messages.
/// </summary>
public class rune_altar : MonoBehaviour
{
    bool black_rune_mesh_enabler = true;
    bool yellow_rune_mesh_enabler = true;
    bool brown_rune_mesh_enabler = true;
    bool Green_rune_mesh_enabler = true;
    bool Blue_rune_mesh_enabler = true;
    bool White_rune_mesh_enabler = true;

    /// <summary>
    /// Throttles the failure message: one message, then a 7-second cooldown.
    /// </summary>
    bool time_enabler = true;

    [Header("Rune Graphics")]
    public MeshRenderer black_rune_mesh;
    public MeshRenderer yellow_rune_mesh;
    public MeshRenderer brown_rune_mesh;
    public MeshRenderer Green_rune_mesh;
    public MeshRenderer Blue_rune_mesh;
    public MeshRenderer White_rune_mesh;

    [Header("Rune Basics")]
    public AudioSource audiosource;
    public AudioClip Clip;
    public TextMeshProUGUI Rune_altar_activated_text;
    /// <summary>
    /// Compared exactly with the codes below and shown in messages, so case matters.
    /// </summary>
    [Header("Rune Name: !must write with capital letters!")]
    public string RUNE_NAME;
    public Animator rune_anim_activated;
    private bool rune_altar_enabler;
    public Renderer fireFX_renderer;
    /// <summary>
    /// Starts at 0 and only grows, so the fire begins at brightness 0.
    /// </summary>
    private float FXFIRE_Max;


    [Header("Wall_Up_anim1: A_Wall_Up")]
    public Animator Wall_Up_anim1;
    [Header("Wall_Up_anim1: A_Wall_Down")]
    public Animator Wall_Down_anim2;

    private void Start()
    {
        fireFX_renderer.material.SetFloat("_Brightnessmultiply", FXFIRE_Max);


        //enable rune meshes
        black_rune_mesh_enabler = true;
        yellow_rune_mesh_enabler = true;
        brown_rune_mesh_enabler = true;
        Green_rune_mesh_enabler = true;
        Blue_rune_mesh_enabler = true;
        White_rune_mesh_enabler = true;

        //wall animations triggers
        Wall_Up_anim1.ResetTrigger("A_Wall_Up");
        Wall_Down_anim2.ResetTrigger("A_Wall_Down");
        rune_anim_activated.ResetTrigger("rune_altar_activated_up_down");

    }

    /// <summary>
    /// Once activated, this starts a new brightness coroutine every physics step, so the increments
    /// stack.
    /// </summary>
    void FixedUpdate()
    {
        if (rune_altar_enabler)
        {
            //enables the light to increase in size
            StartCoroutine(Fire_Light_Increase());

            //new values
            fireFX_renderer.material.SetFloat("_Brightnessmultiply", FXFIRE_Max);

        }


    }

    void OnTriggerEnter(Collider other)
    {

        // Several branches can match in one entry only if RUNE_NAME matched them all. Since
        // RUNE_NAME is one fixed string, at most one branch runs.
        if (other.CompareTag("Player"))
        {

            //conditions for searching with the correct rune
            if (PlayerStats.blackrune >= 1 && black_rune_mesh_enabler == true && RUNE_NAME == "NAI")
            {

                rune_altar_enabler = true;

                //disable collider
                gameObject.GetComponent<BoxCollider>().enabled = false;

                black_rune_mesh.enabled = true;

                //reduces runeCounter accordingly -1
                PlayerStats.blackrune -= 1;

                //plays a click sound
                audiosource.Play();


                //plays the animation to get the mesh up
                rune_anim_activated.SetBool("rune_altar_activated_up_down", true);

                //plays wall-down animations
                Wall_Up_anim1.SetBool("A_Wall_Up", true);
                Wall_Down_anim2.SetBool("A_Wall_Down", true);


                //enables the executing of the successfull playertext
                StartCoroutine(rune_altar_activated());

        


                //deactivates the enablers from the other rune_altars
                yellow_rune_mesh_enabler = false;
                brown_rune_mesh_enabler = false;
                Green_rune_mesh_enabler = false;
                Blue_rune_mesh_enabler = false;
                White_rune_mesh_enabler = false;


            }
            //copy of the above
            if (PlayerStats.yellowrune >= 1 && yellow_rune_mesh_enabler == true && RUNE_NAME == "GIB")
            {


                rune_altar_enabler = true;

                //disable collider
                gameObject.GetComponent<BoxCollider>().enabled = false;

                yellow_rune_mesh.enabled = true;

                //removes runes
                PlayerStats.yellowrune -= 1;

                //plays a click sound
                audiosource.Play();

                //plays the animation to get the mesh up
                rune_anim_activated.SetBool("rune_altar_activated_up_down", true);

                //plays wall-down animations
                Wall_Up_anim1.SetBool("A_Wall_Up", true);
                Wall_Down_anim2.SetBool("A_Wall_Down", true);

                // Only the GIB branch plays this extra clip on top of the click.
                audiosource.PlayOneShot(Clip);

                //enables the executing of the successfull playertext
                StartCoroutine(rune_altar_activated());

   

                //deactivates
                black_rune_mesh_enabler = false;
                brown_rune_mesh_enabler = false;
                Green_rune_mesh_enabler = false;
                Blue_rune_mesh_enabler = false;
                White_rune_mesh_enabler = false;

            }

            if (PlayerStats.brownrune >= 1 && brown_rune_mesh_enabler == true && RUNE_NAME == "ONO")
            {


                rune_altar_enabler = true;

                //disable collider
                gameObject.GetComponent<BoxCollider>().enabled = false;

                brown_rune_mesh.enabled = true;

                //removes runes
                PlayerStats.brownrune -= 1;

                //plays a click sound
                audiosource.Play();

                //plays the animation to get the mesh up
                rune_anim_activated.SetBool("rune_altar_activated_up_down", true);

                //plays wall-down animations
                Wall_Up_anim1.SetBool("A_Wall_Up", true);
                Wall_Down_anim2.SetBool("A_Wall_Down", true);

                //enables the executing of the successfull playertext
                StartCoroutine(rune_altar_activated());



                //deactivates
                black_rune_mesh_enabler = false;
                yellow_rune_mesh_enabler = false;
                Green_rune_mesh_enabler = false;
                Blue_rune_mesh_enabler = false;
                White_rune_mesh_enabler = false;

            }
            //copy of the above
            if (PlayerStats.greenrune >= 1 && Green_rune_mesh_enabler == true && RUNE_NAME == "QEL")
            {


                rune_altar_enabler = true;

                //disable collider
                gameObject.GetComponent<BoxCollider>().enabled = false;

                Green_rune_mesh.enabled = true;

                //removes runes
                PlayerStats.greenrune -= 1;

                //plays a click sound
                audiosource.Play();

                //plays the animation to get the mesh up
                rune_anim_activated.SetBool("rune_altar_activated_up_down", true);

                //plays wall-down animations
                Wall_Up_anim1.SetBool("A_Wall_Up", true);
                Wall_Down_anim2.SetBool("A_Wall_Down", true);

                //enables the executing of the successfull playertext
                StartCoroutine(rune_altar_activated());



                //deactivates
                black_rune_mesh_enabler = false;
                yellow_rune_mesh_enabler = false;
                brown_rune_mesh_enabler = false;
                Blue_rune_mesh_enabler = false;
                White_rune_mesh_enabler = false;

             


            }
            //copy of the above
            if (PlayerStats.bluerune >= 1 && Blue_rune_mesh_enabler == true && RUNE_NAME == "ESI")
            {


                rune_altar_enabler = true;

                //disable collider
                gameObject.GetComponent<BoxCollider>().enabled = false;

                Blue_rune_mesh.enabled = true;

                //removes runes
                PlayerStats.bluerune -= 1;

                //plays a click sound
                audiosource.Play();

                //plays the animation to get the mesh up
                rune_anim_activated.SetBool("rune_altar_activated_up_down", true);

                //plays wall-down animations
                Wall_Up_anim1.SetBool("A_Wall_Up", true);
                Wall_Down_anim2.SetBool("A_Wall_Down", true);

                //enables the executing of the successfull playertext
                StartCoroutine(rune_altar_activated());

      

                //deactivates
                black_rune_mesh_enabler = false;
                yellow_rune_mesh_enabler = false;
                brown_rune_mesh_enabler = false;
                Green_rune_mesh_enabler = false;
                White_rune_mesh_enabler = false;

      


            }
            //copy of the above
            if (PlayerStats.whiterune >= 1 && White_rune_mesh_enabler == true && RUNE_NAME == "NOON")
            {


                rune_altar_enabler = true;

                //disable collider
                gameObject.GetComponent<BoxCollider>().enabled = false;

                White_rune_mesh.enabled = true;

                //removes runes
                PlayerStats.whiterune -= 1;

                //plays a click sound
                audiosource.Play();

                //plays the animation to get the mesh up
                rune_anim_activated.SetBool("rune_altar_activated_up_down", true);

                //plays wall-down animations
                Wall_Up_anim1.SetBool("A_Wall_Up", true);
                Wall_Down_anim2.SetBool("A_Wall_Down", true);

                //enables the executing of the successfull playertext
                StartCoroutine(rune_altar_activated());

      

                //deactivates
                black_rune_mesh_enabler = false;
                yellow_rune_mesh_enabler = false;
                brown_rune_mesh_enabler = false;
                Green_rune_mesh_enabler = false;
                Blue_rune_mesh_enabler = false;

              

            }

            //failure message when no matching rune was used
            if (!rune_altar_enabler && time_enabler)
            {


                StartCoroutine(waiter_rune_is_missing());

            }
        }
    }


    //failure Code ex. wrong rune error
    IEnumerator waiter_rune_is_missing()
    {


        // Cleared first so entries during the next 7 seconds do not stack messages.
        time_enabler = false;

        Rune_altar_activated_text.enabled = true;

        Rune_altar_activated_text.text = "YOU DON'T HAVE A " + RUNE_NAME + " RUNE";

        yield return new WaitForSeconds(3);

        Rune_altar_activated_text.enabled = false;

        // Text is hidden after 3 seconds, but re-arming waits 4 more, 7 seconds in total.
        yield return new WaitForSeconds(4);

        time_enabler = true;


    }

    //successfull execution code 
    IEnumerator rune_altar_activated()
    {
  
         Rune_altar_activated_text.enabled = true;

         Rune_altar_activated_text.text = RUNE_NAME + " RUNE ALTAR ACTIVATED";

         yield return new WaitForSeconds(3);

         Rune_altar_activated_text.enabled = false;

    }


    //increases the brightness of the fx_fire light over time
    IEnumerator Fire_Light_Increase()
    {

        // The loop reads the material value, which only changes via FixedUpdate, and adds 0.00001
        // per frame to the field. Reaching 3 takes 300,000 increments spread over all running
        // coroutines.
        while (fireFX_renderer.material.GetFloat("_Brightnessmultiply") <= 3.0f)
        {

            FXFIRE_Max += 0.00001f;

            yield return null;
        }
        

    }

}
