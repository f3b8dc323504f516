// The host's part: the scenes "Menu" and "Level1", built in code with the objects, components and field values
// that the scene files would hold.
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.PlayerLoop;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's object tree in code. Register puts the builders in GameLoop.scenes, and
/// every builder starts with Common and then fills the public fields that the components read.
/// </summary>
public static class Scenes
{
    // the weapons' and passives' keys in SkillData
    static readonly int[] skillKeys = { 0, 1, 2, 3, 6, 20, 21, 23, 24, 25, 28, 29, 31, 32 };
    /// <summary>
    /// One health value per enemy index 0 to 9, in the order of the Level1 loop, so Enemy10 (the
    /// boss) gets 2000.
    /// </summary>
    static readonly int[] enemyHealth = { 15, 30, 20, 50, 300, 60, 500, 80, 100, 2000 };

    /// <summary>
    /// Besides the two scene builders, two resolutions are set, and the current one is the second,
    /// 1920x1080.
    /// </summary>
    public static void Register()
    {
        GameLoop.scenes["Menu"] = Menu;
        GameLoop.scenes["Level1"] = Level1;
        Screen.resolutions = new[] { new Resolution { width = 1280, height = 720 }, new Resolution { width = 1920, height = 1080 } };
        Screen.currentResolution = Screen.resolutions[1];
    }

    /// <summary>
    /// A child is placed at its parent's position by zeroing localPosition; a root keeps the
    /// position a new GameObject starts with.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null)
    {
        var go = new GameObject(name);
        if (parent != null)
        {
            go.transform.SetParent(parent.transform);
            go.transform.localPosition = Vector3.zero;
        }
        return go;
    }

    /// <summary>
    /// Each name becomes a child of the one before: Path(w, "Upgrade", "ButtonRow") makes
    /// w/Upgrade/ButtonRow and returns ButtonRow, the deepest object.
    /// </summary>
    static GameObject Path(GameObject parent, params string[] names)
    {
        foreach (string name in names) parent = Make(name, parent);
        return parent;
    }

    /// <summary>
    /// Adds a child object of the given name holding a TextMeshProUGUI with the given text, empty
    /// by default.
    /// </summary>
    static TextMeshProUGUI Text(GameObject parent, string name, string text = "")
    {
        var tmp = Make(name, parent).AddComponent<TextMeshProUGUI>();
        tmp.text = text;
        return tmp;
    }

    /// <summary>
    /// The listener is added before the button is returned, so callers only add extra components.
    /// </summary>
    static Button AddButton(GameObject parent, string name, UnityAction click)
    {
        var button = Make(name, parent).AddComponent<Button>();
        button.onClick.AddListener(click);
        return button;
    }

    /// <summary>
    /// Windows start inactive, so Host's show leaves them out until something activates them;
    /// WindowSound is added only when sound is true, and a Title text only when a title is given.
    /// </summary>
    static GameObject Window(GameObject canvas, string name, bool sound, string title = null)
    {
        var window = Make(name, canvas);
        if (sound) window.AddComponent<WindowSound>();
        if (title != null) Text(window, "Title", title);
        window.SetActive(false);
        return window;
    }

    /// <summary>
    /// Returns the collider so callers can set its size, as with the player's catch zone.
    /// </summary>
    static T Trigger<T>(GameObject go) where T : Collider, new()
    {
        var collider = go.AddComponent<T>();
        collider.isTrigger = true;
        return collider;
    }

    /// <summary>
    /// All 16 pixels of the 4x4 texture are set to the one colour.
    /// </summary>
    static Texture2D Filled(Color32 color)
    {
        var texture = new Texture2D(4, 4);
        for (int i = 0; i < texture.pixels.Length; i++) texture.pixels[i] = color;
        return texture;
    }

