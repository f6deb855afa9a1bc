/*
 * Moves a CharacterController from input. Each frame it checks for ground with a sphere at
 * groundCheck, moves horizontally at speed, applies jump and gravity through a separate vertical
 * velocity, and plays footsteps. LeftShift scales speed, and C changes the controller height to
 * crouch.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    public CharacterController controller;
    public static float startpos;
    public float speed = 4f;
    public float gravity = -9.81f;
    public float jumpHeight = 1f;

    public Transform groundCheck;
    public float groundDistance = 0.4f;
    public LayerMask groundMask;

    Vector3 velocity;

    bool isGrounded;

    [SerializeField] float timer;
    [SerializeField] bool isWalking;
    [SerializeField] SoundManager soundGenerator;
    [SerializeField] float footSteptimer;

    public AudioClip Jump01;
    public AudioClip Jump02;
    public AudioClip Jump03;

    public float originalHeight;
    public float reducedHeight;

    // Start is called before the first frame update
    void Start()
    {
        soundGenerator = GetComponent<SoundManager>();
    }

    // Update is called once per frame
    void Update()
    {
        Move();

        if (Input.GetKeyDown(KeyCode.C)){
            Crouch();
            Debug.Log("C_down");
        }
        else if (Input.GetKeyUp(KeyCode.C)){
            GoUp();
            Debug.Log("C_up");
        }
        
    }

    void Move()
    {
        isGrounded = Physics.CheckSphere(groundCheck.position, groundDistance, groundMask);
        if (isGrounded && velocity.y < 0)
        {
            // Resets the accumulated fall speed on landing to a small downward value, so the
            // controller stays pressed to the ground.
            velocity.y = -2f;
        }

        float x = Input.GetAxis("Horizontal");
        float z = Input.GetAxis("Vertical");

        Vector3 move = transform.right * x + transform.forward * z;

        controller.Move(move * speed * Time.deltaTime);

        //Playing Footstep Sounds
        PlayFootSound();

        if (Input.GetButtonDown("Jump") && isGrounded)
        {
            // Launch speed for the chosen height, v = √(2·h·|g|): jumpHeight 1 and gravity -9.81
            // give about 4.43 units/s.
            velocity.y = Mathf.Sqrt(jumpHeight * -2f * gravity);
        }

        // Gravity is added each frame and applied in a second Move, separate from the horizontal
        // one.
        velocity.y += gravity * Time.deltaTime;

        controller.Move(velocity * Time.deltaTime);


        if (Input.GetKeyDown(KeyCode.LeftShift))
        {
            // Press and release scale by the same factor, taking speed from 4 to 16 and back to 4.
            speed *= 4;
        }
        else if (Input.GetKeyUp(KeyCode.LeftShift))
        {
            speed /= 4;
        }

    }


    void Crouch(){
        controller.height = reducedHeight;
    }
    void GoUp(){
        controller.height = originalHeight;
    }

    void PlayFootSound(){
        if (controller.velocity.x > 0 || controller.velocity.x < 0 || controller.velocity.z < 0 || controller.velocity.z > 0){
            // isWalking must start true for any step to play; the coroutine clears it, plays a
            // clip and sets it true again after footSteptimer seconds.
            if (isWalking){
                StartCoroutine("PlayStepSound", footSteptimer);
            }
        }
    }

    IEnumerator PlayStepSound(float timer){
        // Range 0 to 4 inclusive, so footStepSounds needs at least five clips.
        int i = Random.Range(0, 5);
        soundGenerator.audiosource.clip = soundGenerator.footStepSounds[i];
        soundGenerator.audiosource.Play();
        isWalking = false;
        yield return new WaitForSeconds(timer);
        isWalking = true;
    }

}
