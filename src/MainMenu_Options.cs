/*
 * Backs the options menu: Start fills the resolution dropdown from Screen.resolutions. The public
 * setters apply resolution, volume, quality, fullscreen and mouse sensitivity as UI events call
 * them.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.Audio;

public class MainMenu_Options: MonoBehaviour
{
    public AudioMixer audioMixer;
    public TMP_Dropdown resolution;
    /// <summary>
    /// Kept from Start so that dropdown indices map straight to entries here; SetResolution needs
    /// Start to have run first.
    /// </summary>
    Resolution[] resolutions;

    /// <summary>
    /// Static, so other scripts can read the value set here without holding a reference to this
    /// component.
    /// </summary>
    public static float mouseSensitivity = 100;

    void Start()
    {
        resolutions = Screen.resolutions;
        resolution.ClearOptions();
        List<string> options = new List<string>();

        int currentResolutionIndex = 0;
        for (int i = 0; i < resolutions.Length; i++) {
            string option = resolutions[i].width + " x " + resolutions[i].height;
            options.Add (option);
            
            // Every entry with the current width and height matches, so the last such entry is
            // selected; if none matches, index 0 stays.
            if (resolutions[i].width == Screen.currentResolution.width) {
                if (resolutions[i].height == Screen.currentResolution.height){
                    currentResolutionIndex = i;
                }
            }
           
        }
        resolution.AddOptions (options);
        resolution.value = currentResolutionIndex;
        resolution.RefreshShownValue();
    }

    public void SetResolution (int resolutionIndex){
        Resolution resolution = resolutions [resolutionIndex];
        Screen.SetResolution (resolution.width, resolution.height, Screen.fullScreen);
    }
    public void SetVolume (float volume)
    {
        // Writes the mixer's exposed parameter named Volume, passing the slider value through
        // unchanged.
        audioMixer.SetFloat ("Volume", volume);
    }
    public void ChangeMouseSensitivity (float newmouseSensitivity)
    {
        mouseSensitivity = newmouseSensitivity;
        Debug.Log (newmouseSensitivity);
    }
    public void SetQuality(int qualityIndex)
    {
        QualitySettings.SetQualityLevel(qualityIndex);
    }
    public void SetFullscreen (bool isFullscreen)
    {
        Screen.fullScreen = isFullscreen;
    }
}
