/*
 * Applies and saves resolution, volume, quality, fullscreen and player name through PlayerPrefs.
 * Resolution comes from the paired resWidths and resHeights arrays, picked by dropdown index and
 * saved under "res"; Start reapplies the saved index, 0 by default. Each enable reloads the
 * toggle, the volume and the name display from the current state.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;

public class SettingsPanel : MonoBehaviour
{
    public int[] resWidths;
    public int[] resHeights;

    public Text namePlaceHolder;
    public InputField nameChangeinput;

    public AudioMixer audioMixer;
    public Dropdown resolutionDropdown;
    public Resolution[] resolutions;
    public Toggle fullscreenToggle;
    public Slider audioSlider;

    private void Start()
    {
        changeRes(PlayerPrefs.GetInt("res",0));
    }
    private void OnEnable()
    {
        fullscreenToggle.isOn = Screen.fullScreen;
        
        // An unsaved volume reads as 0, which goes to the mixer's exposed "volume" parameter and
        // to the slider.
        audioMixer.SetFloat("volume", PlayerPrefs.GetFloat("volume"));
        audioSlider.value = PlayerPrefs.GetFloat("volume");
       
        refreshNameField();
        
    }
    /// <summary>
    /// index must be valid in both resWidths and resHeights; for example 1 with widths {1280, 1920}
    /// and heights {720, 1080} gives 1920 x 1080.
    /// </summary>
    public void changeRes(int index)
    {
        PlayerPrefs.SetInt("res", index);
        Screen.SetResolution(resWidths[index], resHeights[index],Screen.fullScreen);
        resolutionDropdown.value = index;

    }
    private void setRes()
    {
        resolutions = Screen.resolutions;
        resolutionDropdown.ClearOptions();

        List<string> options = new List<string>();
        int currentResolutionIndex = 0;

       
        for(int i =0;i<resolutions.Length;i++)
        {
            // Only modes taller than 700 pixels get an option.
            if (resolutions[i].height > 700)
            {
                options.Add(resolutions[i].width + " x " + resolutions[i].height);
                if (resolutions[i].width == Screen.currentResolution.width)
                {
                    if (resolutions[i].height == Screen.currentResolution.height)
                    {
                        currentResolutionIndex = i;
                    }
                }
            }
           
        }
        resolutionDropdown.AddOptions(options);

        

        resolutionDropdown.value = currentResolutionIndex;
        resolutionDropdown.RefreshShownValue();
    }
    
    public void refreshNameField()
    {
        // Falls back to an empty string when no name is saved.
        namePlaceHolder.text = PlayerPrefs.GetString("name", "");
    }
    public void setResolution(int resolutionIndex)
    {
        Resolution resolution = resolutions[resolutionIndex];
        Screen.SetResolution(resolution.width, resolution.height, Screen.fullScreen);
    }
    public void SetVolume(float volume)
    {
        audioMixer.SetFloat("volume", volume);
        PlayerPrefs.SetFloat("volume", volume);
        // Save writes the change to disk at once instead of waiting for a normal quit.
        PlayerPrefs.Save();
          
    }
    public void ChangeName(string n)
    {
        // Accepts 4 to 14 characters; otherwise the placeholder shows "Invalid name" and the saved
        // name stays.
        if (n.Length < 15 && n.Length > 3)
        {
            PlayerPrefs.DeleteKey("name");
            PlayerPrefs.SetString("name", n);
            namePlaceHolder.text = n;
            nameChangeinput.text = "";
            PlayerPrefs.Save();
        }
        else
        {
            namePlaceHolder.text = "Invalid name";
            nameChangeinput.text = "";
        }
    }
    
  
    public void SetQuality(int qualityIndex)
    {
        QualitySettings.SetQualityLevel(qualityIndex);
        PlayerPrefs.SetInt("quality", qualityIndex);
        PlayerPrefs.Save();
    }
    public void setFullscreen(bool isFullscreen)
    {
        Screen.fullScreen = isFullscreen;
        if (isFullscreen)
        {
            PlayerPrefs.SetInt("fullscreen", 1);
        }
        else
        {
            PlayerPrefs.SetInt("fullscreen", 0);
        }
        PlayerPrefs.Save();
    }

}
