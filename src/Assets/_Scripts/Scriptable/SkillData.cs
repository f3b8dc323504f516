/*
 * Holds a fixed table of skill definitions keyed by integer, built once by the static constructor,
 * and answers lookups and level-up offers from it. InitializeData creates the dictionary, and each
 * Initialize method adds one Skill. Each Skill's SkillLevel array starts with an empty level-0
 * placeholder, followed by levels that list (effect name, value) pairs. getSkill and GetSkillLevel
 * index that table directly. GetUpgradeChoice combines the caller's (key, level) list with the
 * table to build candidate next levels, then draws up to nbOptions of them at random. dataDico,
 * isInitialized and nbOptions are static state shared by every caller, and the table has to be
 * filled before any lookup, which the static constructor ensures by running before the first
 * member access.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Localization;

public static class SkillData
{
    // Dictionary keys: INT values return the corresponding data
    private static Dictionary<int, Skill> dataDico;

    /// <summary>
    /// Set to true only after InitializeData has returned, either in the static constructor or in
    /// the fallback inside GetSkillLevel, so a true value means dataDico is fully built.
    /// </summary>
    private static bool isInitialized = false;
    /// <summary>
    /// Number of random draws GetUpgradeChoice makes per call. It is public and not readonly, so
    /// any caller can change it. A value of 0 yields an empty offer list, and a value larger than
    /// the candidate count yields as many offers as there are candidates.
    /// </summary>
    public static int nbOptions = 3;

    // the skill keys that the scripts name
    public enum enumSkill { Virogun = 0, Desintegrator = 1, RandomQuarantine = 2, OffensiveFirewall = 3, AutonomousProcesses = 6, XP = 80, HealthPack = 81 }

    /// <summary>
    /// The runtime runs a static constructor once, before the first access to any static member.
    /// That is why getSkill and GetUpgradeChoice can index dataDico without a check of their own.
    /// If InitializeData throws here, for example on a duplicate key, later uses of the type fail
    /// with a TypeInitializationException.
    /// </summary>
    static SkillData()
    {
        InitializeData();
        // Set only after the build completes, so the flag never reports a half-filled table.
        isInitialized = true;
    }

    // getSkill returns the data of the skill with the corresponding INT value
    public static Skill getSkill(int indice)
    {
        // Indexes the dictionary directly, so any key that was never added throws
        // KeyNotFoundException. This includes the gaps between the used keys 0–3, 6, 20–21, 23–25,
        // 28–29, 31–32, 80 and 81, such as 4 or 22.
        return dataDico[indice];
    }

    /// <summary>
    /// Index with the raw level number: level 0 is the placeholder with no effects. Valid levels
    /// are 0–10 for keys 0–6, 0–3 for key 28, 0–5 for the other keys 20–32, and 0–1 for keys 80 and
    /// 81. A larger level throws IndexOutOfRangeException, and an unknown key throws
    /// KeyNotFoundException.
    /// </summary>
    public static SkillLevel GetSkillLevel(int indice, int level)
    {
        // Fallback that rebuilds the whole table when the flag is unset. InitializeData starts
        // from a new dictionary, so running it again does not hit duplicate-key errors.
        if (!isInitialized)
        {
            Debug.Log("dans SkillData.GetSkillLevel,  not yest initialized");
            InitializeData();
            isInitialized = true;
        }
        // Read into a local only so the logs below can report the effect count; the return
        // statement fetches the same array element again.
        SkillLevel skilllevel = dataDico[indice].skillLevels[level];
        Debug.Log("dans SkillData.GetSkillLevel,  indice = " + indice + " ,level = " + level);
        // For level 0 this logs 0, since every placeholder level is built with an empty list;
        // weapon levels log 7 and passive levels log 1.
        Debug.Log("dans SkillData.GetSkillLevel,  nb effects = " + skilllevel.effects.Count);
        return dataDico[indice].skillLevels[level];
    }

    /**
     * The SkillPanelManager asks us for possible skill upgrade choices.
     * The SkilPanelManager gave one argument, chosenSkills, which is the chosen skill list 
     * of the player in this form :
     * skill1, level 3
     * skill2, level 1
    **/
    public static List<(int, int)> GetUpgradeChoice(List<(int, int)> chosenSkills)
    {
        // possibleChoice collects every (key, level) pair the player could take next.
        // offeredChoice receives the pairs drawn from it, so each drawn pair moves from the first
        // list to the second.
        List<(int, int)> possibleChoice = new List<(int, int)>();
        List<(int, int)> offeredChoice = new List<(int, int)>();
        // Kept equal to possibleChoice.Count throughout both filling loops, so
        // possibleChoice[nbChoicePossible] in the logs always reads the entry that was just added.
        int nbChoicePossible = 0;

        // We fill possibleChoice with choice the player can, because they're already in the Skill List.
        foreach ((int, int) skill in chosenSkills)
        {
            // A skill already chosen is a candidate only below its top level, which is
            // skillLevels.Length - 1. For Virogun, with 11 levels, a chosen (0, 9) adds (0, 10)
            // and a chosen (0, 10) adds nothing. Backups (28) stops at 3, and keys 80 and 81 stop
            // at 1. A chosen key missing from dataDico throws KeyNotFoundException here.
            if (skill.Item2 < dataDico[skill.Item1].skillLevels.Length - 1)
            {
                // The candidate is the next level, which is the chosen level plus one.
                possibleChoice.Add((skill.Item1, skill.Item2 + 1));
                Debug.Log("dans SkillData.GetUpgradeChoice, possibleChoice " + nbChoicePossible + " = skill " + possibleChoice[nbChoicePossible].Item1 + " level " + possibleChoice[nbChoicePossible].Item2);
                nbChoicePossible++;
            }
        }

        // We add to possibleChoice the choices that the player can get, because there are not already in the Skill List
        foreach (int key in dataDico.Keys)
        {
            // Linear scan of chosenSkills for each table key, so a key counts as owned whenever it
            // appears in the list at any level, including level 0.
            bool alreadyExist = false;

            foreach ((int, int) skill in chosenSkills)
            {
                if (skill.Item1 == key)
                {
                    alreadyExist = true;
                    break;
                }
            }

            // Keys not owned are offered as new skills starting at level 1, since level 0 is only
            // the empty placeholder. enumSkill.XP is 80, the key the UpgradeItem entry is stored
            // under, so that entry never enters as a new skill. Key 81 (HeartItem) has no such
            // test and can be offered as (81, 1).
            if (!alreadyExist && key != (int)enumSkill.XP)
            {
                possibleChoice.Add((key, 1));
                Debug.Log("dans SkillData.GetUpgradeChoice, possibleChoice " + nbChoicePossible + " = skill " + possibleChoice[nbChoicePossible].Item1 + " level " + possibleChoice[nbChoicePossible].Item2);
                nbChoicePossible++;
            }
        }

        // We pick 3 choices, randomly in possibleChoices, to display them to the player
        System.Random rand = new System.Random();
        // Draws without replacement: each pick is removed from the pool, so the same list entry
        // cannot be offered twice in one call. With nbOptions = 3, five candidates give three
        // offers. Two candidates give two offers, and the third pass only logs. No candidates
        // gives an empty list.
        for (int i = 0; i < nbOptions; i++)
        {
            if (possibleChoice.Count > 0)
            {
                // Next(n) returns a value from 0 to n - 1, so id is always a valid index into the
                // current pool, and every remaining candidate is equally likely.
                int id = rand.Next(possibleChoice.Count);
                Debug.Log("dans SkillData.GetUpgradeChoice, possibleChoice.Count = " + possibleChoice.Count + " ,id = " + id);
                offeredChoice.Add(possibleChoice[id]);
                // RemoveAt shifts the later entries down by one, which keeps the pool contiguous
                // for the next Next(Count) draw.
                possibleChoice.RemoveAt(id);

                // Using index i is valid because once the pool is empty it stays empty. So every
                // earlier pass also added exactly one entry, and offeredChoice[i] is the entry
                // just added.
                Debug.Log("dans SkillData.GetUpgradeChoice, offered choice " + i + " = skill " + offeredChoice[i].Item1 + " level " + offeredChoice[i].Item2);
            }
            else
            {
                Debug.Log("dans SkillData.GetUpgradeChoice, no more offeredChoice");
            }
        }

        // The result is in draw order and holds between 0 and nbOptions pairs, each as (skill key,
        // level to reach).
        return offeredChoice;
    }


    /// <summary>
    /// Builds the full table of 16 entries. There are five weapon skills with keys 0–3 and 6, nine
    /// passive skills with keys 20–32, and two items with keys 80 and 81. Each Initialize method
    /// adds its Skill under a fixed key.
    /// </summary>
    private static void InitializeData()
    {
        // A new dictionary is created on every run. Dictionary.Add throws ArgumentException on a
        // key that already exists, so without this a second run of InitializeData would fail at
        // key 0.
        dataDico = new Dictionary<int, Skill>();

        // We put data inside dataDico, accordingly to indexes
        InitializeVirogun();
        InitializeDesintegrator();
        InitializeRandomQuarantine();
        InitializeOffensiveFirewall();
        InitializeAutonomousProcesses();

        // The passive skills follow. Their call order differs from their key order (Backups 28
        // comes before MultilayerFirewall 25). This only changes the order of dataDico.Keys, and
        // GetUpgradeChoice draws uniformly from its candidates, so reordering these calls does not
        // change the offer odds.
        InitializeOverdrive();
        InitializeQuantumComputing();
        InitializeStickySockets ();
        InitializeBackups();
        InitializeMultilayerFirewall ();
        InitializeParallelRun ();
        InitializeProactiveBehaviour ();
        InitializeAILearning ();
        InitializeEncryption ();


        // Items have a single real level, so once a player holds one at level 1 it is never
        // offered again as an upgrade.
        InitializeUpgradItem();
        InitializeHeartItem();
        // Reached only if every Add above succeeded, since a failing Add throws before this log.
        Debug.Log("dans SkillData.InitializeData, end of iinitilization");
    }

  /// <summary>
  /// Every weapon skill uses the same layout: an 11-element array where level 0 is an empty
  /// placeholder and levels 1–10 each list the same seven keys in the same order (damage,
  /// projectileNumber, projectileSpeed, cooldown, duration, size, knockback). Values are absolute
  /// totals for that level, not increments. Here projectileNumber equals the level, damage rises
  /// from 10 to 20, cooldown falls from 1 to 0.7, and duration grows from 2 to 3.5.
  /// </summary>
  private static void InitializeVirogun()
    {
        // Quand Virogun upgrade, power, damage, speed and duration get better
        SkillLevel[] lvl = new SkillLevel[11];
        // The placeholder level keeps this empty list, which is why it reports zero effects.
        List<(string, float)> eff = new List<(string, float)>();

        lvl[0] = new SkillLevel(0, "Virogun not yet operational", eff);

        // A fresh list is created for each level rather than clearing eff, so no two levels are
        // handed the same list object, even if SkillLevel keeps the reference it is given.
        eff = new List<(string, float)>();

        eff.Add(("damage", 10));
        eff.Add(("projectileNumber", 1));
        eff.Add(("projectileSpeed", 10));
        eff.Add(("cooldown", 1));
        eff.Add(("duration", 2));
        eff.Add(("size", 1));
        eff.Add(("knockback", 1));
        lvl[1] = new SkillLevel(1, "+ 1 Projectile", eff);

        eff = new List<(string, float)>();

        eff.Add(("damage", 10));
        eff.Add(("projectileNumber", 2));
        eff.Add(("projectileSpeed", 10));
        eff.Add(("cooldown", 1));
        eff.Add(("duration", 2));
        eff.Add(("size", 1));
        eff.Add(("knockback", 1));
        lvl[2] = new SkillLevel(2, "+ 1 Projectile", eff);

        eff = new List<(string, float)>();

        eff.Add(("damage", 10));
        eff.Add(("projectileNumber", 3));
        eff.Add(("projectileSpeed", 10));
        eff.Add(("cooldown", 1));
        eff.Add(("duration", 2.5f));
        eff.Add(("size", 1));
        eff.Add(("knockback", 1));
        lvl[3] = new SkillLevel(3, "+ 1 Projectile", eff);

        eff = new List<(string, float)>();

        eff.Add(("damage", 10));
        eff.Add(("projectileNumber", 4));
        eff.Add(("projectileSpeed", 10));
        eff.Add(("cooldown", 1));
        eff.Add(("duration", 2.5f));
        eff.Add(("size", 1));
        eff.Add(("knockback", 1));
        lvl[4] = new SkillLevel(4, "+ 1 Projectile", eff);

        eff = new List<(string, float)>();

        eff.Add(("damage", 12));
        eff.Add(("projectileNumber", 5));
        eff.Add(("projectileSpeed", 12));
        eff.Add(("cooldown", 1));
        eff.Add(("duration", 2.5f));
        eff.Add(("size", 1));
        eff.Add(("knockback", 1));
        lvl[5] = new SkillLevel(5, "+ 1 Projectile", eff);
        eff = new List<(string, float)>();

        eff.Add(("damage", 12));
        eff.Add(("projectileNumber", 6));
        eff.Add(("projectileSpeed", 12));
        // Cooldown first drops at level 6 (1 to 0.9), then again at level 8 (0.8) and at level 10
        // (0.7).
        eff.Add(("cooldown", 0.9f));
        eff.Add(("duration", 2.5f));
        eff.Add(("size", 1));
        eff.Add(("knockback", 1));
        lvl[6] = new SkillLevel(6, "+ 1 Projectile", eff);

        eff = new List<(string, float)>();

        eff.Add(("damage", 15));
        eff.Add(("projectileNumber", 7));
        eff.Add(("projectileSpeed", 12));
        eff.Add(("cooldown", 0.9f));
        eff.Add(("duration", 3));
        eff.Add(("size", 1));
        eff.Add(("knockback", 1));
        lvl[7] = new SkillLevel(7, "+ 1 Projectile", eff);

        eff = new List<(string, float)>();
        eff.Add(("damage", 15));
        eff.Add(("projectileNumber", 8));
        eff.Add(("projectileSpeed", 12));
        eff.Add(("cooldown", 0.8f));
        eff.Add(("duration", 3));
        eff.Add(("size", 1));
        eff.Add(("knockback", 1));
        lvl[8] = new SkillLevel(8, "+ 1 Projectile", eff);

        eff = new List<(string, float)>();
        eff.Add(("damage", 17));
        eff.Add(("projectileNumber", 9));
        eff.Add(("projectileSpeed", 15));
        eff.Add(("cooldown", 0.8f));
        eff.Add(("duration", 3));
        eff.Add(("size", 1));
        eff.Add(("knockback", 1));
        lvl[9] = new SkillLevel(9, "+ 1 Projectile", eff);

        eff = new List<(string, float)>();
        eff.Add(("damage", 20));
        eff.Add(("projectileNumber", 10));
        eff.Add(("projectileSpeed", 18));
        eff.Add(("cooldown", 0.7f));
        eff.Add(("duration", 3.5f));
        eff.Add(("size", 1));
        eff.Add(("knockback", 1));
        lvl[10] = new SkillLevel(10, "+ 1 Projectile", eff);
        // The second argument repeats the dictionary key 0 used on the next line and in
        // enumSkill.Virogun. The fourth argument is 0 for every weapon key below 20.
        Skill sk = new Skill("Virogun", 0, "Shoots antiviral code capsules straight in front of you", 0, lvl, "IcoVirogunSprite", new Color32(248, 146, 227, 255));
        dataDico.Add(0, sk);

// Reads level 1 back through the dictionary, which logs 7 and throws if the entry was not stored
// under key 0.
Debug.Log("dans SkillData.InitializeVirogun, check skill 0 level 1, effects.Count = " + dataDico[0].skillLevels[1].effects.Count);

    }

    /// <summary>
    /// Same 11-level, seven-effect layout as Virogun. Here projectileNumber stays 1 at every level,
    /// while damage climbs from 10 to 60, size grows from 10 to 20, and cooldown shrinks from 2 to
    /// 1.65.
    /// </summary>
    private static void InitializeDesintegrator()
    {
        // Quand Desintegrator upgrade, power, damage, speed and duration get better
        SkillLevel[] lvl = new SkillLevel[11];
        List<(string, float)> eff = new List<(string, float)>();

        lvl[0] = new SkillLevel(0, "Desintegrator not yet operational", eff);

        eff = new List<(string, float)>();

        eff.Add(("damage", 10));
        eff.Add(("projectileNumber", 1));
        eff.Add(("projectileSpeed", 10));
        eff.Add(("cooldown", 2));
        eff.Add(("duration", 1));
        eff.Add(("size", 10));
        eff.Add(("knockback", 1));
        lvl[1] = new SkillLevel(1, "+ 1 Projectile", eff);

        eff = new List<(string, float)>();

        eff.Add(("damage", 12));
        eff.Add(("projectileNumber", 1));
        eff.Add(("projectileSpeed", 10));
        eff.Add(("cooldown", 2));
        eff.Add(("duration", 1));
        eff.Add(("size", 10));
        eff.Add(("knockback", 1));
        lvl[2] = new SkillLevel(2, "+ 1 Projectile", eff);

        eff = new List<(string, float)>();

        eff.Add(("damage", 15));
        eff.Add(("projectileNumber", 1));
        eff.Add(("projectileSpeed", 10));
        eff.Add(("cooldown", 1.9f));
        eff.Add(("duration", 1));
        eff.Add(("size", 12));
        eff.Add(("knockback", 1));
        lvl[3] = new SkillLevel(3, "+ 1 Projectile", eff);

        eff = new List<(string, float)>();

        eff.Add(("damage", 18));
        eff.Add(("projectileNumber", 1));
        eff.Add(("projectileSpeed", 10));
        eff.Add(("cooldown", 1.9f));
        eff.Add(("duration", 1));
        eff.Add(("size", 12));
        eff.Add(("knockback", 1));
        lvl[4] = new SkillLevel(4, "+ 1 Projectile", eff);

        eff = new List<(string, float)>();

        eff.Add(("damage", 22));
        eff.Add(("projectileNumber", 1));
        eff.Add(("projectileSpeed", 12));
        eff.Add(("cooldown", 1.9f));
        eff.Add(("duration", 1));
        eff.Add(("size", 14));
        eff.Add(("knockback", 1));
        lvl[5] = new SkillLevel(5, "+ 1 Projectile", eff);
        eff = new List<(string, float)>();

        eff.Add(("damage", 27));
        eff.Add(("projectileNumber", 1));
        eff.Add(("projectileSpeed", 12));
        eff.Add(("cooldown", 1.8f));
        eff.Add(("duration", 1));
        eff.Add(("size", 14));
        eff.Add(("knockback", 1));
        lvl[6] = new SkillLevel(6, "+ 1 Projectile", eff);

        eff = new List<(string, float)>();

        eff.Add(("damage", 34));
        eff.Add(("projectileNumber", 1));
        eff.Add(("projectileSpeed", 12));
        eff.Add(("cooldown", 1.8f));
        eff.Add(("duration", 1));
        eff.Add(("size", 16));
        eff.Add(("knockback", 1));
        lvl[7] = new SkillLevel(7, "+ 1 Projectile", eff);

        eff = new List<(string, float)>();
        eff.Add(("damage", 42));
        eff.Add(("projectileNumber", 1));
        eff.Add(("projectileSpeed", 12));
        eff.Add(("cooldown", 1.8f));
        eff.Add(("duration", 1));
        eff.Add(("size", 16));
        eff.Add(("knockback", 1));
        lvl[8] = new SkillLevel(8, "+ 1 Projectile", eff);

        eff = new List<(string, float)>();
        eff.Add(("damage", 50));
        eff.Add(("projectileNumber", 1));
        eff.Add(("projectileSpeed", 15));
        eff.Add(("cooldown", 1.7f));
        eff.Add(("duration", 1));
        eff.Add(("size", 18));
        eff.Add(("knockback", 1));
        lvl[9] = new SkillLevel(9, "+ 1 Projectile", eff);

        eff = new List<(string, float)>();
        eff.Add(("damage", 60));
        eff.Add(("projectileNumber", 1));
        eff.Add(("projectileSpeed", 18));
        eff.Add(("cooldown", 1.65f));
        eff.Add(("duration", 1));
        eff.Add(("size", 20));
        eff.Add(("knockback", 1));
        lvl[10] = new SkillLevel(10, "+ 1 Projectile", eff);
        // Stored under key 1, which matches enumSkill.Desintegrator.
        Skill sk = new Skill("Desintegrator", 1, "Totaly erases code of closest Virus. Charges up regularly. ", 0, lvl, "Desintegrator", new Color32(5, 55, 221, 225));
        dataDico.Add(1, sk);

        Debug.Log("dans SkillData.InitializeDesintegrator, check skill 1 level 1, effects.Count = " + dataDico[1].skillLevels[1].effects.Count);

    }

    /// <summary>
    /// Same 11-level, seven-effect layout. Cooldown stays at 4 at every level, while
    /// projectileNumber equals the level, size grows from 2 to 3.2, and damage rises from 10 to 20.
    /// </summary>
    private static void InitializeRandomQuarantine()
    {
        // Quand RandomQuarantine upgrade, power, damage, speed and duration get better
        SkillLevel[] lvl = new SkillLevel[11];
        List<(string, float)> eff = new List<(string, float)>();

        lvl[0] = new SkillLevel(0, "Random Quarantine not yet operational", eff);

        eff = new List<(string, float)>();

        eff.Add(("damage", 10));
        eff.Add(("projectileNumber", 1));
        eff.Add(("projectileSpeed", 10));
        eff.Add(("cooldown", 4));
        eff.Add(("duration", 1));
        eff.Add(("size", 2));
        eff.Add(("knockback", 1));
        lvl[1] = new SkillLevel(1, "+ 1 Projectile", eff);

        eff = new List<(string, float)>();

        eff.Add(("damage", 10));
        eff.Add(("projectileNumber", 2));
        eff.Add(("projectileSpeed", 10));
        eff.Add(("cooldown", 4));
        eff.Add(("duration", 1));
        eff.Add(("size", 2));
        eff.Add(("knockback", 1));
        lvl[2] = new SkillLevel(2, "+ 1 Projectile", eff);

        eff = new List<(string, float)>();

        eff.Add(("damage", 10));
        eff.Add(("projectileNumber", 3));
        eff.Add(("projectileSpeed", 10));
        eff.Add(("cooldown", 4));
        eff.Add(("duration", 1));
        eff.Add(("size", 2.5f));
        eff.Add(("knockback", 1));
        lvl[3] = new SkillLevel(3, "+ 1 Projectile", eff);

        eff = new List<(string, float)>();

        eff.Add(("damage", 12));
        eff.Add(("projectileNumber", 4));
        eff.Add(("projectileSpeed", 10));
        eff.Add(("cooldown", 4));
        eff.Add(("duration", 1.5f));
        eff.Add(("size", 2.5f));
        eff.Add(("knockback", 1));
        lvl[4] = new SkillLevel(4, "+ 1 Projectile", eff);

        eff = new List<(string, float)>();

        eff.Add(("damage", 12));
        eff.Add(("projectileNumber", 5));
        eff.Add(("projectileSpeed", 12));
        eff.Add(("cooldown", 4));
        eff.Add(("duration", 1.5f));
        eff.Add(("size", 2.8f));
        eff.Add(("knockback", 1));
        lvl[5] = new SkillLevel(5, "+ 1 Projectile", eff);
        eff = new List<(string, float)>();

        eff.Add(("damage", 15));
        eff.Add(("projectileNumber", 6));
        eff.Add(("projectileSpeed", 12));
        eff.Add(("cooldown", 4));
        eff.Add(("duration", 1.5f));
        eff.Add(("size", 2.8f));
        eff.Add(("knockback", 1));
        lvl[6] = new SkillLevel(6, "+ 1 Projectile", eff);

        eff = new List<(string, float)>();

        eff.Add(("damage", 15));
        eff.Add(("projectileNumber", 7));
        eff.Add(("projectileSpeed", 12));
        eff.Add(("cooldown", 4));
        eff.Add(("duration", 1.5f));
        eff.Add(("size", 3));
        eff.Add(("knockback", 1));
        lvl[7] = new SkillLevel(7, "+ 1 Projectile", eff);

        eff = new List<(string, float)>();
        eff.Add(("damage", 17));
        eff.Add(("projectileNumber", 8));
        eff.Add(("projectileSpeed", 12));
        eff.Add(("cooldown", 4));
        eff.Add(("duration", 1.5f));
        eff.Add(("size", 3));
        eff.Add(("knockback", 1));
        lvl[8] = new SkillLevel(8, "+ 1 Projectile", eff);

        eff = new List<(string, float)>();
        eff.Add(("damage", 17));
        eff.Add(("projectileNumber", 9));
        eff.Add(("projectileSpeed", 15));
        eff.Add(("cooldown", 4));
        eff.Add(("duration", 1.5f));
        eff.Add(("size", 3.2f));
        eff.Add(("knockback", 1));
        lvl[9] = new SkillLevel(9, "+ 1 Projectile", eff);

        eff = new List<(string, float)>();
        eff.Add(("damage", 20));
        eff.Add(("projectileNumber", 10));
        eff.Add(("projectileSpeed", 18));
        eff.Add(("cooldown", 4));
        eff.Add(("duration", 2));
        eff.Add(("size", 3.2f));
        eff.Add(("knockback", 1));
        lvl[10] = new SkillLevel(10, "+ 1 Projectile", eff);
        // Stored under key 2, which matches enumSkill.RandomQuarantine.
        Skill sk = new Skill("RandomQuarantine", 2, "Puts random viruses in quarantine, causing immobilisation", 0, lvl, "RandomQuarantine", new Color32(196, 146, 248, 255));
        dataDico.Add(2, sk);

        Debug.Log("dans SkillData.InitializeDesintegrator, check skill 1 level 1, effects.Count = " + dataDico[2].skillLevels[1].effects.Count);

    }

    /// <summary>
    /// Same 11-level, seven-effect layout, with projectileNumber, projectileSpeed and duration at 0
    /// on every level. The cooldown steps match the percentages above: 0.5 × 0.9 = 0.45 at level 4,
    /// 0.5 × 0.8 = 0.4 at level 7, and 0.5 × 0.7 = 0.35 at level 10. Size goes from 2 to 4.5 and
    /// knockback from 1 to 2.5.
    /// </summary>
    private static void InitializeOffensiveFirewall()
    {
        // Autour de vous, puis les efforts des virus seront totalement consacré à la sortie de la zone. 
        // Battez-les un par un, car isolés, ils sont parfait...
        // Quand OffensiveFirewall upgrade, damage and knockback get better
        // Quand OffensiveFirewall upgrade, cooldown gets shorter (100% to 70% by 10%)
        // Attack radius gets bigger by 0.5
        SkillLevel[] lvl = new SkillLevel[11];
        List<(string, float)> eff = new List<(string, float)>();

        lvl[0] = new SkillLevel(0, "Virogun not yet operational", eff);

        eff = new List<(string, float)>();

        eff.Add(("damage", 4));
        eff.Add(("projectileNumber", 0));
        eff.Add(("projectileSpeed", 0));
        eff.Add(("cooldown", 0.5f));
        eff.Add(("duration", 0));
        eff.Add(("size", 2));
        eff.Add(("knockback", 1));
        lvl[1] = new SkillLevel(1, "+ 1 Projectile", eff);

        eff = new List<(string, float)>();

        eff.Add(("damage", 4));
        eff.Add(("projectileNumber", 0));
        eff.Add(("projectileSpeed", 0));
        eff.Add(("cooldown", 0.5f));
        eff.Add(("duration", 0));
        eff.Add(("size", 2.5f));
        eff.Add(("knockback", 1));
        lvl[2] = new SkillLevel(2, "+ 1 Projectile", eff);

        eff = new List<(string, float)>();

        eff.Add(("damage", 4));
        eff.Add(("projectileNumber", 0));
        eff.Add(("projectileSpeed", 0));
        eff.Add(("cooldown", 0.5f));
        eff.Add(("duration", 0));
        eff.Add(("size", 3));
        eff.Add(("knockback", 1));
        lvl[3] = new SkillLevel(3, "+ 1 Projectile", eff);

        eff = new List<(string, float)>();

        eff.Add(("damage", 4));
        eff.Add(("projectileNumber", 0));
        eff.Add(("projectileSpeed", 0));
        eff.Add(("cooldown", 0.45f));
        eff.Add(("duration", 0));
        eff.Add(("size", 3));
        eff.Add(("knockback", 1.5f));
        lvl[4] = new SkillLevel(4, "+ 1 Projectile", eff);

        eff = new List<(string, float)>();

        eff.Add(("damage", 4));
        eff.Add(("projectileNumber", 0));
        eff.Add(("projectileSpeed", 0));
        eff.Add(("cooldown", 0.45f));
        eff.Add(("duration", 0));
        eff.Add(("size", 3.5f));
        eff.Add(("knockback", 1.5f));
        lvl[5] = new SkillLevel(5, "+ 1 Projectile", eff);
        eff = new List<(string, float)>();

        eff.Add(("damage", 5));
        eff.Add(("projectileNumber", 0));
        eff.Add(("projectileSpeed", 0));
        eff.Add(("cooldown", 0.45f));
        eff.Add(("duration", 0));
        eff.Add(("size", 3.5f));
        eff.Add(("knockback", 1.5f));
        lvl[6] = new SkillLevel(6, "+ 1 Projectile", eff);

        eff = new List<(string, float)>();

        eff.Add(("damage", 5));
        eff.Add(("projectileNumber", 0));
        eff.Add(("projectileSpeed", 0));
        eff.Add(("cooldown", 0.4f));
        eff.Add(("duration", 0));
        eff.Add(("size", 3.5f));
        eff.Add(("knockback", 2));
        lvl[7] = new SkillLevel(7, "+ 1 Projectile", eff);

        eff = new List<(string, float)>();
        eff.Add(("damage", 5));
        eff.Add(("projectileNumber", 0));
        eff.Add(("projectileSpeed", 0));
        eff.Add(("cooldown", 0.4f));
        eff.Add(("duration", 0));
        eff.Add(("size", 4));
        eff.Add(("knockback", 2));
        lvl[8] = new SkillLevel(8, "+ 1 Projectile", eff);

        eff = new List<(string, float)>();
        eff.Add(("damage", 6));
        eff.Add(("projectileNumber", 0));
        eff.Add(("projectileSpeed", 0));
        eff.Add(("cooldown", 0.4f));
        eff.Add(("duration", 0));
        eff.Add(("size", 4));
        eff.Add(("knockback", 2));
        lvl[9] = new SkillLevel(9, "+ 1 Projectile", eff);

        eff = new List<(string, float)>();
        eff.Add(("damage", 7));
        eff.Add(("projectileNumber", 0));
        eff.Add(("projectileSpeed", 0));
        eff.Add(("cooldown", 0.35f));
        eff.Add(("duration", 0));
        eff.Add(("size", 4.5f));
        eff.Add(("knockback", 2.5f));
        lvl[10] = new SkillLevel(10, "+ 1 Projectile", eff);
        // Stored under key 3, which matches enumSkill.OffensiveFirewall.
        Skill sk = new Skill("OffensiveFirewall", 3, "Firewall that damages those who are trying to get through", 0, lvl, "IcoOffensiveFirewall", new Color32(239, 0, 0, 255));
        dataDico.Add(3, sk);

        Debug.Log("dans SkillData.InitializeOffensiveFirewall, check skill 3 level 1, effects.Count = " + dataDico[3].skillLevels[1].effects.Count);
    }

    /// <summary>
    /// Same 11-level, seven-effect layout with duration at 0 throughout. projectileNumber grows in
    /// steps: 1 at level 1, then 2, 3 and 4 from levels 2, 5 and 8, and 5 at level 10. Damage rises
    /// from 10 to 30 and size from 2 to 5.
    /// </summary>
    private static void InitializeAutonomousProcesses()
    {
        // Quand AutonomousProcesses upgrade, damage, number, speed, size and knockback get better
        SkillLevel[] lvl = new SkillLevel[11];
        List<(string, float)> eff = new List<(string, float)>();

        lvl[0] = new SkillLevel(0, "Autonomous Processes not yet operational", eff);

        eff = new List<(string, float)>();

        eff.Add(("damage", 10));
        eff.Add(("projectileNumber", 1));
        eff.Add(("projectileSpeed", 2));
        eff.Add(("cooldown", 0.5f));
        eff.Add(("duration", 0));
        eff.Add(("size", 2));
        eff.Add(("knockback", 1));
        lvl[1] = new SkillLevel(1, "+ 1 Projectile", eff);

        eff = new List<(string, float)>();

        eff.Add(("damage", 10));
        eff.Add(("projectileNumber", 2));
        eff.Add(("projectileSpeed", 2));
        eff.Add(("cooldown", 0.5f));
        eff.Add(("duration", 0));
        eff.Add(("size", 3));
        eff.Add(("knockback", 1));
        lvl[2] = new SkillLevel(2, "+ 1 Projectile", eff);

        eff = new List<(string, float)>();

        eff.Add(("damage", 15));
        eff.Add(("projectileNumber", 2));
        eff.Add(("projectileSpeed", 2));
        eff.Add(("cooldown", 0.5f));
        eff.Add(("duration", 0));
        eff.Add(("size", 3));
        eff.Add(("knockback", 1));
        lvl[3] = new SkillLevel(3, "+ 1 Projectile", eff);

        eff = new List<(string, float)>();

        eff.Add(("damage", 15));
        eff.Add(("projectileNumber", 2));
        eff.Add(("projectileSpeed", 2.5f));
        eff.Add(("cooldown", 0.5f));
        eff.Add(("duration", 0));
        eff.Add(("size", 3));
        eff.Add(("knockback", 1.5f));
        lvl[4] = new SkillLevel(4, "+ 1 Projectile", eff);

        eff = new List<(string, float)>();

        eff.Add(("damage", 15));
        eff.Add(("projectileNumber", 3));
        eff.Add(("projectileSpeed", 2.5f));
        eff.Add(("cooldown", 0.5f));
        eff.Add(("duration", 0));
        eff.Add(("size", 3));
        eff.Add(("knockback", 1.5f));
        lvl[5] = new SkillLevel(5, "+ 1 Projectile", eff);
        eff = new List<(string, float)>();

        eff.Add(("damage", 20));
        eff.Add(("projectileNumber", 3));
        eff.Add(("projectileSpeed", 2.5f));
        eff.Add(("cooldown", 0.5f));
        eff.Add(("duration", 0));
        eff.Add(("size", 3));
        eff.Add(("knockback", 1.5f));
        lvl[6] = new SkillLevel(6, "+ 1 Projectile", eff);

        eff = new List<(string, float)>();

        eff.Add(("damage", 20));
        eff.Add(("projectileNumber", 3));
        eff.Add(("projectileSpeed", 3));
        eff.Add(("cooldown", 0.45f));
        eff.Add(("duration", 0));
        eff.Add(("size", 4));
        eff.Add(("knockback", 2));
        lvl[7] = new SkillLevel(7, "+ 1 Projectile", eff);

        eff = new List<(string, float)>();
        eff.Add(("damage", 20));
        eff.Add(("projectileNumber", 4));
        eff.Add(("projectileSpeed", 3));
        eff.Add(("cooldown", 0.45f));
        eff.Add(("duration", 0));
        eff.Add(("size", 4));
        eff.Add(("knockback", 2));
        lvl[8] = new SkillLevel(8, "+ 1 Projectile", eff);

        eff = new List<(string, float)>();
        eff.Add(("damage", 25));
        eff.Add(("projectileNumber", 4));
        eff.Add(("projectileSpeed", 3));
        eff.Add(("cooldown", 0.45f));
        eff.Add(("duration", 0));
        eff.Add(("size", 4));
        eff.Add(("knockback", 2));
        lvl[9] = new SkillLevel(9, "+ 1 Projectile", eff);

        eff = new List<(string, float)>();
        eff.Add(("damage", 30));
        eff.Add(("projectileNumber", 5));
        eff.Add(("projectileSpeed", 3.5f));
        eff.Add(("cooldown", 0.4f));
        eff.Add(("duration", 0));
        eff.Add(("size", 5));
        eff.Add(("knockback", 2.5f));
        lvl[10] = new SkillLevel(10, "+ 1 Projectile", eff);
        // Stored under key 6, not 4, which matches enumSkill.AutonomousProcesses = 6. Keys 4 and 5
        // stay unused.
        Skill sk = new Skill("AutonomousProcesses", 6, "Autonomous Processes that orbit around you", 0, lvl, "AutonomousProcesses", new Color32(245, 225, 0, 255));
        dataDico.Add(6, sk);

        Debug.Log("dans SkillData.InitializeOffensiveFirewall, check skill 3 level 1, effects.Count = " + dataDico[6].skillLevels[1].effects.Count);
    }

 
   
  

   
    
    /// <summary>
    /// Passive skills use a 6-element array, levels 0–5, with one effect per level. Values are
    /// running totals, so level 3 stores 0.3, while each level's text names the single step that
    /// level adds.
    /// </summary>
    private static void InitializeOverdrive()
    {
        /* overdrive increases weapon damage by 10%, 20%, 30%, 40%, then 50%
        */
        SkillLevel[] lvl = new SkillLevel[6];
        List<(string, float)> eff = new List<(string, float)>();

        lvl[0] = new SkillLevel(0, "Overdrive not yet operational", eff);

        eff = new List<(string, float)>();
        eff.Add(("bonusAddDamage", 0.1f));
        lvl[1] = new SkillLevel(1, "+ 10% Damage", eff);

        eff = new List<(string, float)>();
        eff.Add(("bonusAddDamage", 0.2f));
        lvl[2] = new SkillLevel(2, "+ 10% Damage", eff);

        eff = new List<(string, float)>();
        eff.Add(("bonusAddDamage", 0.3f));
        lvl[3] = new SkillLevel(3, "+ 10% Damage", eff);

        eff = new List<(string, float)>();
        eff.Add(("bonusAddDamage", 0.4f));
        lvl[4] = new SkillLevel(4, "+ 10% Damage", eff);

        eff = new List<(string, float)>();
        eff.Add(("bonusAddDamage", 0.5f));
        lvl[5] = new SkillLevel(5, "+ 10% Damage", eff);

        // Key 20 starts the passive range. The fourth argument is 1 for every key from 20 to 32.
        Skill sk = new Skill("Overdrive", 20, "Increases weapon damage", 1, lvl, "IcoPower", new Color32(253, 174, 8, 255));
        dataDico.Add(20, sk);
        Debug.Log("dans SkillData.InitializeOverdrive, check skill 20 level 1, effects.Count = " + dataDico[20].skillLevels[1].effects.Count);
    }
    /// <summary>
    /// Stored as negative fractions equal to -0.07 × level, so level 5 holds -0.35, the total
    /// reduction.
    /// </summary>
    private static void InitializeQuantumComputing()
    {
        /* quantum computing cut weapons cooldown by 7%, 14%, 21%, 28%, then 35%
        */
        SkillLevel[] lvl = new SkillLevel[6];
        List<(string, float)> eff = new List<(string, float)>();

        lvl[0] = new SkillLevel(0, "Quantum Computing not yet operational", eff);

        eff = new List<(string, float)>();
        eff.Add(("bonusAddCooldown", -0.07f));
        lvl[1] = new SkillLevel(1, "+ 7% Cooldowns reduction", eff);

        eff = new List<(string, float)>();
        eff.Add(("bonusAddCooldown", -0.14f));
        lvl[2] = new SkillLevel(2, "+ 7% Cooldowns reduction", eff);

        eff = new List<(string, float)>();
        eff.Add(("bonusAddCooldown", -0.21f));
        lvl[3] = new SkillLevel(3, "+ 7% Cooldowns reduction", eff);

        eff = new List<(string, float)>();
        eff.Add(("bonusAddCooldown", -0.28f));
        lvl[4] = new SkillLevel(4, "+ 7% Cooldowns reduction", eff);

        eff = new List<(string, float)>();
        eff.Add(("bonusAddCooldown", -0.35f));
        lvl[5] = new SkillLevel(5, "+ 7% Cooldowns reduction", eff);

        Skill sk = new Skill("QuantumComputing", 21, "Reduces cooldowns", 1, lvl, "QuantumProcessing", new Color32(121, 250, 186, 255));
        dataDico.Add(21, sk);
        Debug.Log("dans SkillData.QuantumComputing, check skill 21 level 1, effects.Count = " + dataDico[21].skillLevels[1].effects.Count);
    }
       /// <summary>
       /// Catch range equals 1.5 × level: 1.5, 3.0, 4.5, 6 and 7.5 for levels 1 to 5.
       /// </summary>
       private static void InitializeStickySockets()
    {
        /* sticky sockets lets the player catches nearest virus/firewall within a certain radius, def 1.5, 3, 4.5, 6, 7.5
        */
        SkillLevel[] lvl = new SkillLevel[6];
        List<(string, float)> eff = new List<(string, float)>();

        lvl[0] = new SkillLevel(0, "Sticky Sockets not yet operational", eff);


        eff = new List<(string, float)>();
        eff.Add(("catchRange", 1.5f));
        lvl[1] = new SkillLevel(1, "+ 1 Catch Range", eff);

        eff = new List<(string, float)>();
        eff.Add(("catchRange", 3.0f));
        lvl[2] = new SkillLevel(2, "+ 1 Catch Range", eff);

        eff = new List<(string, float)>();
        eff.Add(("catchRange", 4.5f));
        lvl[3] = new SkillLevel(3, "+ 1 Catch Range", eff);

        eff = new List<(string, float)>();
        eff.Add(("catchRange", 6));
        lvl[4] = new SkillLevel(4, "+ 1 Catch Range", eff);

        eff = new List<(string, float)>();
        eff.Add(("catchRange", 7.5f));
        lvl[5] = new SkillLevel(5, "+ 1 Catch Range", eff);

        Skill sk = new Skill("StickySockets", 23, "Increases data catch range", 1, lvl, "IcoCatchRange", new Color32(60, 221, 199, 255));
        dataDico.Add(23, sk);
        Debug.Log("dans SkillData.InitializeStickySockets, check skill 23 level 1, effects.Count = " + dataDico[23].skillLevels[1].effects.Count);
    }

    /// <summary>
    /// Player speed bonus equals 0.5 × level, reaching 2.5 at level 5.
    /// </summary>
    private static void InitializeParallelRun()
    {
        /* Parallel Run to increase player's speed
        */
        SkillLevel[] lvl = new SkillLevel[6];
        List<(string, float)> eff = new List<(string, float)>();

        lvl[0] = new SkillLevel(0, "Parallel Run not yes operational", eff);


        eff = new List<(string, float)>();
        eff.Add(("playerSpeed", 0.5f));
        lvl[1] = new SkillLevel(1, "+ 1 Catch Range", eff);

        eff = new List<(string, float)>();
        eff.Add(("playerSpeed", 1f));
        lvl[2] = new SkillLevel(2, "+ 1 Catch Range", eff);

        eff = new List<(string, float)>();
        eff.Add(("playerSpeed", 1.5f));
        lvl[3] = new SkillLevel(3, "+ 1 Catch Range", eff);

        eff = new List<(string, float)>();
        eff.Add(("playerSpeed", 2));
        lvl[4] = new SkillLevel(4, "+ 1 Catch Range", eff);

        eff = new List<(string, float)>();
        eff.Add(("playerSpeed", 2.5f));
        lvl[5] = new SkillLevel(5, "+ 1 Catch Range", eff);

        Skill sk = new Skill("ParallelRun", 24, "Increases your mouvement speed", 1, lvl, "ParallelRun", new Color32(246, 250, 117, 225));
        dataDico.Add(24, sk);
        Debug.Log("dans SkillData.ParallelRun, check skill 24 level 1, effects.Count = " + dataDico[24].skillLevels[1].effects.Count);
    }

    /// <summary>
    /// Armor equals the level number, from 1 at level 1 to 5 at level 5.
    /// </summary>
    private static void InitializeMultilayerFirewall()
    {
        /* Multilayer Firewall to reduce damage by 1
        */
        SkillLevel[] lvl = new SkillLevel[6];
        List<(string, float)> eff = new List<(string, float)>();

        lvl[0] = new SkillLevel(0, "MultilayerFirewall not yes operational", eff);


        eff = new List<(string, float)>();
        eff.Add(("armor", 1f));
        lvl[1] = new SkillLevel(1, "+ 1 Protection", eff);

        eff = new List<(string, float)>();
        eff.Add(("armor", 2));
        lvl[2] = new SkillLevel(2, "+ 1 Protection", eff);

        eff = new List<(string, float)>();
        eff.Add(("armor", 3));
        lvl[3] = new SkillLevel(3, "+ 1 Protection", eff);

        eff = new List<(string, float)>();
        eff.Add(("armor", 4));
        lvl[4] = new SkillLevel(4, "+ 1 Protection", eff);

        eff = new List<(string, float)>();
        eff.Add(("armor", 5));
        lvl[5] = new SkillLevel(5, "+ 1 Protection", eff);

        Skill sk = new Skill("MultilayerFirewall", 25, "Reduces damage taken", 1, lvl, "MultilayerFirewall", new Color32(162, 87, 53, 255));
        dataDico.Add(25, sk);
        Debug.Log("dans SkillData.InitializeMultilayerFirewall, check skill 25 level 1, effects.Count = " + dataDico[25].skillLevels[1].effects.Count);
    }

    /// <summary>
    /// Only a 4-element array, so the top level is 3. GetUpgradeChoice offers (28, 1) to (28, 3)
    /// and nothing after a chosen (28, 3).
    /// </summary>
    private static void InitializeBackups()
    {
        /* Backups, gives initial backups, def 1, 2, 3
        */
        SkillLevel[] lvl = new SkillLevel[4];
        List<(string, float)> eff = new List<(string, float)>();

        lvl[0] = new SkillLevel(0, "Backups not yet operational", eff);

        eff = new List<(string, float)>();
        eff.Add(("backups", 1f));
        lvl[1] = new SkillLevel(1, "+ 1 Backup", eff);

        eff = new List<(string, float)>();
        eff.Add(("backups", 2f));
        lvl[2] = new SkillLevel(2, "+ 1 Backup", eff);

        eff = new List<(string, float)>();
        eff.Add(("backups", 3f));
        lvl[3] = new SkillLevel(3, "+ 1 Backup", eff);


        Skill sk = new Skill("Backups", 28, "Allow to launch a fresh new process", 1, lvl, "Backups", new Color32(10, 238, 31, 255));
        dataDico.Add(28, sk);
        Debug.Log("dans SkillData.InitializeBackups, check skill 28 level 1, effects.Count = " + dataDico[28].skillLevels[1].effects.Count);
    }

    /// <summary>
    /// The stored hpRegen value is 0.5 × level, ranging from 0.5 at level 1 to 2.5 at level 5.
    /// </summary>
    private static void InitializeProactiveBehaviour()
    {
        /* Proactive Behaviour, Increases health recovery by 0.5+0.5n
        */
        SkillLevel[] lvl = new SkillLevel[6];
        List<(string, float)> eff = new List<(string, float)>();

        lvl[0] = new SkillLevel(0, "Proactive Behaviour not yet operational", eff);

        eff = new List<(string, float)>();
        eff.Add(("hpRegen", 0.5f));
        lvl[1] = new SkillLevel(1, "+ 0.5 health recovery", eff);

        eff = new List<(string, float)>();
        eff.Add(("hpRegen", 1f));
        lvl[2] = new SkillLevel(2, "+ 0.5 health recovery", eff);

        eff = new List<(string, float)>();
        eff.Add(("hpRegen", 1.5f));
        lvl[3] = new SkillLevel(3, "+ 0.5 health recovery", eff);

        eff = new List<(string, float)>();
        eff.Add(("hpRegen", 2f));
        lvl[4] = new SkillLevel(4, "+ 0.5 health recovery", eff);

        eff = new List<(string, float)>();
        eff.Add(("hpRegen", 2.5f));
        lvl[5] = new SkillLevel(5, "+ 0.5 health recovery", eff);

        Skill sk = new Skill("ProactiveBehaviour", 29, "Increases health recovery", 1, lvl, "ProactiveBehaviour", new Color32(26, 162, 71, 255));
        dataDico.Add(29, sk);
        Debug.Log("dans SkillData.InitializeProactiveBehaviour, check skill 29 level 1, effects.Count = " + dataDico[29].skillLevels[1].effects.Count);
    }
    
    /// <summary>
    /// Stored as negative totals equal to -0.08 × level, reaching -0.40 at level 5.
    /// </summary>
    private static void InitializeAILearning()
    {
        /* AI Learning, Decreases the amount of data needed to reach the next upgrade by 8%, 16%, 24%, 32% then 40%
        */
        SkillLevel[] lvl = new SkillLevel[6];
        List<(string, float)> eff = new List<(string, float)>();

        lvl[0] = new SkillLevel(0, "AI Learning not yet operational", eff);

        eff = new List<(string, float)>();
        eff.Add(("xpReduc", -0.08f));
        lvl[1] = new SkillLevel(1, "- 8% data needed", eff);

        eff = new List<(string, float)>();
        eff.Add(("xpReduc", -0.16f));
        lvl[2] = new SkillLevel(2, "- 8% data needed", eff);

        eff = new List<(string, float)>();
        eff.Add(("xpReduc", -0.24f));
        lvl[3] = new SkillLevel(3, "- 8% data needed", eff);

        eff = new List<(string, float)>();
        eff.Add(("xpReduc", -0.32f));
        lvl[4] = new SkillLevel(4, "- 8% data needed", eff);

        eff = new List<(string, float)>();
        eff.Add(("xpReduc", -0.40f));
        lvl[5] = new SkillLevel(5, "- 8% data needed", eff);

        Skill sk = new Skill("AILearning", 31, "Decreases the amount of data needed to reach the next upgrade", 1, lvl, "IcoAILearning", new Color32(42, 91, 176, 255));
        dataDico.Add(31, sk);
        Debug.Log("dans SkillData.InitializeAILearning, check skill 31 level 1, effects.Count = " + dataDico[31].skillLevels[1].effects.Count);
    }

    /// <summary>
    /// The duration bonus is 0.1 × level, so level 5 holds 0.5.
    /// </summary>
    private static void InitializeEncryption()
    {
        /* Encryption increases effects duration by 10%, 20%, 30%, 40% then 50%
        */
        SkillLevel[] lvl = new SkillLevel[6];
        List<(string, float)> eff = new List<(string, float)>();

        lvl[0] = new SkillLevel(0, "Encryption not yet operational", eff);

        eff = new List<(string, float)>();
        eff.Add(("bonusAddDuration", 0.1f));
        lvl[1] = new SkillLevel(1, "+10% Duration", eff);

        eff = new List<(string, float)>();
        eff.Add(("bonusAddDuration", 0.2f));
        lvl[2] = new SkillLevel(2, "+10% Duration", eff);

        eff = new List<(string, float)>();
        eff.Add(("bonusAddDuration", 0.3f));
        lvl[3] = new SkillLevel(3, "+10% Duration", eff);

        eff = new List<(string, float)>();
        eff.Add(("bonusAddDuration", 0.4f));
        lvl[4] = new SkillLevel(4, "+10% Duration", eff);

        eff = new List<(string, float)>();
        eff.Add(("bonusAddDuration", 0.5f));
        lvl[5] = new SkillLevel(5, "+10% Duration", eff);

        Skill sk = new Skill("Encryption", 32, "Encrypted code increases effects duration", 1, lvl, "Encryption", new Color32(198, 24, 144, 255));
        dataDico.Add(32, sk);
        Debug.Log("dans SkillData.InitializeEncryption, check skill 32 level 1, effects.Count = " + dataDico[32].skillLevels[1].effects.Count);
    }

    /// <summary>
    /// A 2-element array, so the only real level is 1. Key 80 is excluded from new-skill candidates
    /// by the enumSkill.XP test in GetUpgradeChoice, so it can appear only as the next level of an
    /// entry the caller already lists below level 1.
    /// </summary>
    private static void InitializeUpgradItem()
    {
        /* un level qui n'affecte qu'une skill de type Self ou Weapon
        */
        SkillLevel[] lvl = new SkillLevel[2];
        List<(string, float)> eff = new List<(string, float)>();

        lvl[0] = new SkillLevel(0, "Upgrade Item not yet operational", eff);

        eff = new List<(string, float)>();

        eff.Add(("bonusUpgrade", 1));
        lvl[1] = new SkillLevel(1, "+1 Upgrade", eff);

        // The fourth argument is 10 here, as for key 81.
        Skill sk = new Skill("UpgradeItem", 80, "Immediately upgrade a skill", 10, lvl, "UpgradeItem", new Color32(107, 207, 243, 255));
        dataDico.Add(80, sk);

        Debug.Log("dans SkillData.InitializeUpgradeItem, check skill 80 level 1, effects.Count = " + dataDico[80].skillLevels[1].effects.Count);
    }
   
    

    /// <summary>
    /// Stored under key 81, which matches enumSkill.HealthPack. Unlike key 80, it is not filtered
    /// out, so GetUpgradeChoice can offer (81, 1) whenever the caller's list lacks key 81.
    /// </summary>
    private static void InitializeHeartItem()
    {
        /* un level qui n'affecte pas les skills
        */
        SkillLevel[] lvl = new SkillLevel[2];
        List<(string, float)> eff = new List<(string, float)>();

        lvl[0] = new SkillLevel(0, "Heart Item not yet operational", eff);

        eff = new List<(string, float)>();

        // The single real level carries one effect with value 50.
        eff.Add(("bonusHp", 50));
        lvl[1] = new SkillLevel(1, "+50 hp", eff);

        Skill sk = new Skill("HeartItem", 81, "Immediately increases HP", 10, lvl, "HeartItem", new Color32(241, 104, 103, 255));
        dataDico.Add(81, sk);

        Debug.Log("dans SkillData.InitializeHeartItem, check skill 81 level 1, effects.Count = " + dataDico[81].skillLevels[1].effects.Count);
    }

}
