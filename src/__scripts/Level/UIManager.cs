/*
 * Drives the level's HUD and its modal windows: health and XP bars, timer, level and backup
 * counters, the skill bar, and the welcome, level-up, death, pause, end-level, cheat, statistics
 * and new-high-score windows. Most window methods activate their GameObject, set Time.timeScale to
 * 0, raise isModal (the pause window uses isPaused), give EventSystem focus to a first control and
 * show the cursor. The matching Callback hides the window, restores timeScale to 1 and hides the
 * cursor. A run ends through EndRun, then NewHighScoreWindow or statisticsWindow, then
 * StatisticsWindowCallback, which loads the "Menu" scene.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using TMPro;
using UnityEngine.EventSystems;


public class UIManager : MonoBehaviour
{
    public Bar xpBar;
    public Bar hpBar;
    public Bar playerHpBar;

    public GameObject welcomeWindowObject;
    public GameObject upgradeWindowObject;
    public GameObject deadWindowObject;
    public GameObject pauseWindowObject;
    public GameObject endLevelWindowObject;
    public GameObject cheatWindowObject;
    public GameObject statisticsWindowObject;
    public GameObject newHighScoreWindowObject;

    public Player player;

    public TimerWindow timerWindow;

    public TextMeshProUGUI levelTMP;
    public TextMeshProUGUI backupsTMP;

    public InputManager inputManager;

    public GameObject skillBarObject;
    public GameObject skillModelListObject;

    /// <summary>
    /// isModal makes PauseWindow and CheatWindow do nothing, isPaused tells PauseWindow whether to
    /// open or close, and closingLevel is raised by StatisticsWindowCallback so DeadWindow stays
    /// shut while the menu loads.
    /// </summary>
    public bool isModal = false;
    public bool isPaused = false;
    public bool closingLevel = false;

    /// <summary>
    /// Offers shown by LevelUpWindow, as pairs of an id passed to SkillData.getSkill and the level
    /// it would reach. LevelUpWindowCallback reads them back by button index, so it must come after
    /// LevelUpWindow.
    /// </summary>
    public List<(int, int)> choix;
    
    public EventSystem eventSystem;

    public LevelLoader levelLoader;

    public GameObject selectedWindowObject;
    /// <summary>
    /// Last non-null EventSystem selection, kept by Update so focus can be restored when a click
    /// clears it.
    /// </summary>
    public GameObject lastSelected;

    /// <summary>
    /// Set from the cheat window's toggle; while true, the death window's backup button stays
    /// interactable even with zero backups left.
    /// </summary>
    public bool infiniteBackups;

    /// <summary>
    /// One ratio feeds both health bars so they always show the same value.
    /// </summary>
    public void UpdateHpBar(float ratio)

    {
        hpBar.BarUpdate(ratio);
        playerHpBar.BarUpdate(ratio);
    }

    public void UpdateXpBar(float ratio)
    {
        xpBar.BarUpdate(ratio);
    }

    public void UpdateSkillBar(List<(int, int)> chosenSkill)
    {
        // The loop has no increment on purpose: each pass moves child 0 out of the bar, so
        // childCount drops by one and the loop ends when the bar is empty. Images are moved back
        // to the hidden model list rather than destroyed, so the next call can reuse them.
        for (int i = 0; i < skillBarObject.transform.childCount;)
        {
            GameObject childToDestroy = skillBarObject.transform.GetChild(0).gameObject;
            childToDestroy.transform.SetParent(skillModelListObject.transform);
            childToDestroy.SetActive(false);
        }



        int nbSkills = chosenSkill.Count;
        for (int i = 0; i < nbSkills; i++)
        {

            // The model list must hold a child named exactly like the skill's name. Otherwise Find
            // returns null and reading .gameObject throws.
            GameObject image = skillModelListObject.transform.Find(SkillData.getSkill(chosenSkill[i].Item1).name).gameObject;
            image.transform.SetParent(skillBarObject.transform);



            // SetParent appends at the end, and the bar was emptied above, so child i is the image
            // just moved. For example, three chosen skills end up as children 0, 1 and 2 in list
            // order.
            TextMeshProUGUI textTMP = skillBarObject.transform.GetChild(i).Find("BackgroundLevel").Find("LevelText").GetComponent<TextMeshProUGUI>();
            (int, int) choix = chosenSkill[i];
            textTMP.text = choix.Item2.ToString();
            image.SetActive(true);
        }
    }
    public void UpdateTimer(float time)
    {
        timerWindow.UpdateTimer(time);
    }


    public void UpdateLevel(int level)
    {
        levelTMP.text = level.ToString();
    }

    public void UpdateBackups(int backups)
    {
        backupsTMP.text = backups.ToString();
    }

    public void WelcomeWindow()
    {
        welcomeWindowObject.SetActive(true);
        // A time scale of zero freezes scaled-time gameplay while the window is up.
        // WelcomeWindowCallback sets it back to 1.
        Time.timeScale = 0.0f;
        isModal = true;
        // Selecting a button gives keyboard and gamepad navigation a starting point. Update then
        // keeps some selection alive.
        eventSystem.SetSelectedGameObject(welcomeWindowObject.transform.Find("Upgrade").Find("ButtonRow").Find("Button0").gameObject);
        Cursor.visible = true;

    }
    public void LevelUpWindow(List<(int, int)> choixInput)
    {
        // Stored so LevelUpWindowCallback can map the pressed button's index back to a skill and
        // level.
        choix = choixInput;
        Debug.Log("dans UIManager.LevelUpWindow, choix.Count =" + choix.Count);
        upgradeWindowObject.SetActive(true);
        // Buttons are found by name, Button0 to ButtonN, one per offer, so ButtonRow needs at
        // least choix.Count such children. With two offers and three buttons, Button0 and Button1
        // are filled here and the loop below hides Button2.
        for (int i = 0; i < choix.Count; i++)
        {
            Debug.Log("dans UIManager.LevelUpWindow  i = " + i);
            upgradeWindowObject.transform.Find("Upgrade").Find("ButtonRow").Find("Button" + i).gameObject.SetActive(true);

            upgradeWindowObject.transform.Find("Upgrade").Find("ButtonRow").Find("Button" + i).Find("Overlay").Find("BackgroundSkill").Find("SkillImage").GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/" + SkillData.getSkill(choix[i].Item1).iconName);
            upgradeWindowObject.transform.Find("Upgrade").Find("ButtonRow").Find("Button" + i).Find("Overlay").Find("BackgroundSkill").Find("SkillImage").GetComponent<Image>().color = SkillData.getSkill(choix[i].Item1).iconColor;
            upgradeWindowObject.transform.Find("Upgrade").Find("ButtonRow").Find("Button" + i).GetComponent<Image>().color = SkillData.getSkill(choix[i].Item1).iconColor;

            TextMeshProUGUI number = upgradeWindowObject.transform.Find("Upgrade").Find("ButtonRow").Find("Button" + i).Find("Overlay").Find("BackgroundLevel").Find("LevelText").GetComponentInChildren<TextMeshProUGUI>();
             // Shows the step from the current level to the offered one. For example, Item2 = 3
             // gives "2 -> 3".
             number.text = (choix[i].Item2 - 1).ToString() + " -> " + choix[i].Item2.ToString();
            
        }

        // Hides buttons left over from an earlier call that had more offers.
        for (int i = choix.Count; i < upgradeWindowObject.transform.Find("Upgrade").Find("ButtonRow").childCount; i++)
        {
            Debug.Log("dans UIManager.LevelUpWindow   = " + i);
            upgradeWindowObject.transform.Find("Upgrade").Find("ButtonRow").Find("Button" + i).gameObject.SetActive(false);
        }
        
        Time.timeScale = 0.0f;
        isModal = true;
        eventSystem.SetSelectedGameObject(upgradeWindowObject.transform.Find("Upgrade").Find("ButtonRow").Find("Button0").gameObject);
        Cursor.visible = true;
    }



    public void DeadWindow(string[] choix)
    {
        // After StatisticsWindowCallback has set closingLevel, a death no longer opens this
        // window, since the menu scene is already loading.
        if (!closingLevel)
        {
            deadWindowObject.SetActive(true);
            // Child path (1, 1, 0) is the backup button. DeadWindowCallback calls player.Backup
            // for any index other than 1, so this gate decides whether that path can be chosen.
            if (player.hpManager.GetNumberBackups() > 0 || infiniteBackups)
            {
                deadWindowObject.transform.GetChild(1).GetChild(1).GetChild(0).GetComponent<Button>().interactable = true;
            }
            else
            {
                deadWindowObject.transform.GetChild(1).GetChild(1).GetChild(0).GetComponent<Button>().interactable = false;

            }
            Time.timeScale = 0.0f;
            isModal = true;

            eventSystem.SetSelectedGameObject(deadWindowObject.transform.Find("Upgrade").Find("ButtonRow").Find("Button0").gameObject);
            Cursor.visible = true;
        }
    }



    public void PauseWindow()
    {
        Debug.Log("dans UIManager.PauseWindow isPaused = " + isPaused);
        // Pause is ignored while a modal window is open. Otherwise each call toggles between
        // paused, with time 0 and the cursor shown, and running, with time 1 and the cursor
        // hidden.
        if (!isModal)
        {
            if (!isPaused)
            {

                pauseWindowObject.SetActive(true);
                Time.timeScale = 0.0f;
                isPaused = true;
                eventSystem.SetSelectedGameObject(pauseWindowObject.transform.Find("Upgrade").Find("ButtonRow").Find("Button0").gameObject);
                Cursor.visible = true;

            }
            else
            {

                pauseWindowObject.SetActive(false);
                Time.timeScale = 1f;
                isPaused = false;
                Cursor.visible = false;

            }
        }
    }

    public void EndLevelWindow()
    {
        endLevelWindowObject.SetActive(true);
        Time.timeScale = 0.0f;
        isModal = true;
        eventSystem.SetSelectedGameObject(endLevelWindowObject.transform.Find("Upgrade").Find("ButtonRow").Find("Button0").gameObject);
        Cursor.visible = true;
    }

    public void CheatWindow()
    {
        if (!isModal)
        {
            cheatWindowObject.SetActive(true);
            Time.timeScale = 0.0f;
            isModal = true;
            // Sets the toggle to the current cheat state before showing, so CheatWindowCallback
            // reads back an unchanged value unless the player flips it.
            cheatWindowObject.transform.GetChild(1).GetChild(1).GetChild(1).GetComponent<Toggle>().isOn = infiniteBackups;
            // In this window Button0 sits directly under "Upgrade", not under a ButtonRow.
            eventSystem.SetSelectedGameObject(cheatWindowObject.transform.Find("Upgrade").Find("Button0").gameObject);
            Cursor.visible = true;
        }

    }

    public void statisticsWindow()
    {
        Debug.Log("dans UIManager.StatisticsWindow START");
        statisticsWindowObject.SetActive(true);
        Time.timeScale = 0.0f;
        isModal = true;
        // Computes the end-of-run figures (finishTime, per-weapon times, damage and dps) that the
        // fields below read.
        player.runStats.CalculateEndRun();

        Debug.Log("dans UIManager.StatisticsWindow FOLLOW 1");
        statisticsWindowObject.transform.Find("Upgrade").Find("Statistics").Find("Up").Find("Left").Find("FinishTime").Find("Text (TMP)").GetComponent<TextMeshProUGUI>().text = FormatTime(player.runStats.finishTime);
        statisticsWindowObject.transform.Find("Upgrade").Find("Statistics").Find("Up").Find("Left").Find("EnemyKilled").Find("Text (TMP)").GetComponent<TextMeshProUGUI>().text = player.runStats.enemyKilled.ToString();
        statisticsWindowObject.transform.Find("Upgrade").Find("Statistics").Find("Up").Find("Left").Find("TotalDamageDealt").Find("Text (TMP)").GetComponent<TextMeshProUGUI>().text = player.runStats.enemyHit.ToString();
        statisticsWindowObject.transform.Find("Upgrade").Find("Statistics").Find("Up").Find("Left").Find("MaxPlayerLevel").Find("Text (TMP)").GetComponent<TextMeshProUGUI>().text = player.xpManager.playerLevel.ToString();
        statisticsWindowObject.transform.Find("Upgrade").Find("Statistics").Find("Up").Find("Left").Find("NbBackupsUsed").Find("Text (TMP)").GetComponent<TextMeshProUGUI>().text = player.hpManager.usedBackups.ToString();
        statisticsWindowObject.transform.Find("Upgrade").Find("Statistics").Find("Up").Find("Left").Find("TotalDamageReceived").Find("Text (TMP)").GetComponent<TextMeshProUGUI>().text = player.runStats.playerHit.ToString();



        Debug.Log("dans UIManager.StatisticsWindow FOLLOW 2");
        // j starts at 1, so child 0 of "Right" is never shown or hidden by this method, and weapon
        // rows fill children 1 onward. k and l fill the passive and item slots from child 0.
        var j = 1;
        var k = 0;
        var l = 0;
        foreach ((int, int) chosenSkill in player.skillManager.chosenSkills)
        {
            // Skills whose type is neither Weapon nor Passive get no slot.
            switch (SkillData.getSkill(chosenSkill.Item1).type)
            {
                case (SkillType.Weapon):
                    statisticsWindowObject.transform.Find("Upgrade").Find("Statistics").Find("Up").Find("Right").GetChild(j).gameObject.SetActive(true);
                    statisticsWindowObject.transform.Find("Upgrade").Find("Statistics").Find("Up").Find("Right").GetChild(j).Find("Weapon").Find("Image").GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/" + SkillData.getSkill(chosenSkill.Item1).iconName);
                    statisticsWindowObject.transform.Find("Upgrade").Find("Statistics").Find("Up").Find("Right").GetChild(j).Find("Weapon").Find("Image").GetComponent<Image>().color = SkillData.getSkill(chosenSkill.Item1).iconColor;
                    statisticsWindowObject.transform.Find("Upgrade").Find("Statistics").Find("Up").Find("Right").GetChild(j).Find("Level (TMP)").GetComponent<TextMeshProUGUI>().text = (chosenSkill.Item2).ToString();
                    // Times and damage come from the runStats entry keyed by this weapon's id,
                    // which CalculateEndRun filled above.
                    statisticsWindowObject.transform.Find("Upgrade").Find("Statistics").Find("Up").Find("Right").GetChild(j).Find("StartTime (TMP)").GetComponent<TextMeshProUGUI>().text = FormatTime(player.runStats.weaponStatisticsDico[chosenSkill.Item1].startTime);
                    statisticsWindowObject.transform.Find("Upgrade").Find("Statistics").Find("Up").Find("Right").GetChild(j).Find("EndTime (TMP)").GetComponent<TextMeshProUGUI>().text = FormatTime(player.runStats.weaponStatisticsDico[chosenSkill.Item1].endTime);
                    Debug.Log("dans UiManager.StatisticsWindow , totalDamage  = " + player.runStats.weaponStatisticsDico[chosenSkill.Item1].totalDamage);
                    statisticsWindowObject.transform.Find("Upgrade").Find("Statistics").Find("Up").Find("Right").GetChild(j).Find("TotalDamage (TMP)").GetComponent<TextMeshProUGUI>().text = FormatTotalDamage(player.runStats.weaponStatisticsDico[chosenSkill.Item1].totalDamage);
                    statisticsWindowObject.transform.Find("Upgrade").Find("Statistics").Find("Up").Find("Right").GetChild(j).Find("DPS (TMP)").GetComponent<TextMeshProUGUI>().text = FormatTotalDamage(player.runStats.weaponStatisticsDico[chosenSkill.Item1].dps);
                    j += 1;
                    break;
                case (SkillType.Passive):
                    statisticsWindowObject.transform.Find("Upgrade").Find("Statistics").Find("Passives").GetChild(k).gameObject.SetActive(true);
                    statisticsWindowObject.transform.Find("Upgrade").Find("Statistics").Find("Passives").GetChild(k).Find("SkillImage").GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/" + SkillData.getSkill(chosenSkill.Item1).iconName);
                    statisticsWindowObject.transform.Find("Upgrade").Find("Statistics").Find("Passives").GetChild(k).Find("SkillImage").GetComponent<Image>().color = SkillData.getSkill(chosenSkill.Item1).iconColor;
                    statisticsWindowObject.transform.Find("Upgrade").Find("Statistics").Find("Passives").GetChild(k).Find("SkillLevel").GetComponent<TextMeshProUGUI>().text = (chosenSkill.Item2).ToString();
                    k += 1;
                    break;

            }
        }

        // Items are listed from the statistics dictionary's keys, not from chosenSkills. Each key
        // gives the icon through SkillData.getSkill, and its value is shown as the level text.
        foreach (var itemKey in player.runStats.itemStatisticsDico.Keys)
        {
            statisticsWindowObject.transform.Find("Upgrade").Find("Statistics").Find("Items").GetChild(l).gameObject.SetActive(true);
            statisticsWindowObject.transform.Find("Upgrade").Find("Statistics").Find("Items").GetChild(l).Find("SkillImage").GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/" + SkillData.getSkill(itemKey).iconName);
            statisticsWindowObject.transform.Find("Upgrade").Find("Statistics").Find("Items").GetChild(l).Find("SkillImage").GetComponent<Image>().color = SkillData.getSkill(itemKey).iconColor;
            statisticsWindowObject.transform.Find("Upgrade").Find("Statistics").Find("Items").GetChild(l).Find("SkillLevel").GetComponent<TextMeshProUGUI>().text = player.runStats.itemStatisticsDico[itemKey].ToString();
            l += 1;
        }

        // Hides unused slots from the first unused index onward. For example, with two weapons j
        // ends at 3, so Right children 3 and later are hidden, while Passives and Items start
        // hiding at k and l.
        for (int i = j; i < statisticsWindowObject.transform.Find("Upgrade").Find("Statistics").Find("Up").Find("Right").childCount; i++)
        {
            statisticsWindowObject.transform.Find("Upgrade").Find("Statistics").Find("Up").Find("Right").GetChild(i).gameObject.SetActive(false);

        }

        for (int i = k; i < statisticsWindowObject.transform.Find("Upgrade").Find("Statistics").Find("Passives").childCount; i++)
        {
            statisticsWindowObject.transform.Find("Upgrade").Find("Statistics").Find("Passives").GetChild(i).gameObject.SetActive(false);
        }

        for (int i = l; i < statisticsWindowObject.transform.Find("Upgrade").Find("Statistics").Find("Items").childCount; i++)
        {
            statisticsWindowObject.transform.Find("Upgrade").Find("Statistics").Find("Items").GetChild(i).gameObject.SetActive(false);
        }



        eventSystem.SetSelectedGameObject(statisticsWindowObject.transform.Find("Upgrade").Find("Button0").gameObject);
        Cursor.visible = true;
    }

    /// <summary>
    /// Shows the run time and focuses the name field so the player can type at once.
    /// NewHighScoreWindowCallback reads that field.
    /// </summary>
    public void NewHighScoreWindow()
    {
        Time.timeScale = 0.0f;
        isModal = true;
        newHighScoreWindowObject.SetActive(true);
        newHighScoreWindowObject.transform.Find("Upgrade").Find("TextTime (TMP)").GetComponent<TextMeshProUGUI>().text = FormatTime(player.runStats.finishTime);
        eventSystem.SetSelectedGameObject(newHighScoreWindowObject.transform.Find("Upgrade").Find("NameLine").Find("NameInput").gameObject);
        Cursor.visible = true;
    }



    /// <summary>
    /// The window is closed and time resumed before telling the player, so anything
    /// XPLevelUpCallback opens, such as another level-up window, is not undone afterwards.
    /// </summary>
    public void LevelUpWindowCallback(int choixIndex)
    {
        upgradeWindowObject.SetActive(false);
        Time.timeScale = 1.0f;
        isModal = false;
        Cursor.visible = false;
        player.XPLevelUpCallback(choix[choixIndex].Item1, choix[choixIndex].Item2);
    }

    /// <summary>
    /// Index 1 ends the run. Any other index spends a backup. Time is resumed first, and EndRun
    /// then opens a window that pauses it again.
    /// </summary>
    public void DeadWindowCallback(int uiIndice)
    {
        deadWindowObject.SetActive(false);
        Time.timeScale = 1.0f;
        isModal = false;
        Cursor.visible = false;
        if (uiIndice == 1)
        {
            EndRun();
        }
        else
        {
            player.Backup();
        }

    }

    public void WelcomeWindowCallback()
    {
        welcomeWindowObject.SetActive(false);
        Time.timeScale = 1.0f;
        isModal = false;
        Cursor.visible = false;
    }

    public void PauseWindowCallback(int uiIndice)
    {

        // Closes the pause window by toggling, since it is open when this callback runs. Index 1
        // then ends the run, which pauses time again through the next window.
        PauseWindow();

        if (uiIndice == 1)
        {
            EndRun();

        }

    }

    public void EndLevelWindowCallback(int uiIndice)
    {
        endLevelWindowObject.SetActive(false);
        Time.timeScale = 1.0f;
        isModal = false;
        Cursor.visible = false;
    }

    public void CheatWindowCallback()
    {
        // Controls are read by child position: the toggle at (1, 1, 1), the XP field at (1, 2, 1),
        // and the minute and second fields at (1, 3, 1) and (1, 3, 3).
        infiniteBackups = cheatWindowObject.transform.GetChild(1).GetChild(1).GetChild(1).GetComponent<Toggle>().isOn;
        string addXpText = cheatWindowObject.transform.GetChild(1).GetChild(2).GetChild(1).GetComponent<TMP_InputField>().text;
        string minText = cheatWindowObject.transform.GetChild(1).GetChild(3).GetChild(1).GetComponent<TMP_InputField>().text;
        string secText = cheatWindowObject.transform.GetChild(1).GetChild(3).GetChild(3).GetComponent<TMP_InputField>().text;

        Debug.Log("dans UIManager.CheatWindowCallback, addXpText = " + addXpText);
        Time.timeScale = 1.0f;
        Cursor.visible = false;
        // Empty or non-numeric text fails TryParse, so that cheat is skipped.
        if (int.TryParse(addXpText, out int addXp))
        {
            player.xpManager.XpIncrease(addXp);

        }
        // The clock is set only when both fields parse. For example, 2 and 30 give
        // MyTime.SetTime(150).
        if (int.TryParse(minText, out int min) && int.TryParse(secText, out int sec))
        {
            MyTime.SetTime(min * 60 + sec);
        }
        cheatWindowObject.SetActive(false);
        isModal = false;
    }

    public void StatisticsWindowCallback()
    {
        statisticsWindowObject.SetActive(false);
        closingLevel = true;
        Time.timeScale = 1.0f;
        // isModal stays true while the menu loads, so the pause and cheat windows stay blocked.
        // closingLevel blocks the death window.
        isModal = true;

        levelLoader.LoadLevel("Menu");

    }

    public void NewHighScoreWindowCallback()
    {
        // Saves the typed name with the run's time, level and kill count, then goes on to the
        // statistics window, which runs CalculateEndRun again.
        HighScores.AddScore(newHighScoreWindowObject.transform.Find("Upgrade").Find("NameLine").Find("NameInput").GetComponent<TMP_InputField>().text,
                            player.runStats.finishTime,
                            player.xpManager.playerLevel,
                            player.runStats.enemyKilled
                            );
        newHighScoreWindowObject.SetActive(false);
        statisticsWindow();
    }

    /// <summary>
    /// Computes the run figures first, because HighScores.IsAddible decides from finishTime whether
    /// the name entry is shown before the statistics.
    /// </summary>
    public void EndRun()
    {
        player.runStats.CalculateEndRun();
        if (HighScores.IsAddible(player.runStats.finishTime))
        {
            NewHighScoreWindow();
        }
        else
        {
            statisticsWindow();
        }
    }

    /// <summary>
    /// Floors to whole seconds, then peels off digits: 754.9 gives intTime 754, decimalTime 75,
    /// decimal10Time 12 and decimal100Time 1. That yields secs 4, dixSecs 5 and minutes 2, so the
    /// result is "12:54". At 100 minutes or more the leading part gets more digits: 6000 gives
    /// "100:00".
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

    /// <summary>
    /// Chooses a format by size. Zero or below gives "0.0". Under 1000 gives one decimal, so 12.34
    /// shows as "12.3". From 1000 to 9999 it shows whole units with a space before the hundreds, so
    /// 2500 shows as "2 500". From 10000 to 999999 it shows thousands with one decimal, so 45678
    /// shows as "45.7 K". Below 10,000,000 it shows whole thousands, so 2500000 shows as "2500 K".
    /// Anything larger shows millions with one decimal, so 12345678 shows as "12.3 M". Decimal
    /// separators follow the current culture.
    /// </summary>
    public string FormatTotalDamage(float damage)
    {
        string totalDamageString = "";
        if (damage < 1000000)
        {
            if (damage < 1000)
            {
                if (damage > 0)
                {
                    totalDamageString = damage.ToString("##0.0");
                }
                else
                {
                    totalDamageString = "0.0";
                }

            }
            else
            {
                if (damage < 10000)
                {
                    totalDamageString = damage.ToString("# ##0");
                }
                else
                {
                    totalDamageString = (damage / 1000).ToString("#0.0 K");
                }
            }
        }
        else
        {
            if (damage < 10000000)
            {
                totalDamageString = (damage / 1000).ToString("##0 K");
            }
            else
            {
                totalDamageString = (damage / 1000000).ToString("#0.0 M");
            }
        }
        return totalDamageString;
    }
    // Start is called before the first frame update
    void Start()
    {
        // The loader is looked up by object name, so the scene must contain a "LevelLoader" object
        // with that component before StatisticsWindowCallback is used.
        levelLoader = GameObject.Find("LevelLoader").GetComponent<LevelLoader>();
        isPaused = false;
        isModal = false;
        closingLevel = false;
        upgradeWindowObject.SetActive(false);
        pauseWindowObject.SetActive(false);
        endLevelWindowObject.SetActive(false);
        deadWindowObject.SetActive(false);
        // The model list stays hidden; UpdateSkillBar moves images out of it into the visible bar
        // and back.
        skillModelListObject.SetActive(false);
        welcomeWindowObject.SetActive(false);
        cheatWindowObject.SetActive(false);
        statisticsWindowObject.SetActive(false);
        newHighScoreWindowObject.SetActive(false);
        // Uses a software cursor loaded from Resources with its hotspot at the texture's top-left
        // corner.
        Cursor.SetCursor(Resources.Load<Texture2D>("Sprites/CursorGreenBlack"), new Vector2(0f, 0f), CursorMode.ForceSoftware);
        infiniteBackups = false;
    }

    // Update is called once per frame
    void Update()
    {

        // Clicking empty space clears the EventSystem selection. Putting lastSelected back keeps
        // keyboard and gamepad navigation working without a mouse.
        if (eventSystem.currentSelectedGameObject == null)
        {
            if (lastSelected != null)
            {
                eventSystem.SetSelectedGameObject(lastSelected);
            }
        }
        else
        {
            // Records any new selection, so the restore above always uses the most recent one.
            if ((lastSelected == null) || (lastSelected != eventSystem.currentSelectedGameObject))
            {
                lastSelected = eventSystem.currentSelectedGameObject;
            }

        }

    }
}