    /// <summary>
    /// Objects that both scenes share: an AudioManager with eight sounds at volume and pitch 1, of
    /// which only Music loops; an EventSystem; and a LevelLoader whose transition is an Animator on
    /// the same object. The EventSystem is returned for the UI manager.
    /// </summary>
    static EventSystem Common()
    {
        var audio = Make("AudioManager").AddComponent<AudioManager>();
        var sounds = new List<Sound>();
        foreach (string name in new[] { "Music", "WindowOpen", "WindowClose", "EnemyTouched", "HPDecrease", "XPCatched", "Quarantine", "VirogunBullet" })
        {
            sounds.Add(new Sound { name = name, clip = new AudioClip(name), volume = 1f, pitch = 1f, loop = name == "Music" });
        }
        audio.sounds = sounds.ToArray();
        var eventSystem = Make("EventSystem").AddComponent<EventSystem>();
        var loader = Make("LevelLoader");
        loader.AddComponent<LevelLoader>().transition = loader.AddComponent<Animator>();
        return eventSystem;
    }

    static void Menu()
    {
        EventSystem eventSystem = Common();
        var canvas = Make("Canvas");
        var ui = canvas.AddComponent<UIManagerMenu>();
        var settings = canvas.AddComponent<GameSettings>();
        // The mixer's SetFloat only accepts names already in parameters, so "masterVolume" is
        // added here, starting at 0.
        settings.audioMixer = new AudioMixer { name = "MainMixer" };
        settings.audioMixer.parameters["masterVolume"] = 0f;
        ui.eventSystem = eventSystem;

        ui.mainButtonsWindowObject = Make("MainButtons", canvas);
        var buttons = Make("Buttons", ui.mainButtonsWindowObject);
        string[] names = { "Play", "HighScores", "Options", "Credits", "Quit" };
        for (int i = 0; i < names.Length; i++)
        {
            // A fresh copy for each pass; the lambda would otherwise capture the one loop variable
            // and every button would pass 5 when clicked.
            int choice = i;
            // Play to Quit pass 0 to 4 to mainButtonsWindowCallback.
            AddButton(buttons, names[i], () => ui.mainButtonsWindowCallback(choice)).gameObject.AddComponent<ButtonFocusOnMouse>();
        }

        ui.highScoresWindowObject = Window(canvas, "HighScoresWindow", true, "High scores");
        var scores = Path(ui.highScoresWindowObject, "ScoresPanel", "Scores");
        Make("Header", scores);
        // Rows Score1 to Score5, each with five text cells, none of them filled here.
        for (int i = 1; i <= 5; i++)
        {
            var row = Make("Score" + i, scores);
            foreach (string cell in new[] { "TextRank", "TextName", "TextLevel", "TextTime", "TextKills" }) Text(row, cell + " (TMP)");
        }
        var highScoresButtons = Make("Buttons", ui.highScoresWindowObject);
        // Back passes 0 and Reset passes 1.
        AddButton(highScoresButtons, "Back", () => ui.highScoreWindowCallback(0));
        AddButton(highScoresButtons, "Reset", () => ui.highScoreWindowCallback(1));

        ui.optionsWindowObject = Window(canvas, "OptionsWindow", true, "Options");
        var options = Make("Settings", ui.optionsWindowObject);
        // Each control is created before its listener is added, and each field in settings points
        // to its control.
        settings.volumeSlider = Make("Volume", options).AddComponent<Slider>();
        settings.volumeSlider.onValueChanged.AddListener(settings.SetVolume);
        settings.qualityDropdown = Make("Quality", options).AddComponent<TMP_Dropdown>();
        settings.qualityDropdown.AddOptions(new List<string> { "Low", "Medium", "High" });
        settings.qualityDropdown.onValueChanged.AddListener(settings.SetGraphicsQuality);
        // Unlike quality, the resolution dropdown gets no options here.
        settings.resolutionDropdown = Make("Resolution", options).AddComponent<TMP_Dropdown>();
        settings.resolutionDropdown.onValueChanged.AddListener(settings.SetResolution);
        settings.fullscreenToggle = Make("Fullscreen", options).AddComponent<Toggle>();
        settings.fullscreenToggle.onValueChanged.AddListener(settings.SetFullscreen);
        settings.languagesDropdown = Make("Language", options).AddComponent<TMP_Dropdown>();
        settings.languagesDropdown.AddOptions(new List<string> { "Option A", "Option B", "Option C" }); // a new dropdown's own options, as in the scene
        settings.languagesDropdown.onValueChanged.AddListener(settings.ChangeLocale);
        AddButton(Make("Buttons", ui.optionsWindowObject), "Back", () => ui.optionsWindowCallback(0));

        ui.creditsWindowObject = Window(canvas, "CreditsWindow", true, "Credits");
        Text(ui.creditsWindowObject, "Text", "I.V.A.N, heroic autonomous antiviral AI");
        AddButton(Make("Buttons", ui.creditsWindowObject), "Back", () => ui.creditsWindowCallback(0));
    }

