/*
 * Moves the player and handles what touches it: each frame Update turns keys into a unit
 * direction, and FixedUpdate applies it through the Rigidbody at height 1. Trigger callbacks take
 * contact damage from Enemy01 objects, with a per-enemy cooldown kept in enemyTouchingDico, and
 * briefly swap the material as a hit flash. Pickups feed the HpManager and XpManager. XPLevelUp
 * opens the upgrade choice window, and XPLevelUpCallback applies the pick and clears isUpdating.
 * Awake must create skillManager before Start builds the managers and calls UpdateAllStats, which
 * turns on the weapons of the chosen skills.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Player : MonoBehaviour
{
    public Rigidbody rb;

    public Vector3 mouvement;

    public Vector3 lookDirection;

    /// <summary>
    /// Keyed by the enemy's instance id, holding the enemy and the Time.time after which it may
    /// damage the player again; while a key is present, that enemy deals no damage.
    /// </summary>
    private Dictionary<int, (GameObject, float)> enemyTouchingDico;

    public float touchCoolDown;

    public UIManager uiManager;

    /// <summary>
    /// Pairs of (skill, level) offered at the current level-up, as returned by
    /// skillManager.getUpgradeChoice.
    /// </summary>
    public List<(int, int)> choix;

    public HpManager hpManager;

    public float hpMax;

    public float hpRegenRate;

    public XpManager xpManager;

    public float xpFirstLevel;

    public float xpLevelRatio;

    /// <summary>
    /// True while a level-up window is open; it blocks a second window until XPLevelUpCallback
    /// resets it.
    /// </summary>
    public bool isUpdating;

    private GameObject xpCatcher;

    public float catchRange;

    public RunStats runStats;

    public SkillManager skillManager;

    public Virogun virogun;

    public OffensiveFirewall offensiveFirewall;

    public AutonomousProcesses autonomousProcesses;

    public float playerSpeed = 5.0f;

    public RandomQuarantine randomQuarantine;

    public Desintegrator desintegrator;


    //pour la stimulation de l'animation lorsque le joueur est touché//
    public Material playerMaterial;

    public Material touchedMaterial;

    public float touchStartTime;

    public float touchDuration;

    public bool touched;

    /// <summary>
    /// An XP item grants a full level-up rather than XP points, and a health pack heals a flat 50;
    /// either way the use is recorded and the item destroyed.
    /// </summary>
    public void ItemCollect(GameObject go)
    {
        int itemType = go.GetComponent<Item>().itemType;
        switch (itemType)
        {
            case (int)SkillData.enumSkill.XP:
                this.XPLevelUp();
                break;
            case (int)SkillData.enumSkill.HealthPack:
                hpManager.HpIncrease(50.0f);
                break;
        }
        runStats.RegisterItemUse(itemType);
        go.SetActive(false);
        Destroy(go);
    }

    public void XPCollect(GameObject go)
    {
        xpManager.XpIncrease(go.GetComponent<XPdot>().xp);
        go.SetActive(false);
        Destroy(go);
    }

    /// <summary>
    /// Reads choix[0] for logging, so getUpgradeChoice has to return at least one choice or this
    /// throws.
    /// </summary>
    public void XPLevelUp()
    {
        if (!isUpdating) //pour eviter de le declencher deux fois//
        {
            isUpdating = true;
            choix = skillManager.getUpgradeChoice();
            Debug.Log("dans Player.XPLevelUp choix[0] = " + choix[0].Item1.ToString());
            uiManager.LevelUpWindow(choix);
        }
    }

    /// <summary>
    /// A HealthPack pick heals by the first effect value of that skill level instead of upgrading;
    /// any other pick upgrades the skill and recomputes every stat.
    /// </summary>
    public void XPLevelUpCallback(int skill, int level)
    {
        if (skill == (int)SkillData.enumSkill.HealthPack)
        {
            hpManager.HpIncrease(SkillData.GetSkillLevel(skill, level).effects[0].Item2);
            runStats.RegisterItemUse((int)SkillData.enumSkill.HealthPack);
        }
        else
        {
            skillManager.Upgrade(skill, level);
            UpdateAllStats();
        }
        uiManager.UpdateSkillBar(skillManager.chosenSkills);

        // isUpdating is cleared before XpIncrease(0), so if that call leads back to XPLevelUp, the
        // guard does not block it.
        xpManager.XpLevelUp();
        isUpdating = false;
        xpManager.XpIncrease(0.0f);
    }

    /// <summary>
    /// Pulls the combined stats from skillManager and pushes them into both managers, the speed,
    /// the pickup radius and every weapon owned.
    /// </summary>
    public void UpdateAllStats()
    {
        PlayerStats stats = skillManager.getPlayerSystemStats();
        hpManager.UpdateStats(stats);
        xpManager.UpdateStats(stats);
        this.playerSpeed = stats.playerSpeed;
        catchRange = stats.catchRange;
        xpCatcher = this.GetComponentInChildren<XPCatcher>().gameObject;
        Debug.Log("dans Player.UpdateAllStats stats.catchRange = " + catchRange.ToString());
        // The XP catcher scales on x and z only, so a catchRange of 3 gives a 3x1x3 collider.
        xpCatcher.transform.localScale = new(catchRange, 1, stats.catchRange);
        // Weapons are only switched on here and never switched off, so a skill that leaves
        // chosenSkills keeps its weapon active.
        foreach ((int, int) skillLevel in skillManager.chosenSkills)
        {
            if (skillLevel.Item1 == (int)SkillData.enumSkill.Virogun)
            {
                virogun.gameObject.SetActive(true);
                virogun.UpdateWeaponStats();
            }
            if (skillLevel.Item1 == (int)SkillData.enumSkill.Desintegrator)
            {
                desintegrator.gameObject.SetActive(true);
                desintegrator.UpdateWeaponStats();
            }
            if (skillLevel.Item1 == (int)SkillData.enumSkill.RandomQuarantine)
            {
                randomQuarantine.gameObject.SetActive(true);
                randomQuarantine.UpdateWeaponStats();
            }
            if (skillLevel.Item1 == (int)SkillData.enumSkill.OffensiveFirewall)
            {
                offensiveFirewall.gameObject.SetActive(true);
                offensiveFirewall.UpdateWeaponStats();
            }
            if (skillLevel.Item1 == (int)SkillData.enumSkill.AutonomousProcesses)
            {
                autonomousProcesses.gameObject.SetActive(true);
                autonomousProcesses.UpdateWeaponStats();
            }
        }
    }

    public void Dead()
    {
        uiManager.DeadWindow(null);
    }

    public void Backup()
    {
        hpManager.Backup(); 
    }

    /// <summary>
    /// Enter and Stay share one body, so an enemy that stays in contact hits again as soon as
    /// Update drops its cooldown entry.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        var enemy = other.gameObject.GetComponent<Enemy01>();
        if (enemy != null && !enemyTouchingDico.ContainsKey(other.gameObject.GetInstanceID()))
        {
            hpManager.HpDecrease(enemy.damage);
            enemyTouchingDico.TryAdd(other.gameObject.GetInstanceID(), (other.gameObject, Time.time + touchCoolDown));
            touchStartTime = Time.time;
            touched = true;
            GetComponent<Renderer>().material = touchedMaterial;
        }
    }

    void OnTriggerStay(Collider other)
    {
        var enemy = other.gameObject.GetComponent<Enemy01>();
        if (enemy != null && !enemyTouchingDico.ContainsKey(other.gameObject.GetInstanceID()))
        {
            hpManager.HpDecrease(enemy.damage);
            enemyTouchingDico.TryAdd(other.gameObject.GetInstanceID(), (other.gameObject, Time.time + touchCoolDown));
            touchStartTime = Time.time;
            touched = true;
            GetComponent<Renderer>().material = touchedMaterial;
        }
    }

    void Awake()
    {
        runStats = new();
        skillManager = new(this);
    }

    // Start is called before the first frame update
    void Start()
    {
        lookDirection = new(0, 0, 1);
        rb = GetComponent<Rigidbody>();
        enemyTouchingDico = new();
        choix = new();
        hpManager = new HpManager(this, 100, 0.5f, 0, 0);
        xpManager = new XpManager(this, xpFirstLevel, 0.8f);
        isUpdating = false;

        // Every weapon starts off, so the UpdateAllStats call below turns on only the weapons of
        // skills already chosen.
        virogun.gameObject.SetActive(false);
        randomQuarantine.gameObject.SetActive(false);
        offensiveFirewall.gameObject.SetActive(false);
        autonomousProcesses.gameObject.SetActive(false);
        desintegrator.gameObject.SetActive(false);
        desintegrator.laser.SetActive(false);

        UpdateAllStats();
        uiManager.UpdateSkillBar(skillManager.chosenSkills);

        // Shows the welcome window 1.1 seconds after start.
        StartCoroutine(startLevelCoroutine());
        //pour la stimulation de l'animation lorsque le joueur est touché//
        touched = false;
        GetComponent<Renderer>().material = playerMaterial;
    }

    IEnumerator startLevelCoroutine()
    {
        yield return new WaitForSeconds(1.1f);
        uiManager.WelcomeWindow();
    }

    // Update is called once per frame
    void Update()
    {
        // Removes at most one expired entry per frame; the break is needed because changing a
        // Dictionary during foreach throws.
        foreach (int key in enemyTouchingDico.Keys)
        {
            if (enemyTouchingDico[key].Item2 < Time.time)
            {
                enemyTouchingDico.Remove(key);
                break;
            }
        }
        //pour la stimulation de l'animation lorsque le joueur est touché//
        if (touched && Time.time > touchStartTime + touchDuration)
        {
            // Restores the normal material once touchDuration has passed since the last hit.
            touched = false;
            GetComponent<Renderer>().material = playerMaterial;
        }

        // The Q/D and S/Z keys take priority; otherwise the raw axis is used, so arrow keys also
        // work.
        if (Input.GetKey(KeyCode.Q))
        {
            mouvement.x = -1;
        }
        else if (Input.GetKey(KeyCode.D))
        {
            mouvement.x = 1;
        }
        else
        {
            mouvement.x = Input.GetAxisRaw("Horizontal");
        }

        if (Input.GetKey(KeyCode.S))
        {
            mouvement.z = -1;
        }
        else if (Input.GetKey(KeyCode.Z))
        {
            mouvement.z = 1;
        }
        else { mouvement.z = Input.GetAxisRaw("Vertical"); }
        // Pressing D and Z gives (1,0,1), which normalizes to about (0.707,0,0.707), so diagonal
        // speed equals straight speed.
        mouvement.y = 0;

        // Normalize movement vector to get distance solely based on speed and time.
        mouvement = mouvement.normalized;
        // lookDirection keeps the last non-zero direction, so the player keeps facing that way
        // when standing still.
        if (mouvement != new Vector3(0, 0, 0)) { lookDirection = mouvement; }
    }

    private void FixedUpdate()
    {
        // Height is forced to 1 each physics step; with playerSpeed 5 and a 0.02 s step, the
        // player moves 0.1 units per step.
        rb.MovePosition(new Vector3(rb.position.x + mouvement.x * playerSpeed * Time.fixedDeltaTime, 1f, rb.position.z + mouvement.z * playerSpeed * Time.fixedDeltaTime));
        rb.MoveRotation(Quaternion.LookRotation(lookDirection, new Vector3(0,1,0)));
    }
}
