/*
 * Runs a single-player match clock and its closing countdown. The static secondsLeft1 starts at
 * 1200 seconds and is shared with the pickups that add time; Update shows it as m:ss while
 * _enabler is set. Once the clock falls to 11 or below, or the player arms the trigger, the
 * display switches to a whole-second countdown in secondsLeft. TimerTake ticks that countdown one
 * second per coroutine, and takingAway keeps Update from stacking ticks. At zero the end zone
 * animates and the single-player score scene loads.
 */
using Photon.Pun;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
 
public class EndGame : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// Static, so Green_Seconds and Red_Seconds can add time directly. Start resets it to 1200.
    /// </summary>
    public static float secondsLeft1 = 1200f;
    public Collider C_ollider1;
    public Collider C_ollider2;
    public Collider C_ollider3;
    public Collider C_ollider4;
    /// <summary>
    /// Multiplier that turns whole seconds left into the end counter's alpha; for example, 10 s
    /// gives 200.
    /// </summary>
    private int secondsLeft_Color = 20;
    /// <summary>
    /// True while Update should run down secondsLeft1. TimerTake also flips it, and clearing it
    /// lets Update start the next tick.
    /// </summary>
    private bool _enabler = true;

    public Animator greyFade_in;
    public Animator anim;

    [Header("END TIME COUNTER")]
    public TMPro.TextMeshProUGUI end_counter_text;
    public GameObject end_game_counter;
    /// <summary>
    /// End countdown in whole seconds, set in the Inspector. Each TimerTake tick lowers it by one.
    /// </summary>
    public int secondsLeft;
    /// <summary>
    /// True while a TimerTake tick is waiting out its second, so Update does not start another.
    /// </summary>
    bool takingAway = false;

    [Header("BASE COUNTER")]

    public TMPro.TextMeshProUGUI base_counter_text;
    [SerializeField] GameObject Base_counter_display;
    bool takingAway_2 = false;
    /// <summary>
    /// Set by the trigger. It allows ticks while secondsLeft is positive, even before the main
    /// clock reaches 11.
    /// </summary>
    bool startingCounter = false;
    PlayerManager _playermanager;
    public AudioSource countdown_bep;
    bool countdown_bep_enabler = false;
    public AudioClip audioclip1;

    // Start is called before the first frame update
    void Start()
    {
        countdown_bep_enabler = false;
        end_game_counter.SetActive(true);
        Base_counter_display.SetActive(true);


        _enabler = true;
        takingAway = false;
        // Starting timer at 20 minutes
        // (20 * 60) = 1200 seconds
        secondsLeft1 = 1200;
    }

    // Update is called once per frame
    void Update()
    {
        if (_enabler)
        {
            //STARTING TIMER STUFF
            secondsLeft1 -= Time.deltaTime;
            // Example: 125.7 s gives minutes 2 and seconds floor(5.7) = 5, shown as 2:05.
            int minutes = Mathf.FloorToInt(secondsLeft1 / 60);
            int seconds = Mathf.FloorToInt(secondsLeft1 - minutes * 60);
            string timerText = string.Format("{0:0}:{1:00}", minutes, seconds);
            Base_counter_display.GetComponent<TextMeshProUGUI>().text = timerText;
        }
        //Switches to the end counter when the timer is <= 11
        if (secondsLeft1 <= 11 && true)
        {
            // Once the clock is at 11 or below, this block runs every frame and clears _enabler
            // again, even after TimerTake has set it.
            _enabler = false;
            Base_counter_display.SetActive(false);

            end_game_counter.SetActive(true);
            base_counter_text.color = new Color32(0, 0, 0, 0);
            greyFade_in.SetBool("Times_Up_Grey_fade_in", true);
        }

        // Starts a tick when none is pending and either the trigger has armed the counter with
        // seconds left or the main clock is stopped. Each tick ends with _enabler false, so the
        // ticks chain one per second.
        if (!takingAway && (secondsLeft > 0 && startingCounter || !_enabler))
        {
            if (!takingAway)
            {
                
                Base_counter_display.SetActive(false);

                end_game_counter.SetActive(true);
                base_counter_text.color = new Color32(0, 0, 0, 0);
                StartCoroutine(TimerTake());
                //Fade-in/out of the timer at end-game
                end_counter_text.color = new Color32(241, 132, 0, (byte)(secondsLeft * secondsLeft_Color));
                Debug.Log(Base_counter_display);
            }
        }

    }
    void OnTriggerEnter(Collider other)
    {
        // Room number 0 arms the countdown and enables the four colliders. A higher number goes
        // straight to the multiplayer score scene.
        if (other.CompareTag("Player") && Launcher.myNumberInRoom == 0)
        {
            end_game_counter.gameObject.SetActive(true);
            startingCounter = true;
            countdown_bep.Play();
            C_ollider1.enabled = true;
            C_ollider2.enabled = true;
            C_ollider3.enabled = true;
            C_ollider4.enabled = true;
        }
        if (other.CompareTag("Player") && Launcher.myNumberInRoom > 0)
        {
            SceneManager.LoadScene("ScoreMenu_MultiPlayer");
        }
    }
    IEnumerator TimerTake()
    {

        // The beep is tied to the last stretch of the main clock. CountDown_Beeper lets it sound
        // once.
        if (secondsLeft1 <= 11)
        {
            CountDown_Beeper();
        }

        startingCounter = true;

        _enabler = true;
        // Setting takingAway before the wait stops Update from starting another tick during this
        // second.
        takingAway = true;
        Debug.Log(Base_counter_display + " ...?");
        yield return new WaitForSeconds(1f);
        secondsLeft--;
        if (secondsLeft < 10)
        {
            // Pads single digits, so 7 shows as 00:07 and 12 as 00:12.
            end_game_counter.GetComponent<TextMeshProUGUI>().text = "00:0" + secondsLeft.ToString();
        }
        else
        {
            end_game_counter.GetComponent<TextMeshProUGUI>().text = "00:" + secondsLeft.ToString();
        }
        takingAway = false;

        // Clearing _enabler makes the next frame's Update start the following tick.
        _enabler = false;
        if (secondsLeft == 0)
        {
            // Leaving takingAway set means no further tick starts once zero is reached.
            takingAway = true;
            _enabler = true;
            yield return new WaitForSeconds(1f);
            end_game_counter.SetActive(false);

            end_counter_text.color = new Color32(0, 0, 0, 0);
            countdown_bep.PlayOneShot(audioclip1);
            anim.SetBool("EndZone_Up", true);
            // Only the tick that reached zero loads the score scene, 17 seconds later.
            yield return new WaitForSeconds(17f);
            SceneManager.LoadScene("ScoreMenu_SinglePlayer");
        }
    }
    private void CountDown_Beeper()
    {
        if (!countdown_bep_enabler)
        {
            StartCoroutine(cc_beaper());
        }
    }
    IEnumerator cc_beaper()
    {
        countdown_bep.Play();
        yield return new WaitForSeconds(.1f);
        // The flag is set only 0.1 s after the beep starts. After that, every later call does
        // nothing.
        countdown_bep_enabler = true;
    }
    private void _BaseCounter()
    {
        end_game_counter.gameObject.SetActive(true);
        startingCounter = true;
        countdown_bep.Play();
        C_ollider1.enabled = true;
        C_ollider2.enabled = true;
        C_ollider3.enabled = true;
        C_ollider4.enabled = true;
        StartCoroutine(TimerTake_2());
    }
    /// <summary>
    /// Alternate tick path that also sets takingAway and, at zero, loads the score scene after the
    /// same 17-second wait.
    /// </summary>
    IEnumerator TimerTake_2()
    {
        takingAway = true;
        yield return new WaitForSeconds(1f);
        secondsLeft--;
        if (secondsLeft < 11)
        {
            end_game_counter.GetComponent<TextMeshProUGUI>().text = "00:0" + secondsLeft.ToString();
            Debug.Log("this?-1");
        }
        else
        {
            end_game_counter.GetComponent<TextMeshProUGUI>().text = "00:" + secondsLeft.ToString();
        }
        takingAway = false;
        if (secondsLeft == 0)
        {
            yield return new WaitForSeconds(1f);


            end_counter_text.color = new Color32(255, 255, 255, 0);
            countdown_bep.PlayOneShot(audioclip1);
            anim.SetBool("EndZone_Up", true);
            yield return new WaitForSeconds(17f);
            SceneManager.LoadScene("ScoreMenu_SinglePlayer");
        }
    }
}