    static void Level1()
    {
        EventSystem eventSystem = Common();
        // the prefabs, under an inactive object
        var prefabs = Make("Prefabs");
        // The templates hang under an inactive root, so none of them is active in the hierarchy or
        // listed by show.
        prefabs.SetActive(false);
        // One material shared by every enemy and by the player as their touched material.
        var touched = new Material("Touched");
        var block = Make("Block", prefabs);
        var ground = block.AddComponent<Block>();
        block.AddComponent<Renderer>().material = new Material("Ground");
        // A pixel size of 4 matches the 4x4 textures from Filled.
        ground.texturePixelSize = 4;
        ground.texture0 = Filled(new Color32(10, 30, 20, 255));
        ground.texture1 = Filled(new Color32(0, 160, 80, 255));
        ground.texturePlain = Filled(new Color32(0, 0, 0, 255));
        var xpDot = Make("XPdot", prefabs);
        xpDot.AddComponent<XPdot>();
        Trigger<SphereCollider>(xpDot);
        xpDot.transform.localScale = Vector3.one * 0.3f;
        var upgradeItem = Make("UpgradeItem", prefabs);
        upgradeItem.AddComponent<Item>().itemType = 80;
        Trigger<SphereCollider>(upgradeItem);
        upgradeItem.transform.localScale = Vector3.one * 0.5f;
        var enemies = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            // "00" formatting names them Enemy01 to Enemy10.
            enemies[i] = Make("Enemy" + (i + 1).ToString("00"), prefabs);
            var enemy = enemies[i].AddComponent<Enemy01>();
            enemies[i].AddComponent<Rigidbody>();
            enemies[i].AddComponent<SphereCollider>();
            enemy.enemyMaterial = new Material("Enemy" + (i + 1).ToString("00"));
            enemies[i].AddComponent<Renderer>().material = enemy.enemyMaterial;
            enemy.touchedMaterial = touched;
            // For index i: Enemy01 (i 0) has 15 health, 5 damage, speed 2 and 5 XP; Enemy10 (i 9)
            // is the boss, with 2000 health, 50 damage, speed 3.8 and 50 XP; only Enemy01 is not
            // teleportable.
            enemy.indice = i;
            enemy.isBoss = i == 9;
            enemy.isTeleportable = i > 0;
            enemy.initialHealth = enemyHealth[i];
            enemy.damage = 5 * (i + 1);
            enemy.moveSpeed = 2f + 0.2f * i;
            enemy.xpValue = 5 * (i + 1);
            enemy.touchDuration = 0.2f;
            enemy.textureScrollSpeed = 0.5f;
            enemy.XPdotPrefab = xpDot;
            enemy.upgradeItemPrefab = upgradeItem;
        }
        var bullet = Make("Bullet", prefabs);
        bullet.AddComponent<VirogunBullet>();
        bullet.AddComponent<Rigidbody>();
        bullet.AddComponent<SphereCollider>();
        bullet.transform.localScale = Vector3.one * 0.3f;
        var damage = Make("Damage", prefabs);
        var damageUI = damage.AddComponent<DamageUI>();
        damageUI.textComponent = damage.AddComponent<TextMeshProUGUI>();
        damageUI.moveSpeed = 1f;
        damageUI.lifeTime = 1f;
        damageUI.beforeFadeTime = 0.5f;
        var quarantine = Make("Quarantine", prefabs);
        quarantine.AddComponent<Quarantine>().touchCooldown = 0.5f;
        Trigger<SphereCollider>(quarantine);
        var process = Make("AutonomousProcess", prefabs);
        process.AddComponent<AutonomousProcess>();
        Trigger<SphereCollider>(process);
        process.transform.localScale = Vector3.one * 0.5f;

