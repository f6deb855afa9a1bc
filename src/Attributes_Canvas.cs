/*
 * Toggles an attributes overlay (its camera, canvas and a time counter) with F1, only while the
 * static PauseMenu.Canvas_Attributes_Enabler flag is set. Each toggle also rewrites PauseMenu's
 * static pause flags.
 */
using UnityEngine;

public class Attributes_Canvas : MonoBehaviour
{
    public Canvas canvas;
    public GameObject base_time_counter;
    public Camera cam;
    /// <summary>
    /// True means the overlay is hidden and the next F1 shows it; Start sets it, so the overlay
    /// begins hidden.
    /// </summary>
    bool Ui_enabled;

   void Start()
    {
        Ui_enabled = true;
        cam.enabled = false;
        canvas.enabled = false;
        base_time_counter.SetActive(false);
    }

   void Update()
    {
        if (Input.GetKeyDown(KeyCode.F1) && PauseMenu.Canvas_Attributes_Enabler)
        {
            Debug.Log("GetKeyDOwnF1 && PauseMenu.Canvas_AttributeS_Enabler");
            // GetKeyDown is still true within this same frame, so the choice of branch rests on
            // Ui_enabled alone.
            if (Input.GetKeyDown(KeyCode.F1) && Ui_enabled)
            {
                Debug.Log("GetKeyDOwnF1 && Ui_Enabled");
                cam.enabled = true;
                canvas.enabled = true;
                base_time_counter.SetActive(true);
                Ui_enabled = false;
                // Showing the overlay unpauses. Hiding it turns the pause-menu flags back on.
                PauseMenu.GameIsPaused = false;
                PauseMenu.pauseMenu_Enabler = false;
            }
            else 
            {
                cam.enabled = false;
                canvas.enabled = false;
                base_time_counter.SetActive(false);
                Ui_enabled = true;
                PauseMenu.Canvas_Attributes_Enabler = true;
                PauseMenu.GameIsPaused = false; 
                PauseMenu.pauseMenu_Enabler = true;
            }
        }
    }
}
