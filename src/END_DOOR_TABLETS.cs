/*
 * Watches the full-cat counters of six head classes and, once their total reaches three, shows a
 * one-time announcement and lets this object's trigger raise the cats and a wall. Update polls
 * GameCanWin every frame. The static end_trap_defense_key lets the announcement coroutine start
 * only once per scene load, because Start puts it back to 0. Entering the trigger with the total
 * at three or more starts a separate timed sequence that drives two Animators and a sound.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class END_DOOR_TABLETS : MonoBehaviour
{
    [SerializeField]
    private Animator Cats_Go_Up;

    [SerializeField]
    private Animator ALL_KEY_COLLECTED;

    public AudioSource audiosource;

    public GameObject gameobject;

    public TMPro.TextMeshProUGUI textmeshPro;

    /// <summary>
    /// Static, so every instance shares it. 0 means the announcement has not run yet and 1 means it
    /// has.
    /// </summary>
    public static int end_trap_defense_key = 0;

    // Start is called before the first frame update
    void Start()
    {
        GetComponent<TMPro.TextMeshPro>();
        end_trap_defense_key = 0;

        Cats_Go_Up.ResetTrigger("CATS_UP");
        ALL_KEY_COLLECTED.ResetTrigger("A_Wall_Up");
    }

    // Update is called once per frame
    void Update()
    {
        // Runs each frame; waiter1 starts only once, while end_trap_defense_key is still 0.
        GameCanWin();
    }
    //if at least three full cats are collected
    public void GameCanWin()
    {

        if (Topaz_Cat_Head.FULL_TOPAZ_CAT_COLLECTED + Rubin_Cat_Head.FULL_RUBIN_CAT_COLLECTED + Emerald_Cat_Head.FULL_EMERALD_CAT_COLLECTED + Sapphire_Cat_Head.FULL_SAPPHIRE_CAT_COLLECTED + Gold_Cat_Head.FULL_GOLD_CAT_COLLECTED + Diamond_Cat_Head.FULL_DIAMOND_CAT_COLLECTED >= 3 && end_trap_defense_key == 0)
        {
            StartCoroutine(waiter1());
        }
    }
    IEnumerator waiter1()
    {
        // This is set before the first yield. StartCoroutine runs a coroutine up to its first
        // yield at once, so the next frame's GameCanWin already sees 1 and does not start a second
        // copy.
        end_trap_defense_key = 1;
        yield return new WaitForSeconds(1f);
        gameobject.SetActive(true);
        textmeshPro.text = "ALL CATS COLLECTED!\nREACH END GOAL BEFORE THE OTHER PLAYERS!";

        yield return new WaitForSeconds(4.5f);
        gameobject.SetActive(false);
    }
    void OnTriggerEnter(Collider other)
    {
        // There is no tag check here. Any collider entering the trigger starts the sequence once
        // the total is at least three, and each entry starts another copy.
        if (Topaz_Cat_Head.FULL_TOPAZ_CAT_COLLECTED + Rubin_Cat_Head.FULL_RUBIN_CAT_COLLECTED + Emerald_Cat_Head.FULL_EMERALD_CAT_COLLECTED + Sapphire_Cat_Head.FULL_SAPPHIRE_CAT_COLLECTED + Gold_Cat_Head.FULL_GOLD_CAT_COLLECTED + Diamond_Cat_Head.FULL_DIAMOND_CAT_COLLECTED >= 3)
        {
            StartCoroutine(RaiseCatsAndWall());
        }
    }
    IEnumerator RaiseCatsAndWall()
    {
        // Animator parameters change at 2 s and 5 s after entry. The sound plays together with the
        // wall.
        yield return new WaitForSeconds(2f);
        Cats_Go_Up.SetBool("CATS_UP", true);
        yield return new WaitForSeconds(3f);
        audiosource.Play();
        ALL_KEY_COLLECTED.SetBool("A_Wall_Up", true);
    }
}