        // the weapons, before the UI (GameObject.Find finds them before the skill bar's images of the same names) and the player
        var weaponSystem = Make("WeaponSystem").AddComponent<WeaponSystem>();
        // The weapons hang under a rotation child raised 1 unit, so they sit 1 above WeaponSystem.
        var rotation = Make("WeaponSystemRotation", weaponSystem.gameObject);
        rotation.transform.localPosition = new Vector3(0, 1, 0);
        var weaponSystemRotation = rotation.AddComponent<WeaponSystemRotation>();
        var virogun = Make("Virogun", rotation).AddComponent<Virogun>();
        // 1 unit ahead of the rotation object, turned 90 degrees about x.
        virogun.transform.localPosition = new Vector3(0, 0, 1);
        virogun.transform.localRotation = Quaternion.Euler(90, 0, 0);
        virogun.bulletPrefab = bullet;
        var desintegrator = Make("Desintegrator", rotation).AddComponent<Desintegrator>();
        // The tip sits 0.5 ahead of the desintegrator; the laser's component links back to it.
        desintegrator.embout = Make("Embout", desintegrator.gameObject);
        desintegrator.embout.transform.localPosition = new Vector3(0, 0, 0.5f);
        desintegrator.laser = Make("Laser", desintegrator.gameObject);
        var laser = desintegrator.laser.AddComponent<DesintegratorLaser>();
        laser.desintegrator = desintegrator;
        laser.textureScrollSpeed = 1f;
        laser.textureTilingCoeff = 1f;
        Trigger<CapsuleCollider>(desintegrator.laser);
        desintegrator.laser.AddComponent<Renderer>().material = new Material("Laser");
        var firewall = Make("OffensiveFirewall", rotation).AddComponent<OffensiveFirewall>();
        Trigger<SphereCollider>(firewall.gameObject);
        firewall.gameObject.AddComponent<Renderer>().material = new Material("Firewall");
        firewall.textureScrollSpeed = 0.5f;
        var processes = Make("AutonomousProcesses", rotation).AddComponent<AutonomousProcesses>();
        processes.autonomousPrefab = process;
        // Both lists start empty here instead of being left null.
        processes.autonomousProcessesList = new List<GameObject>();
        var randomQuarantine = Make("RandomQuarantine", rotation).AddComponent<RandomQuarantine>();
        randomQuarantine.quarantinePrefab = quarantine;
        randomQuarantine.quarantineList = new List<GameObject>();

        // UIManager and InputManager are linked both ways, and the Timer gets the UIManager too.
        var canvas = Make("Canvas");
        var ui = canvas.AddComponent<UIManager>();
        ui.eventSystem = eventSystem;
        ui.inputManager = canvas.AddComponent<InputManager>();
        ui.inputManager.uiManager = ui;
        canvas.AddComponent<Timer>().uiManager = ui;

        var hud = Make("HUD", canvas);
        // Each bar is a named object carrying the Bar component, with its Image two levels down at
        // Bar/Image.
        Bar Bar(string name)
        {
            var bar = Make(name, hud);
            Path(bar, "Bar", "Image").AddComponent<Image>();
            return bar.AddComponent<Bar>();
        }
        ui.xpBar = Bar("XpBar");
        ui.hpBar = Bar("HpBar");
        ui.playerHpBar = Bar("PlayerHpBar");
        ui.levelTMP = Text(hud, "Level");
        ui.backupsTMP = Text(hud, "Backups");
        var timer = Make("TimerWindow", hud);
        var digits = Make("DigitRow", timer);
        // Digit0 to Digit4 start as "0", "0", ":", "0", "0", that is 00:00.
        for (int i = 0; i < 5; i++) Text(digits, "Digit" + i, i == 2 ? ":" : "0");
        ui.timerWindow = timer.AddComponent<TimerWindow>();
        ui.skillBarObject = Make("SkillBar", hud);
        ui.skillModelListObject = Make("SkillModels", hud);
        // One model per key, 14 in all, named after the skill, with its icon loaded from Resources
        // under "Sprites/" and tinted with the skill's colour.
        foreach (int key in skillKeys)
        {
            Skill skill = SkillData.getSkill(key);
            var model = Make(skill.name, ui.skillModelListObject);
            var icon = model.AddComponent<Image>();
            icon.sprite = Resources.Load<Sprite>("Sprites/" + skill.iconName);
            icon.color = skill.iconColor;
            Text(Make("BackgroundLevel", model), "LevelText");
        }

