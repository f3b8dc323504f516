/*
 * Runs a main menu built from four window objects, of which Start leaves only the main buttons
 * window active. Button callbacks receive an integer choice, hide one window, show another and
 * give keyboard or controller focus to a fixed child of the window now shown, through the
 * EventSystem. The high scores window is refilled from the static HighScores table each time it
 * opens or is reset. Update remembers the last selected object and restores it whenever nothing is
 * selected, so focus is not lost.
 */
using UnityEngine;

using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class UIManagerMenu : MonoBehaviour
{
    public GameObject mainButtonsWindowObject;
    public GameObject highScoresWindowObject;
    public GameObject optionsWindowObject;
    public GameObject creditsWindowObject;

    public EventSystem eventSystem;

    public LevelLoader levelLoader;

    public GameObject lastSelected;


    /// <summary>
    /// choix 0 loads Level1 through levelLoader, 1 to 3 open the high scores, options or credits
    /// window, and 4 quits; other values do nothing. Focus goes to the first child of each window's
    /// third child, so that hierarchy layout must be kept.
    /// </summary>
    public void mainButtonsWindowCallback(int choix)
    {
        switch (choix)
        {
            case (0):
                levelLoader.LoadLevel("Level1");
                break;
            case (1):
                mainButtonsWindowObject.SetActive(false);
                highScoresWindowObject.SetActive(true);
                HighScoresWindowFormat();
                eventSystem.SetSelectedGameObject(highScoresWindowObject.transform.GetChild(2).GetChild(0).gameObject);

                break;
            case (2):
                mainButtonsWindowObject.SetActive(false);
                optionsWindowObject.SetActive(true);
                eventSystem.SetSelectedGameObject(optionsWindowObject.transform.GetChild(2).GetChild(0).gameObject);
                break;
            case (3):
                mainButtonsWindowObject.SetActive(false);
                creditsWindowObject.SetActive(true);
                eventSystem.SetSelectedGameObject(creditsWindowObject.transform.GetChild(2).GetChild(0).gameObject);
                break;
            case (4):
                Application.Quit();
                break;


        }
    }
    /// <summary>
    /// Entry i is written into child i + 1 of Scores, so child 0 is never touched and Scores needs
    /// at least one more child than HighScores.highScores has entries, or GetChild throws.
    /// </summary>
    public void HighScoresWindowFormat()
    {

        for (int i = 0; i < HighScores.highScores.Length; i++)
        {
            highScoresWindowObject.transform.Find("ScoresPanel").Find("Scores").GetChild(i + 1).Find("TextRank (TMP)").GetComponent<TextMeshProUGUI>().text = (i + 1).ToString();
            highScoresWindowObject.transform.Find("ScoresPanel").Find("Scores").GetChild(i + 1).Find("TextName (TMP)").GetComponent<TextMeshProUGUI>().text = HighScores.highScores[i].name;
            highScoresWindowObject.transform.Find("ScoresPanel").Find("Scores").GetChild(i + 1).Find("TextLevel (TMP)").GetComponent<TextMeshProUGUI>().text = HighScores.highScores[i].level.ToString();
            highScoresWindowObject.transform.Find("ScoresPanel").Find("Scores").GetChild(i + 1).Find("TextTime (TMP)").GetComponent<TextMeshProUGUI>().text = FormatTime(HighScores.highScores[i].time);
            highScoresWindowObject.transform.Find("ScoresPanel").Find("Scores").GetChild(i + 1).Find("TextKills (TMP)").GetComponent<TextMeshProUGUI>().text = HighScores.highScores[i].kills.ToString();
        }
    }

    /// <summary>
    /// Choice 1 clears the stored scores and redraws the rows at once, so the open window shows the
    /// reset table.
    /// </summary>
    public void highScoreWindowCallback(int choix)
    {

        switch (choix)
        {
            case (0):
                highScoresWindowObject.SetActive(false);
                mainButtonsWindowObject.SetActive(true);
                eventSystem.SetSelectedGameObject(mainButtonsWindowObject.transform.GetChild(0).GetChild(0).gameObject);
                break;

            case (1):
                HighScores.ResetHighScores();
                HighScoresWindowFormat();
                break;

        }
    }

    /// <summary>
    /// choix is ignored: any button in this window returns to the main window and focuses its first
    /// button.
    /// </summary>
    public void optionsWindowCallback(int choix)
    {
        optionsWindowObject.SetActive(false);
        mainButtonsWindowObject.SetActive(true);
        eventSystem.SetSelectedGameObject(mainButtonsWindowObject.transform.GetChild(0).GetChild(0).gameObject);
    }

    /// <summary>
    /// As with options, the choice is ignored and every button leads back to the main window.
    /// </summary>
    public void creditsWindowCallback(int choix)
    {
        creditsWindowObject.SetActive(false);
        mainButtonsWindowObject.SetActive(true);
        eventSystem.SetSelectedGameObject(mainButtonsWindowObject.transform.GetChild(0).GetChild(0).gameObject);
    }



    /// <summary>
    /// Gives focus to the first main button whenever this component is enabled, which in Unity
    /// happens before Start runs.
    /// </summary>
    private void OnEnable()
    {
        eventSystem.SetSelectedGameObject(mainButtonsWindowObject.transform.GetChild(0).GetChild(0).gameObject);
    }

    /// <summary>
    /// Splits floored seconds into minute and second digits by repeated division. For 125.7:
    /// intTime 125, decimalTime 12, decimal10Time 2, decimal100Time 0, secs 5, dixSecs 0, minutes
    /// 2, giving "02:05". At 100 minutes or more the leading part grows, e.g. 6000 gives "100:00".
    /// </summary>
    public string FormatTime(float time)
    {
        int intTime = Mathf.FloorToInt(time);
        int decimalTime = intTime / 10;
        int decimal10Time = decimalTime / 6;
        int decimal100Time = decimal10Time / 10;

        int secs = intTime - decimalTime * 10;
        int dixSecs = decimalTime - decimal10Time * 6;
        int minutes = decimal10Time - decimal100Time * 10;

        return decimal100Time.ToString() + minutes.ToString() + ":" + dixSecs.ToString() + secs.ToString();

    }

    // Start is called before the first frame update
    void Start()
    {
        // Replaces any levelLoader set in the Inspector with the component on the scene object
        // named "LevelLoader".
        levelLoader = GameObject.Find("LevelLoader").GetComponent<LevelLoader>();
        mainButtonsWindowObject.SetActive(true);
        highScoresWindowObject.SetActive(false);
        optionsWindowObject.SetActive(false);
        creditsWindowObject.SetActive(false);
        // Hotspot at the texture's top-left corner; the cursor is drawn in software.
        Cursor.SetCursor(Resources.Load<Texture2D>("Sprites/CursorGreenBlack"), new Vector2(0f, 0f), CursorMode.ForceSoftware);
    }

    // Update is called once per frame
    void Update()
    {
        // A null selection is replaced by the last remembered one; otherwise the current selection
        // is stored for later.
        if (eventSystem.currentSelectedGameObject == null)
        {
            if (lastSelected != null)
            {
                eventSystem.SetSelectedGameObject(lastSelected);
            }
        }
        else
        {
            if ((lastSelected == null) || (lastSelected != eventSystem.currentSelectedGameObject))
            {
                lastSelected = eventSystem.currentSelectedGameObject;
            }

        }
    }
}
