/*
 * Each frame copies the static PlayerController.IsMoving flag into the torch animator's
 * IsMoving_Torch bool, so the torch animation follows the player's movement state.
 */
using UnityEngine;

public class Torch_Moving : MonoBehaviour

{
    [SerializeField] private Animator myAnimationController;


    private void Update()
    {
        //Anim Torch_Moving
        if (PlayerController.IsMoving == true)
        {

            myAnimationController.SetBool("IsMoving_Torch", true);


        }

        if (PlayerController.IsMoving == false)
        {
            myAnimationController.SetBool("IsMoving_Torch", false);

        }


    }





}
