using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
    [Fact]
    public void WelcomeWindowPausesThenTheHudRuns()
    {
        Game.Start("Level1");
        Game.Do("wait 1");
        Assert.False(Game.At("Canvas/WelcomeWindow").activeSelf);
        Game.Do("wait 0.2");
        Assert.True(Game.At("Canvas/WelcomeWindow").activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Assert.Same(Game.At("Canvas/WelcomeWindow/Upgrade/ButtonRow/Button0"), Game.Selected);
        Game.Do("wait 1", "click", "wait 2");
        Assert.False(Game.At("Canvas/WelcomeWindow").activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("0", Game.Text("Canvas/HUD/Level"));
        Assert.Equal("0", Game.Text("Canvas/HUD/Backups"));
        Assert.Equal(1f, Game.Fill("HpBar"));
        Assert.Equal(1f, Game.Fill("PlayerHpBar"));
        Assert.Equal(0f, Game.Fill("XpBar"));
        string timer = "";
        for (int i = 0; i < 5; i++) timer += Game.Text("Canvas/HUD/TimerWindow/DigitRow/Digit" + i);
        Assert.Equal("00:03", timer);
    }
}

public class LevelPlayTests
{
    static Transform[] Clones(string name) =>
        Enumerable.Range(0, Game.At("Level01").transform.childCount).Select(Game.At("Level01").transform.GetChild)
            .Where(t => t.gameObject.name == name + "(Clone)").ToArray();

    static void Cheat(params string[] commands)
    {
        if (Game.At("Canvas/UpgradeWindow").activeSelf) Game.Do("click Canvas/UpgradeWindow/Upgrade/ButtonRow/Button0");
        Game.Do("hold LeftAlt+K 0.1");
        Assert.True(Game.At("Canvas/CheatWindow").activeSelf);
        Game.Do(commands);
        Game.Do("click Canvas/CheatWindow/Upgrade/Button0");
    }

    // Runs until the window opens, taking meanwhile the first upgrade offered that is no armor.
    static bool WaitFor(string window, float seconds)
    {
        for (int i = 0; i < seconds * 10 && !Game.At(window).activeSelf; i++)
        {
            if (Game.At("Canvas/UpgradeWindow").activeSelf)
            {
                int pick = Game.At("Canvas").GetComponent<UIManager>().choix.FindIndex(choice => choice.Item1 != 25);
                Game.Do("click Canvas/UpgradeWindow/Upgrade/ButtonRow/Button" + pick);
            }
            Game.Do("wait 0.1");
        }
        return Game.At(window).activeSelf;
    }

    [Fact]
    public void KeysMoveAndTurnThePlayerWithCameraAndWeapons()
    {
        Game.StartLevel();
        Transform player = Game.At("Player").transform;
        Assert.StartsWith("error", Host.Execute("hold Z"));
        Game.Do("wait 0.2");
        Assert.Equal(0f, player.position.z, 3); // no key left held
        Game.Do("hold Z 1");
        Assert.InRange(player.position.z, 4.8f, 5.1f);
        Assert.Equal(1f, player.forward.z, 3);
        Game.Do("hold Q 1");
        Assert.InRange(player.position.x, -5f, -4.8f);
        Assert.Equal(-1f, player.forward.x, 3);
        Vector3 before = player.position;
        Game.Do("hold DownArrow+RightArrow 1");
        Assert.InRange(player.position.x - before.x, 3.2f, 3.6f);
        Assert.InRange(before.z - player.position.z, 3.2f, 3.6f);
        Assert.Equal(0.707f, player.forward.x, 3);
        Assert.Equal(player.position + new Vector3(0, 15, -10), Game.At("Main Camera").transform.position);
        Assert.Equal(player.position + player.forward, Game.At("WeaponSystem/WeaponSystemRotation/Virogun").transform.position);
    }

    [Fact]
    public void BlocksAroundThePlayerAreMadeOfTheTwoTextures()
    {
        Game.StartLevel();
        Assert.Equal(25, Clones("Block").Length);
        Game.Do("hold D 4");
        Assert.Equal(35, Clones("Block").Length);
        Assert.Contains(Clones("Block"), block => block.position.x == 32f);
        Block prefab = Game.At("Prefabs/Block").GetComponent<Block>();
        var colours = new[] { prefab.texture0.pixels[0], prefab.texture1.pixels[0] };
        var seen = new System.Collections.Generic.HashSet<Color32>();
        foreach (Transform block in Clones("Block"))
        {
            var texture = (Texture2D)block.GetComponent<Renderer>().material.textures["_EmissionMap"];
            Assert.Equal(32, texture.width);
            for (int cell = 0; cell < 64; cell++)
            {
                Color32 colour = texture.GetPixel(cell % 8 * 4, cell / 8 * 4);
                Assert.Contains(colour, colours);
                Assert.Equal(colour, texture.GetPixel(cell % 8 * 4 + 3, cell / 8 * 4 + 3));
                seen.Add(colour);
            }
        }
        Assert.Equal(2, seen.Count);
    }

    [Fact]
    public void EnemiesSpawnOnTheBorderChaseAndAreRecycledOrTeleported()
    {
        Game.StartLevel();
        Game.Do("wait 3");
        Transform[] enemies = Clones("Enemy01");
        Assert.InRange(enemies.Length, 4, 6);
        Transform newest = Game.At("Level01").GetComponent<LevelZero>().enemyList.Last().transform;
        Assert.True(System.Math.Abs(newest.position.x) > 13f || System.Math.Abs(newest.position.z) > 10.4f); // on the border, 0.6 s ago
        float distance = Vector3.Distance(newest.position, Game.At("Player").transform.position);
        Game.Do("wait 0.5");
        Assert.True(Vector3.Distance(newest.position, Game.At("Player").transform.position) < distance - 0.8f);
        Transform player = Game.At("Player").transform;
        newest.position = player.position + new Vector3(30, 0, 0);
        Game.Do("wait 0.1");
        Assert.False(newest.gameObject.activeSelf);
        int made = Clones("Enemy01").Length;
        for (int i = 0; i < 30 && !newest.gameObject.activeSelf; i++) Game.Do("wait 0.1"); // the next one comes out of the pool
        Assert.True(newest.gameObject.activeSelf);
        Assert.Equal(made, Clones("Enemy01").Length);

        Cheat("type Canvas/CheatWindow/Upgrade/Time/Minutes 2", "type Canvas/CheatWindow/Upgrade/Time/Seconds 0");
        Game.Do("wait 1");
        Transform second = Clones("Enemy02").First();
        second.position = player.position + new Vector3(0, 0, -40);
        Game.Do("wait 0.02");
        Assert.True(second.gameObject.activeSelf);
        Assert.Equal(player.position.z + 20.8f * player.forward.z, second.position.z, 1);

        Cheat("type Canvas/CheatWindow/Upgrade/Time/Minutes 5", "type Canvas/CheatWindow/Upgrade/Time/Seconds 0");
        Game.Do("wait 0.1");
        Assert.True(Assert.Single(Clones("Enemy05")).GetComponent<Enemy01>().leavesUpgradeItem);
    }

    [Fact]
    public void EnemiesStopAgainstTheStandingPlayerAndEachOther()
    {
        Game.StartLevel();
        Transform player = Game.At("Player").transform;
        Vector3 stood = player.position;
        Transform[] enemies = { };
        for (int i = 0; i < 40 && !enemies.Any(e => Vector3.Distance(e.position, stood) < 0.95f); i++)
        {
            Game.Do("wait 0.5");
            enemies = Clones("Enemy01").Where(t => t.gameObject.activeSelf && t.GetComponent<Collider>().enabled).ToArray();
        }
        Assert.InRange(Vector3.Distance(player.position, stood), 0f, 0.05f);
        foreach (Transform enemy in enemies)
        {
            Assert.InRange(Vector3.Distance(enemy.position, stood), 0.89f, 100f); // the body's 0.4 and the enemy's 0.5
            Assert.All(enemies.Where(e => e != enemy), e => Assert.InRange(Vector3.Distance(enemy.position, e.position), 0.99f, 100f));
        }
        Assert.True(Game.Player.runStats.playerHit > 0);
    }

    [Fact]
    public void EnemyContactCostsDamageLessArmorOncePerCooldownAndRegenerationRestores()
    {
        Game.StartLevel();
        Game.Do("wait 1");
        Transform enemy = Clones("Enemy01").Last(t => t.gameObject.activeSelf);
        Transform player = Game.At("Player").transform;
        enemy.position = player.position + new Vector3(0.5f, 0, 0);
        Game.Do("wait 0.1");
        Assert.Equal(5f, Game.Player.runStats.playerHit);
        Assert.InRange(Game.Fill("HpBar"), 0.949f, 0.956f);
        Assert.Equal(Game.Fill("HpBar"), Game.Fill("PlayerHpBar"));
        Game.Do("wait 0.5");
        Assert.Equal(5f, Game.Player.runStats.playerHit);
        Game.Player.XPLevelUpCallback(25, 1); // MultilayerFirewall: armor 1
        Game.Do("wait 0.5");
        Assert.Equal(9f, Game.Player.runStats.playerHit);
        enemy.position = player.position + new Vector3(40, 0, 0);
        Game.Do("wait 0.1");
        float hp = Game.Fill("HpBar");
        Game.Do("wait 2");
        Assert.Equal(hp + 0.01f, Game.Fill("HpBar"), 3);
    }

    [Fact]
    public void DeathOpensTheDeadWindowWhereBackupNeedsBackups()
    {
        Game.StartLevel();
        Game.Player.hpManager.HpDecrease(90); // the enemies' contacts finish it, before the Virogun's kills level it up
        Assert.True(WaitFor("Canvas/DeadWindow", 120));
        Assert.Equal(0f, Time.timeScale);
        Assert.InRange(Game.Fill("HpBar"), 0f, 0.005f); // the regeneration may tick in the frame of the death
        Assert.False(Game.At("Canvas/DeadWindow/Upgrade/ButtonRow/Button0").GetComponent<UnityEngine.UI.Button>().interactable);
        Game.Do("click Canvas/DeadWindow/Upgrade/ButtonRow/Button0");
        Assert.True(Game.At("Canvas/DeadWindow").activeSelf);
        Game.Do("click Canvas/DeadWindow/Upgrade/ButtonRow/Button1");
        Assert.False(Game.At("Canvas/DeadWindow").activeSelf);
        Assert.True(Game.At("Canvas/NewHighScoreWindow").activeSelf || Game.At("Canvas/StatisticsWindow").activeSelf);

        Game.StartLevel();
        Game.Player.XPLevelUpCallback(28, 1); // Backups: one backup
        Assert.Equal("1", Game.Text("Canvas/HUD/Backups"));
        Game.Player.hpManager.HpDecrease(90);
        Assert.True(WaitFor("Canvas/DeadWindow", 120));
        Game.Do("click Canvas/DeadWindow/Upgrade/ButtonRow/Button0");
        Assert.False(Game.At("Canvas/DeadWindow").activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(1f, Game.Fill("HpBar"));
        Assert.Equal("0", Game.Text("Canvas/HUD/Backups"));
        Assert.Equal(1, Game.Player.hpManager.usedBackups);
    }

    [Fact]
    public void PauseOpensAndClosesButNotOverAnotherWindow()
    {
        Game.StartLevel();
        Game.Do("press P");
        Assert.True(Game.At("Canvas/PauseWindow").activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Game.Do("press P");
        Assert.False(Game.At("Canvas/PauseWindow").activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Game.Do("press LeftControl", "click");
        Assert.False(Game.At("Canvas/PauseWindow").activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Game.Do("hold LeftAlt+K 0.1", "press P");
        Assert.False(Game.At("Canvas/PauseWindow").activeSelf);
        Game.Do("click Canvas/CheatWindow/Upgrade/Button0", "press RightControl", "click Canvas/PauseWindow/Upgrade/ButtonRow/Button1");
        Assert.False(Game.At("Canvas/PauseWindow").activeSelf);
        Assert.True(Game.At("Canvas/NewHighScoreWindow").activeSelf || Game.At("Canvas/StatisticsWindow").activeSelf);
    }

    [Fact]
    public void CheatWindowSetsInfiniteBackupsXpAndTimerAndEmptyFieldsChangeNothing()
    {
        Game.StartLevel();
        Cheat();
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(0f, Game.Fill("XpBar"));
        Assert.False(Game.At("Canvas").GetComponent<UIManager>().infiniteBackups);
        Cheat("set Canvas/CheatWindow/Upgrade/InfiniteBackups/Toggle on", "type Canvas/CheatWindow/Upgrade/AddXp/Input 5",
            "type Canvas/CheatWindow/Upgrade/Time/Minutes 3", "type Canvas/CheatWindow/Upgrade/Time/Seconds 30");
        Assert.True(Game.At("Canvas").GetComponent<UIManager>().infiniteBackups);
        Assert.Equal(0.5f, Game.Fill("XpBar"));
        Game.Do("wait 1");
        Assert.Equal("3", Game.Text("Canvas/HUD/TimerWindow/DigitRow/Digit1"));
        Assert.Equal("3", Game.Text("Canvas/HUD/TimerWindow/DigitRow/Digit3"));
        Game.Player.hpManager.HpDecrease(100);
        Assert.True(Game.At("Canvas/DeadWindow").activeSelf);
        Game.Do("click Canvas/DeadWindow/Upgrade/ButtonRow/Button0");
        Assert.Equal(1f, Game.Fill("HpBar"));
    }

    [Fact]
    public void RunEndSavesANewHighScoreShowsStatisticsAndGoesBackToMenu()
    {
        Game.Start("Menu");
        HighScores.ResetHighScores();
        Game.StartLevel();
        Game.Do("wait 3", "press P", "click Canvas/PauseWindow/Upgrade/ButtonRow/Button1");
        Assert.Equal("00:04", Game.Text("Canvas/NewHighScoreWindow/Upgrade/TextTime (TMP)"));
        Game.Do("type Canvas/NewHighScoreWindow/Upgrade/NameLine/NameInput Ivan", "click Canvas/NewHighScoreWindow/Upgrade/Button0");
        Assert.Equal(("Ivan", 0, Game.Player.runStats.enemyKilled), (HighScores.highScores[0].name, HighScores.highScores[0].level, HighScores.highScores[0].kills));
        const string statistics = "Canvas/StatisticsWindow/Upgrade/Statistics/";
        Assert.Equal("00:04", Game.Text(statistics + "Up/Left/FinishTime/Text (TMP)"));
        Assert.Equal(Game.Player.runStats.enemyKilled.ToString(), Game.Text(statistics + "Up/Left/EnemyKilled/Text (TMP)"));
        Assert.Equal(Game.Player.runStats.enemyHit.ToString(), Game.Text(statistics + "Up/Left/TotalDamageDealt/Text (TMP)"));
        Assert.Equal("0", Game.Text(statistics + "Up/Left/NbBackupsUsed/Text (TMP)"));
        Assert.Equal("1", Game.Text(statistics + "Up/Right/Weapon1/Level (TMP)"));
        Assert.Equal("00:04", Game.Text(statistics + "Up/Right/Weapon1/EndTime (TMP)"));
        UIManager ui = Game.At("Canvas").GetComponent<UIManager>();
        Assert.Equal(ui.FormatTotalDamage(Game.Player.runStats.weaponStatisticsDico[0].totalDamage), Game.Text(statistics + "Up/Right/Weapon1/TotalDamage (TMP)"));
        Assert.Equal(ui.FormatTotalDamage(Game.Player.runStats.weaponStatisticsDico[0].dps), Game.Text(statistics + "Up/Right/Weapon1/DPS (TMP)"));
        Assert.False(Game.At(statistics + "Up/Right/Weapon2").activeSelf);
        Assert.False(Game.At(statistics + "Passives/Row0").activeSelf);
        Game.Do("click Canvas/StatisticsWindow/Upgrade/Button0", "wait 1.1", "click Canvas/MainButtons/Buttons/HighScores");
        Assert.Equal("Ivan", Game.Text("Canvas/HighScoresWindow/ScoresPanel/Scores/Score1/TextName (TMP)"));

        for (int i = 0; i < 5; i++) HighScores.AddScore("long", 600f, 9, 99);
        Game.StartLevel();
        Game.Do("press P", "click Canvas/PauseWindow/Upgrade/ButtonRow/Button1");
        Assert.False(Game.At("Canvas/NewHighScoreWindow").activeSelf);
        Assert.True(Game.At("Canvas/StatisticsWindow").activeSelf);
    }
}
