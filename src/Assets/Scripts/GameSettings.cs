/*
 * Drives a settings menu by connecting UI controls to the audio mixer, quality level, screen
 * resolution, fullscreen mode and active locale. Start reads the current state of each system into
 * its control, and the public setters apply a chosen value back. Resolution and language dropdowns
 * are filled in the same order as their source lists, so an option index is also an array or
 * locale index. The changingLocale flag is raised while the language dropdown is rebuilt, so a
 * ChangeLocale call that arrives during that rebuild does nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using UnityEngine.Localization.Settings;
using UnityEngine.Localization.Tables;
using UnityEngine.Localization;
using TMPro;

public class GameSettings : MonoBehaviour
{
    public AudioMixer audioMixer;
    /// <summary>
    /// Filled from Screen.resolutions in Start; SetResolution indexes it with the dropdown
    /// position, so it must be set before any resolution is chosen.
    /// </summary>
    public Resolution[] resolutions;
    public Slider volumeSlider;
    public TMP_Dropdown qualityDropdown;
    public TMP_Dropdown resolutionDropdown;
    public Toggle fullscreenToggle;
    public TMP_Dropdown languagesDropdown;
    public bool changingLocale;

    public void SetVolume(float volume)
    {
        // The slider value is passed unchanged, so the slider's range must match the exposed mixer
        // parameter's range.
        audioMixer.SetFloat("masterVolume", volume);
    }

    public void SetGraphicsQuality(int qualityIndex)
    {
        QualitySettings.SetQualityLevel(qualityIndex);
    }

    public void SetResolution(int resolutionIndex)
    {
        // Keeps the current fullscreen state and changes only width and height.
        Screen.SetResolution(resolutions[resolutionIndex].width, resolutions[resolutionIndex].height, Screen.fullScreen); 
    }

    public void SetFullscreen(bool isFullscreen)
    {
        Screen.fullScreen = isFullscreen;
        
    }

    public void ChangeLocale(int localeID)
    {
        if (!changingLocale)
        {
            changingLocale = true;
            // The locale is switched first so the label lookups below return names in the newly
            // chosen language.
            LocalizationSettings.SelectedLocale = LocalizationSettings.AvailableLocales.Locales[localeID];
            List<string> localeNames = new List<string>();
            languagesDropdown.ClearOptions();
            for (int i = 0; i < LocalizationSettings.AvailableLocales.Locales.Count; i++)
            {
                string name = LocalizationSettings.StringDatabase.GetLocalizedString("UITexts",
                    LocalizationSettings.AvailableLocales.Locales[i].LocaleName);
                localeNames.Add(name);
            }
            languagesDropdown.AddOptions(localeNames);
            // The selection is restored because ClearOptions discarded it; assigning the value can
            // raise the dropdown's change event, which the flag turns into a no-op.
            languagesDropdown.value = localeID;
            changingLocale = false;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        // initialize the sound menu
        float volume;
        audioMixer.GetFloat("masterVolume", out volume);
        volumeSlider.value = volume;
        // initialize the quality menu
        qualityDropdown.value = QualitySettings.GetQualityLevel();
        // initialize the resolution menu
        resolutions = Screen.resolutions;
        resolutionDropdown.ClearOptions();
        List<string> resStringList = new List<string>();
        for(int i = 0; i < resolutions.Length; i++)
        {
            string res = resolutions[i].width.ToString() + "x" + resolutions[i].height.ToString();                    
            resStringList.Add(res);
            
        }
        resolutionDropdown.AddOptions(resStringList);
        string currentRes = Screen.currentResolution.width.ToString() + "x" + Screen.currentResolution.height.ToString();
        Debug.Log("dans GameSettings.Start, currentResolution = " + currentRes);
        Debug.Log("dans GameSettings.Start, index of currentResolution in resolutionList = " + resStringList.IndexOf(currentRes));
        // IndexOf returns the first match, so when Screen.resolutions lists one size at several
        // refresh rates, the first of those equal labels is selected; it returns -1 when the
        // current size is not listed.
        resolutionDropdown.value = resStringList.IndexOf(currentRes);
        // initialize the fullscreen toggle
        fullscreenToggle.isOn = Screen.fullScreen;
        // initialize the locale selection menu
        changingLocale = true;
        List<string> localeNames = new List<string>();
        for (int i = 0; i < LocalizationSettings.AvailableLocales.Locales.Count; i++)
        {
            string name = LocalizationSettings.StringDatabase.GetLocalizedString("UITexts",
                LocalizationSettings.AvailableLocales.Locales[i].LocaleName);
            localeNames.Add(name);
        }
        languagesDropdown.ClearOptions();
        languagesDropdown.AddOptions(localeNames);
        string selectedLocale = LocalizationSettings.StringDatabase.GetLocalizedString("UITexts",
            LocalizationSettings.SelectedLocale.LocaleName);
        // The selected locale is found by its translated name, so two locales with the same label
        // resolve to the first one.
        languagesDropdown.value = localeNames.IndexOf(selectedLocale);
        changingLocale = false;



    }

    // Update is called once per frame
    void Update()
    {
        
    }

    

}
