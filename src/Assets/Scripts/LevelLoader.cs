/*
 * Plays a transition animation, waits transitionTime seconds, then loads the named scene. Awake
 * requests the UITexts string table so that it is available before other scripts look up UI text.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Localization.Tables;
using UnityEngine.Localization.Settings;


public class LevelLoader : MonoBehaviour
{
    public Animator transition;
    public float transitionTime = 1f;
    
    IEnumerator LoadLevelCoroutine(string levelName)
    {
        transition.SetTrigger("Start");
        // With the default of 1, the scene loads one second after the Start trigger fires.
        yield return new WaitForSeconds(transitionTime);
        SceneManager.LoadScene(levelName);

    }

    public void LoadLevel(string levelName)
    {
        StartCoroutine(LoadLevelCoroutine(levelName));
    }

    void Awake()
    {
        // loading language
        LocalizationSettings.StringDatabase.GetTable("UITexts");
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
