/*
 * Keeps a fixed-size table of the best runs, ranked by survival time, and mirrors it in
 * PlayerPrefs under keys indexed by slot. The static constructor either loads the stored table or
 * writes an empty one and sets a flag key. IsAddible and AddScore compare a new time against the
 * table, and AddScore inserts the run and saves the whole table.
 */
using UnityEngine;
using UnityEngine.UI;

public static class HighScores
{

    public static int highScoresNumer;
    /// <summary>
    /// Tuple fields line up with the key prefixes in order: name, time, level reached, kills.
    /// AddScore keeps index 0 as the longest time, so entries stay in descending time order.
    /// </summary>
    public static (string name, float time, int level, int kills)[] highScores;
    // each tuple is a playerName/time/LevelReach/score quadruplet

    static HighScores()
    {
        highScoresNumer = 5;
        highScores = new (string, float, int, int)[highScoresNumer];
        // The flag key is only written at the end of InitializeHighScores, so the default entries
        // are written once per PlayerPrefs store.
        if (PlayerPrefs.HasKey("isHighScoresInitiated"))
        {
            LoadHighScores();
        }
        else
        {
            InitializeHighScores();
        }
    }

    private static void InitializeHighScores()
    {
        Debug.Log("dans HighScores.initializeHighScore");
        for (int i = 0; i < highScoresNumer; i++)
        {
            // Keys are built by appending the slot index, for example HStime0 through HStime4 for
            // five slots.
            PlayerPrefs.SetString("HSPlayerName" + i, "");
            PlayerPrefs.SetFloat("HStime" + i, 0.0f);
            PlayerPrefs.SetInt("HSmaxLevel" + i, 0);
            PlayerPrefs.SetInt("HSenemyKilled" + i, 0);
        }
        PlayerPrefs.SetInt("isHighScoresInitiated", 1);
    }

    private static void LoadHighScores()
    {
        for (int i = 0; i < highScoresNumer; i++)
        {
            highScores[i] = (PlayerPrefs.GetString("HSPlayerName" + i),
                PlayerPrefs.GetFloat("HStime" + i),
                PlayerPrefs.GetInt("HSmaxLevel" + i),
                PlayerPrefs.GetInt("HSenemyKilled" + i)
                );
        }
    }

    private static void SaveHighScores()
    {
        Debug.Log("dans HighScores.SaveHighScore");
        for (int i = 0; i < highScoresNumer; i++)
        {
            PlayerPrefs.SetString("HSPlayerName" + i, highScores[i].Item1);
            PlayerPrefs.SetFloat("HStime" + i, highScores[i].Item2);
            PlayerPrefs.SetInt("HSmaxLevel" + i, highScores[i].Item3);
            PlayerPrefs.SetInt("HSenemyKilled" + i, highScores[i].Item4);
        }
    }

    public static void ResetHighScores()
    {
        // Loading right after writing the defaults makes the in-memory array match the zeroed
        // stored values.
        InitializeHighScores();
        LoadHighScores();
    }

    public static bool IsAddible(float newTime)
    {
        bool isAddible = false;
        for (int i = 0; i < highScoresNumer; i++)
        {
            // Returns true as soon as newTime is strictly greater than any slot's time, so a tie
            // is not enough; against an all-zero table, any positive time qualifies.
            if (newTime > highScores[i].Item2)
            {
                isAddible = true;
                break;
            }
        }
        return isAddible;
    }

    public static void AddScore(string name, float time, int maxLevel, int enemyKilled)
    {
        Debug.Log("dans HighScores.addScore, name = " + name);
        // If the time beats no slot, pos stays at the last slot and that entry is replaced.
        int pos = highScoresNumer - 1;
        for (int i = 0; i < highScoresNumer; i++)
        {
            if (time > highScores[i].Item2)
            {
                pos = i;
                break;
            }
        }
        // Example: with times 50, 40, 30, 20, 10 and a new time of 35, pos is 2. Entries 30 and 20
        // shift down one slot, 10 is dropped, and 35 goes into slot 2.
        for (int i = highScoresNumer - 1; i > pos; i--)
        {
            highScores[i] = highScores[i - 1];
        }
        highScores[pos] = (name, time, maxLevel, enemyKilled);
        SaveHighScores();
    }

}
