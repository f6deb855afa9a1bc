/*
 * Runs a timed death sequence when the local player's collider enters this trigger. It blocks
 * movement through a shared static flag, applies penalties and shows a death overlay with
 * animations, then hides the overlay and lifts the block. OnTriggerEnter starts the sequence, and
 * waiter steps through it with waits.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Photon.Pun;

public class Spider_Attack : MonoBehaviour
{
    private PhotonView PV;
    private PlayerManager playerManager;
    [SerializeField] private Animator Anim_Attack;
    [SerializeField] private Animator myAnimationController1;
    [SerializeField] private Animator myAnimationController2;
    [SerializeField] private Animator Anim_Speed;
    [SerializeField] private Animator Anim_Hit;
    public GameObject gameobject;
    public TextMeshProUGUI textmeshPro;
    public AudioSource audiosource;
    /// <summary>
    /// Shared by all instances. It is set to 1 on entry and back to 0 when waiter ends, about 9
    /// seconds later with the default 1 second wait (0.7 + 0.3 + 1 + 7).
    /// </summary>
    public static int movementBlocker;
    public Image image;

    void Awake ()
    {
    }
 
    private void OnTriggerEnter(Collider other)
    {
        if (!PlayerController.IsLocalPlayer(other))
        {
            return;
        }
        movementBlocker = 1;
        // Disabling the trigger stops another entry from starting a second sequence. waiter turns
        // it back on after one second.
        gameObject.GetComponent<BoxCollider>().enabled = false;
        StartCoroutine(waiter());
    }

    private IEnumerator waiter()
    {
        Debug.Log("Smoke_Got you!");
        yield return new WaitForSeconds(0.7f);
        audiosource.Play();
        yield return new WaitForSeconds(0.3f);
        PlayerStats.Points = PlayerStats.Points - 10;
        PlayerController.Pistol_Ammo = 0;
        PickupScript.canShootWithPistol = false;
        gameObject.GetComponent<BoxCollider>().enabled = true;
        gameobject.SetActive(true);
        image.gameObject.SetActive(true);
        myAnimationController2.SetBool("Died_Dark_Background", true);

        PlayerManager.LocalInstance.Die();
        yield return new WaitForSeconds(YOU_DIED_Waiting_time);
        textmeshPro.SetText("YOU DIED IN THE PYRAMID...", true);
        myAnimationController1.SetBool("You Died in the Pyramid", true);
        Anim_Attack.SetBool("isAttacking", true);
        yield return new WaitForSeconds(7f);
        gameobject.SetActive(false);
        image.gameObject.SetActive(false);
        movementBlocker = 0;
    }

    [SerializeField] private float YOU_DIED_Waiting_time = 1f;
}
