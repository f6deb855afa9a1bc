/*
 * Pause menu for the tutorial, where Escape alone switches between Pause and Resume with no extra
 * flag or key. Pause shows the menu UI and frees the cursor, and Resume hides the UI and locks and
 * hides the cursor. LoadMenu sets isQuitingFromGame_with_Button_TUT before loading the loading
 * scene, where Load_0_Scene checks it.
 */
using Photon.Pun;
using UnityEngine;
using UnityEngine.UI;

public class PauseMenu_tutorial : MonoBehaviourPunCallbacks
{
    public static bool GameIsPaused;

    public GameObject pauseMenuUI;

    [SerializeField] Animator myAnimationController;
    bool animActive = true;


    public static bool PauseMenuActive;

    public static bool isQuitingFromGame_with_Button_TUT;

    public void Awake()
    {
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.None;
    }

    void Start()

    {

        // The flag is static and survives scene loads, so it is cleared here to keep an earlier
        // quit from carrying into this session.
        isQuitingFromGame_with_Button_TUT = false;

        GameIsPaused = false;

        animActive = true;
        PauseMenuActive = false;
    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (Input.GetKeyDown(KeyCode.Escape) && GameIsPaused == true)
            {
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

    public void Resume()
    {
        pauseMenuUI.SetActive(false);
        Time.timeScale = 1f;
        GameIsPaused = false;




        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;

        animActive = true;
        PauseMenuActive = false;
    }

    public void Pause()
    {

        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
        pauseMenuUI.SetActive(true);

        GameIsPaused = true;






        // The animator bool is set once per pause, and Resume sets animActive back to true for the
        // next pause.
        if (animActive == true)
        {
            myAnimationController.SetBool("PauseMenu", true);



        }
        animActive = false;
        PauseMenuActive = true;
    }


    public void LoadMenu()
    {
        isQuitingFromGame_with_Button_TUT = true;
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