        // Like the other game windows, the button sits at Upgrade/ButtonRow/Button0.
        ui.welcomeWindowObject = Window(canvas, "WelcomeWindow", true);
        AddButton(Path(ui.welcomeWindowObject, "Upgrade", "ButtonRow"), "Button0", ui.WelcomeWindowCallback);

        ui.upgradeWindowObject = Window(canvas, "UpgradeWindow", true);
        var choices = Path(ui.upgradeWindowObject, "Upgrade", "ButtonRow");
        for (int i = 0; i < 3; i++)
        {
            // Copied per pass so Button0 to Button2 pass 0 to 2 to LevelUpWindowCallback, not 3.
            int choice = i;
            var button = Make("Button" + i, choices);
            button.AddComponent<Image>();
            button.AddComponent<Button>().onClick.AddListener(() => ui.LevelUpWindowCallback(choice));
            var overlay = Make("Overlay", button);
            Path(overlay, "BackgroundSkill", "SkillImage").AddComponent<Image>();
            Text(Make("BackgroundLevel", overlay), "LevelText");
        }

        // Button0 passes 0 and Button1 passes 1 to DeadWindowCallback, and the pause window does
        // the same.
        ui.deadWindowObject = Window(canvas, "DeadWindow", true, "Process terminated");
        var dead = Make("Upgrade", ui.deadWindowObject);
        Text(dead, "Text", "Launch a backup?");
        var deadButtons = Make("ButtonRow", dead);
        AddButton(deadButtons, "Button0", () => ui.DeadWindowCallback(0));
        AddButton(deadButtons, "Button1", () => ui.DeadWindowCallback(1));

        ui.pauseWindowObject = Window(canvas, "PauseWindow", true);
        var pauseButtons = Path(ui.pauseWindowObject, "Upgrade", "ButtonRow");
        AddButton(pauseButtons, "Button0", () => ui.PauseWindowCallback(0));
        AddButton(pauseButtons, "Button1", () => ui.PauseWindowCallback(1));

        ui.endLevelWindowObject = Window(canvas, "EndLevelWindow", true);
        AddButton(Path(ui.endLevelWindowObject, "Upgrade", "ButtonRow"), "Button0", () => ui.EndLevelWindowCallback(0));

        // The cheat, statistics and new high score windows get no WindowSound.
        ui.cheatWindowObject = Window(canvas, "CheatWindow", false, "Cheats");
        var cheat = Make("Upgrade", ui.cheatWindowObject);
        Text(cheat, "Title", "Debug");
        var infinite = Make("InfiniteBackups", cheat);
        Text(infinite, "Label", "Infinite backups");
        Make("Toggle", infinite).AddComponent<Toggle>();
        var addXp = Make("AddXp", cheat);
        Text(addXp, "Label", "Add XP");
        Make("Input", addXp).AddComponent<TMP_InputField>();
        var time = Make("Time", cheat);
        Text(time, "Label", "Time");
        Make("Minutes", time).AddComponent<TMP_InputField>();
        Text(time, "Colon", ":");
        Make("Seconds", time).AddComponent<TMP_InputField>();
        AddButton(cheat, "Button0", ui.CheatWindowCallback);

