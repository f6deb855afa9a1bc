/*
 * Handles pausing and a separate F1 view in the main game. Escape switches between Pause and
 * Resume, but only while pauseMenu_Enabler is set. F1 turns a camera, a canvas and a time counter
 * on and off, but only while Canvas_Attributes_Enabler is set. The two flags block each other:
 * pausing clears the F1 flag and showing the F1 view clears the pause flag, so only one of the two
 * can be open at a time. Load_0_Scene reads isQuitingFromGame_with_Button after a quit.
 */
using Photon.Pun;
using UnityEngine;
using UnityEngine.UI;

public class PauseMenu : MonoBehaviourPunCallbacks
{
    public static bool GameIsPaused;

    public GameObject pauseMenuUI;

    [SerializeField] Animator myAnimationController;
    bool animActive = true;


    public static bool PauseMenuActive;
    public static bool isQuitingFromGame_with_Button;

    //camera on and off 
    public static bool Canvas_Attributes_Enabler;

    //pause menu enabler
    public static bool pauseMenu_Enabler;


    public Canvas canvas;

    public GameObject base_time_counter;

    public Camera cam;

    public void Awake()
    {
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.None;
    }

    void Start()

    {

        GameIsPaused = false;

        animActive = true;
        PauseMenuActive = false;


        Ui_enabled = true;



        cam.enabled = false;
        canvas.enabled = false;

        base_time_counter.SetActive(false);

        Canvas_Attributes_Enabler = true;

        pauseMenu_Enabler = true;
    }

    /// <summary>
    /// True means the F1 view is hidden and the next F1 press will show it.
    /// </summary>
    bool Ui_enabled;

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (Input.GetKeyDown(KeyCode.Escape) && pauseMenu_Enabler)
            {

                // Cleared on every Escape so F1 is ignored while the pause menu is up. Resume, by
                // Escape or the button, sets it back.
                Canvas_Attributes_Enabler = false;


                // Each Escape press switches state: a paused game resumes, and any other state
                // pauses.
                if (Input.GetKeyDown(KeyCode.Escape) && GameIsPaused == true)
                {

                    Canvas_Attributes_Enabler = true;


                    Resume();


                    Debug.Log("resume");

                }
                else
                {

                    Pause();


                    Debug.Log("Pause");


                }

            }

        }
        else if (Input.GetKeyDown(KeyCode.F1))
        {


            // Example: the first F1 press shows the view and blocks Escape; the second hides it
            // and allows Escape again.
            if (Input.GetKeyDown(KeyCode.F1) && Canvas_Attributes_Enabler)
            {
                pauseMenu_Enabler = false;

                if (Input.GetKeyDown(KeyCode.F1) && Ui_enabled)
                {

                    cam.enabled = true;
                    canvas.enabled = true;


                    base_time_counter.SetActive(true);


                    Ui_enabled = false;


                    GameIsPaused = false;

                }
                else
                {


                    cam.enabled = false;
                    canvas.enabled = false;

                    base_time_counter.SetActive(false);

                    Ui_enabled = true;

                    pauseMenu_Enabler = true;
                }
                GameIsPaused = false;

            }

        }
        else
        {
            return;
        }
    }


    public void Resume()
    {
        pauseMenuUI.SetActive(false);
        Time.timeScale = 1f;
        GameIsPaused = false;
        Canvas_Attributes_Enabler = true;




        Cursor.lockState = CursorLockMode.Locked;
        animActive = true;
        PauseMenuActive = false;



    }

    public void Pause()
    {

        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
        pauseMenuUI.SetActive(true);

        GameIsPaused = true;






        // animActive stops the animator bool from being set again until Resume resets the flag.
        if (animActive == true)
        {
            myAnimationController.SetBool("PauseMenu", true);



        }
        animActive = false;
        PauseMenuActive = true;
    }


    public void LoadMenu()
    {
        // Load_0_Scene reads this flag to decide whether to return to scene 0 by itself.
        isQuitingFromGame_with_Button = true;
        PhotonNetwork.LoadLevel("Loading_Scene");
    }


    public void SetVolume(float volume)
    {
        Debug.Log(volume);
    }


    public void ChangeMouseSensitivity(float newmouseSensitivity)
    {
        MainMenu_Options.mouseSensitivity = newmouseSensitivity;
    }

}
