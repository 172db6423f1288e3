/*
 * Keeps resolution, volume and fullscreen in sync between the UI, the screen, the audio mixer and
 * saved GameData. LoadData copies the saved values and then calls SetupSettings, which fills the
 * resolution dropdown and applies the volume and fullscreen settings. Each Set method changes the
 * live setting and the field that SaveData writes back.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class OptionsMenu : MonoBehaviour, IDataPersistence
{
    public AudioMixer audioMixer;
    private Resolution[] resolutions;
    public Slider volumeSlider;
    public TMP_Dropdown resolutionDropdown;
    public Toggle fullscreenToggle;
    /// <summary>
    /// This index is recorded during setup, but the dropdown is set from the saved resolutionIndex
    /// instead.
    /// </summary>
    private int currentResolutionIndex;
    public int resolutionIndex;
    public float volume;
    /// <summary>
    /// Fullscreen is stored as an int: 1 means on and any other value means off.
    /// </summary>
    public int isFullScreen;

    private void SetupSettings()
    {
        resolutions = Screen.resolutions;

        resolutionDropdown.ClearOptions();

        List<string> resOptions = new List<string>();

        for (int i = 0; i < resolutions.Length; i++)
        {
            string option = resolutions[i].width + "x" + resolutions[i].height;
            resOptions.Add(option);
            if (resolutions[i].width == Screen.currentResolution.width && resolutions[i].height == Screen.currentResolution.height)
            {
                currentResolutionIndex = i;
            }
        }
        resolutionDropdown.AddOptions(resOptions);
        // The saved index selects a dropdown entry. SetResolution indexes into resolutions, so
        // SetupSettings must have run first and the index must lie inside that array.
        resolutionDropdown.value = resolutionIndex;
        resolutionDropdown.RefreshShownValue();

        volumeSlider.value = volume;
        SetVolume(volume);

        bool isFullScreenBool = (isFullScreen == 1);
        Screen.fullScreen = isFullScreenBool;
        fullscreenToggle.isOn = isFullScreenBool;
    }


    public void SetResolution(int resolutionIndexInput)
    {
        Resolution resolution = resolutions[resolutionIndexInput];
        Screen.SetResolution(resolution.width, resolution.height, Screen.fullScreen);
        resolutionIndex = resolutionIndexInput;

    }
    public void SetVolume(float volumeInput)
    {
        audioMixer.SetFloat("volume", volumeInput);
        volume = volumeInput;

    }
    public void SetFullScreen(bool isFullScreenInput)
    {
        Screen.fullScreen = isFullScreenInput;
        isFullScreen = isFullScreenInput ? 1 : 0;
    }

    public void LoadData(GameData data)
    {
        this.resolutionIndex = data.resolutionIndex;
        this.volume = data.volume;
        this.isFullScreen = data.isFullScreen;

        SetupSettings();
    }

    public void SaveData(GameData data)
    {
        data.resolutionIndex = this.resolutionIndex;
        data.volume = volume;
        data.isFullScreen = isFullScreen;
    }
}
