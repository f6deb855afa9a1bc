/*
 * Holds references to the menu texts and button images, and on Awake sets the animator bool that
 * plays the start text fade-in.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class Game_start_text_fade_in : MonoBehaviour
{
    public Animator animator;


    public TextMeshProUGUI Play_text;

    public TextMeshProUGUI Option_text;

    public TextMeshProUGUI Back_text;

    public Image PlayButton;


    public Image Option;

    public Image Back;



    void Awake()
    {

        animator.SetBool("Game_start_text_fade_in", true);



    }




}