        ui.statisticsWindowObject = Window(canvas, "StatisticsWindow", false);
        var statisticsPanel = Make("Upgrade", ui.statisticsWindowObject);
        var statistics = Make("Statistics", statisticsPanel);
        var left = Path(statistics, "Up", "Left");
        foreach (string name in new[] { "FinishTime", "EnemyKilled", "TotalDamageDealt", "MaxPlayerLevel", "NbBackupsUsed", "TotalDamageReceived" })
        {
            Text(Make(name, left), "Text (TMP)");
        }
        // left's parent is Up, so Right becomes Left's sibling at Statistics/Up/Right.
        var right = Make("Right", left.transform.parent.gameObject);
        Make("Header", right);
        // Weapon1 to Weapon5, each with an image under Weapon/Image and five text cells.
        for (int i = 1; i <= 5; i++)
        {
            var weapon = Make("Weapon" + i, right);
            Path(weapon, "Weapon", "Image").AddComponent<Image>();
            foreach (string name in new[] { "Level", "StartTime", "EndTime", "TotalDamage", "DPS" }) Text(weapon, name + " (TMP)");
        }
        // Passives gets 9 rows and Items 2, named Row0 onwards, each with a SkillImage and a
        // SkillLevel text.
        foreach (var (list, count) in new[] { ("Passives", 9), ("Items", 2) })
        {
            var rows = Make(list, statistics);
            for (int i = 0; i < count; i++)
            {
                var row = Make("Row" + i, rows);
                Make("SkillImage", row).AddComponent<Image>();
                Text(row, "SkillLevel");
            }
        }
        AddButton(statisticsPanel, "Button0", ui.StatisticsWindowCallback);

        ui.newHighScoreWindowObject = Window(canvas, "NewHighScoreWindow", false);
        var highScore = Make("Upgrade", ui.newHighScoreWindowObject);
        Text(highScore, "TextTime (TMP)");
        Path(highScore, "NameLine", "NameInput").AddComponent<TMP_InputField>();
        AddButton(highScore, "Button0", ui.NewHighScoreWindowCallback);

        // The player starts 1 above the origin, at the same height the weapon rotation is raised
        // to.
        var playerObject = Make("Player");
        playerObject.transform.position = new Vector3(0, 1, 0);
        var player = playerObject.AddComponent<Player>();
        playerObject.AddComponent<Rigidbody>().mass = 1000f;
        // Two colliders: a trigger capsule and a solid sphere of radius 0.4.
        Trigger<CapsuleCollider>(playerObject);
        playerObject.AddComponent<SphereCollider>().radius = 0.4f;
        playerObject.AddComponent<Renderer>();
        var catcher = Make("XPCatcher", playerObject);
        catcher.AddComponent<XPCatcher>();
        // The catch zone is a trigger capsule of radius 1 and height 4; the collecter's capsule is
        // also 4 high with its default radius.
        var catchZone = Trigger<CapsuleCollider>(catcher);
        catchZone.radius = 1f;
        catchZone.height = 4f;
        var collecter = Make("XPCollecter", playerObject);
        collecter.AddComponent<XPCollecter>();
        Trigger<CapsuleCollider>(collecter).height = 4f;
        player.uiManager = ui;
        player.xpFirstLevel = 10f;
        player.touchCoolDown = 1f;
        player.touchDuration = 0.2f;
        player.playerSpeed = 5f;
        player.virogun = virogun;
        player.desintegrator = desintegrator;
        player.randomQuarantine = randomQuarantine;
        player.offensiveFirewall = firewall;
        player.autonomousProcesses = processes;
        player.playerMaterial = new Material("Player");
        player.touchedMaterial = touched;
        ui.player = player;
        // The chained assignments give all seven weapon components the player object.
        weaponSystem.player = weaponSystemRotation.player = virogun.player = desintegrator.player = playerObject;
        firewall.player = processes.player = randomQuarantine.player = playerObject;

        // The object is named Level01 but holds a LevelZero, set up with 8 by 8 blocks of 1-unit
        // cells and the ten enemy templates in order.
        var level = Make("Level01").AddComponent<LevelZero>();
        level.blockSizeX = 8;
        level.blockSizeZ = 8;
        level.cellSize = 1;
        level.blockSearch = 2;
        level.enemyDistance = 24;
        level.blockPrefab = block;
        level.damagePrefab = damage;
        level.player = playerObject;
        level.uiManager = ui;
        (level.enemy01, level.enemy02, level.enemy03, level.enemy04, level.enemy05) = (enemies[0], enemies[1], enemies[2], enemies[3], enemies[4]);
        (level.enemy06, level.enemy07, level.enemy08, level.enemy09, level.enemy10) = (enemies[5], enemies[6], enemies[7], enemies[8], enemies[9]);

        // The camera follows the Player component, with hight 15 and offsetZ 10.
        var camera = Make("Main Camera").AddComponent<MainCamera>();
        camera.player = player;
        camera.hight = 15;
        camera.offsetZ = 10;
    }
}
