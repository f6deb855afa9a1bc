/*
 * Holds game-wide counters as static fields shared by other scripts, such as the rune counts
 * Qel_rune_green raises and the Points PlayerController deducts on death. It also runs a countdown
 * shown as minutes and seconds. Start resets the countdown, and every active instance subtracts
 * its frame time from the same static value.
 */
using UnityEngine;
using TMPro;
using Photon.Pun;

public class PlayerStats : MonoBehaviourPunCallbacks
{
    
    public static int TOPAZ_Pre_opener_key = 0;
    public static int RUBIN_Pre_opener_key = 0;
    public static int EMERALD_Pre_opener_key = 0;
    public static int SAPPHIRE_Pre_opener_key = 0;
    public static int GOLD_Pre_opener_key = 0;
    public static int DIAMOND_Pre_opener_key = 0;

    public static int TOPAZ_key = 0;
    public static int RUBIN_key = 0;
    public static int EMERALD_key = 0;
    public static int SAPPHIRE_key = 0;
    public static int GOLD_key = 0;
    public static int DIAMOND_key = 0;

    public static int blackrune = 0;
    public static int yellowrune = 0;
    public static int brownrune = 0;
    public static int bluerune = 0;
    public static int greenrune = 0;
    public static int whiterune = 0;

    //SCORE__SCORE__SCORE__SCORE__SCORE__SCORE__SCORE__SCORE__SCORE__SCORE_

    [HeaderAttribute("COUNTER:")]
    public GameObject base_time_counter;
    [SerializeField] GameObject Base_counter_display;

    /// <summary>
    /// Static countdown starting at 1200 seconds (20:00), shared by every PlayerStats and reset
    /// by Start.
    /// </summary>
    public static float secondsLeft1 = 1200;

    [SerializeField]
    public static int Points = 0;
    
    public TMP_Text PointNumber;
    public static int _pointnumber;


    void Start()
    {
        secondsLeft1 = 1200;
    }
    void Update()
    {
        Timer();

    }

    void OnTriggerEnter(Collider other)
    {
        
    }

    public void Timer()
    {
        // Clamped at zero, so the clock stops at 0:00.
        secondsLeft1 = Mathf.Clamp(secondsLeft1 - Time.deltaTime, 0, float.MaxValue);
        // E.g. 75.4 seconds gives minutes 1 and seconds 15, shown as "1:15"; 1200 shows "20:00".
        int minutes = Mathf.FloorToInt(secondsLeft1 / 60F);
        int seconds = Mathf.FloorToInt(secondsLeft1 - minutes * 60);
        // {0:0} prints minutes without padding, and {1:00} pads seconds to two digits.
        string niceTime = string.Format("{0:0}:{1:00}", minutes, seconds);

        // Base_counter_display needs a TextMeshProUGUI component.
        Base_counter_display.GetComponent<TextMeshProUGUI>().text = niceTime;
    }

}
