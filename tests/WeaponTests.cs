/*
 * Plays real levels through the Game driver, stepping time with wait, holding keys and clicking UI
 * paths by name, and checks each weapon's movement, damage and cooldown. It also checks the
 * floating damage numbers, XP pickup, the level-up window and the item pickups. The helpers find
 * objects by name among scene roots or under a path, and read a weapon's total damage from the
 * player's run statistics. One helper moves a single unhurt pooled enemy to a spot next to the
 * player and returns the rest to the pool, so only that enemy can take the hits being measured.
 * Weapons granted with XPLevelUpCallback are read back through Damage using the same index.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.PlayerLoop;
using Xunit;

public class WeaponTests
{
    /// <summary>
    /// Scene roots of this name, active or not; bullets, zones, XP dots and items are looked up
    /// here rather than under the level.
    /// </summary>
    static GameObject[] Roots(string name) => GameLoop.Roots().Where(go => go.name == name).ToArray();

    /// <summary>
    /// Direct children of the object at path with this name; inactive pooled ones are skipped
    /// unless activeOnly is false, which counts the whole pool.
    /// </summary>
    static Transform[] Children(string path, string name, bool activeOnly = true) =>
        Enumerable.Range(0, Game.At(path).transform.childCount).Select(Game.At(path).transform.GetChild)
            .Where(t => t.gameObject.name == name && (t.gameObject.activeSelf || !activeOnly)).ToArray();

    static Transform Player => Game.At("Player").transform;

    // An unhurt Enemy01 put at the player's position plus offset; the others sent back to the pool.
    static Enemy01 EnemyAt(Vector3 offset)
    {
        // Waits up to ten steps of 0.1 s for at least one enemy at full health to be spawned.
        for (int i = 0; i < 10 && !Children("Level01", "Enemy01(Clone)").Any(t => t.GetComponent<Enemy01>().health == t.GetComponent<Enemy01>().initialHealth); i++) Game.Do("wait 0.1");
        // Sorted by health, highest first, so enemies[0] is the unhurt one when one exists.
        Transform[] enemies = Children("Level01", "Enemy01(Clone)").OrderBy(t => -t.GetComponent<Enemy01>().health).ToArray();
        // Each other enemy is cancelled back to the pool so that none of them takes the hits meant
        // for the chosen one.
        foreach (Transform other in enemies.Skip(1)) Game.At("Level01").GetComponent<LevelZero>().cancelEnemy(other.gameObject);
        enemies[0].position = Player.position + offset;
        return enemies[0].GetComponent<Enemy01>();
    }

    static float Damage(int weapon) => Game.Player.runStats.weaponStatisticsDico[weapon].totalDamage;

    [Fact]
    public void VirogunBulletsFlyAheadHitAndGoBackToThePool()
    {
        Game.Start("Level1");
        Game.Do("wait 0.5");
        Assert.Single(Roots("Bullet(Clone)"), go => go.activeSelf); // launched at 0 s, living its duration
        Game.Do("wait 0.7", "click"); // one more at 1 s
        // Bullets fly along +z, so the lowest z among the active ones is the newest and nearest
        // the player.
        GameObject bullet = Roots("Bullet(Clone)").Where(go => go.activeSelf).OrderBy(go => go.transform.position.z).First();
        Assert.Equal(new Vector3(0, 0, 10), bullet.GetComponent<Rigidbody>().velocity);
        Assert.Equal(0f, bullet.transform.position.x, 3);
        Enemy01 enemy = EnemyAt(Vector3.zero);
        // Placed 1.5 ahead at a speed of 10, it is reached in 0.15 s, within the 0.2 s wait.
        enemy.transform.position = bullet.transform.position + new Vector3(0, 0, 1.5f);
        float before = Damage(0); // the first bullet may have hit on its way
        Game.Do("wait 0.2");
        // One hit of 10 leaves 5, so this enemy starts with 15 health.
        Assert.Equal(5f, enemy.health);
        Assert.Equal(before + 10f, Damage(0));
        // A bullet that hits is deactivated, not destroyed, so the reference stays usable.
        Assert.False(bullet.activeSelf);

        LevelZero level = Game.At("Level01").GetComponent<LevelZero>();
        level.isLevelFinished = true; // no more enemies in the way
        foreach (Transform other in Children("Level01", "Enemy01(Clone)")) level.cancelEnemy(other.gameObject);
        Game.Do("wait 0.9"); // one more at 2 s
        bullet = Roots("Bullet(Clone)").Where(go => go.activeSelf).OrderBy(go => go.transform.position.z).First();
        // With nothing in its way, the bullet expires within 2 s and the pool launches the same
        // object again within the next second.
        Game.Do("wait 2");
        Assert.False(bullet.activeSelf);
        Game.Do("wait 1");
        Assert.True(bullet.activeSelf);
    }

    [Fact]
    public void DesintegratorSpendsItsTankOnTheNearestEnemyAndRecharges()
    {
        Game.StartLevel();
        Game.Do("wait 0.5");
        Enemy01 enemy = EnemyAt(new Vector3(3, 0, 0));
        // Grants weapon 1, the Desintegrator, at level 1.
        Game.Player.XPLevelUpCallback(1, 1);
        GameObject laser = Game.At("WeaponSystem/WeaponSystemRotation/Desintegrator/Laser");
        Game.Do("wait 0.05");
        Assert.True(laser.activeSelf);
        // The laser's up axis points toward the enemy placed 3 units along +x.
        Assert.Equal(1f, laser.transform.up.x, 1);
        Game.Do("wait 1.2");
        // One tank deals 10 in total, leaving the enemy at 5, and then the laser switches off.
        Assert.Equal(10f, Damage(1), 3);
        Assert.Equal(5f, enemy.health, 3);
        Assert.False(laser.activeSelf);
        Game.Do("wait 1");
        // It is back on within a second and adds more damage.
        Assert.True(laser.activeSelf);
        Assert.True(Damage(1) > 10f);
    }

    [Fact]
    public void RandomQuarantineZonesNearThePlayerHitAndImmobiliseForTheirDuration()
    {
        Game.StartLevel();
        Game.Player.XPLevelUpCallback(2, 1);
        // A single zone is created at once by the level-up.
        GameObject zone = Assert.Single(Roots("Quarantine(Clone)"));
        Assert.True(zone.activeSelf);
        // The zone is placed at random within 16 on x and 9 on z of the player.
        Assert.InRange(System.Math.Abs(zone.transform.position.x - Player.position.x), 0, 16);
        Assert.InRange(System.Math.Abs(zone.transform.position.z - Player.position.z), 0, 9);
        zone.transform.position = new Vector3(Player.position.x - 4, zone.transform.position.y, zone.transform.position.z); // out of the bullets' way
        Game.Do("wait 0.1");
        // The enemy sits at the zone's position, one unit higher.
        Enemy01 enemy = EnemyAt(zone.transform.position - Player.position + new Vector3(0, 1, 0));
        Game.Do("wait 0.1");
        // The first touch deals 10.
        Assert.Equal(10f, Damage(2));
        Assert.True(enemy.immobilised);
        Vector3 caught = enemy.transform.position;
        Game.Do("wait 0.5");
        Assert.InRange(Vector3.Distance(caught, enemy.transform.position), 0f, 0.3f); // still, but for the pushes of other enemies
        // Staying past the cooldown adds 5 more, for 15.
        Assert.Equal(15f, Damage(2)); // hit again, staying past the touch cooldown
        Game.Do("wait 0.5");
        // The zone is gone within about 1.1 s of appearing and comes back within 3 s more.
        Assert.False(zone.activeSelf);
        Game.Do("wait 3");
        Assert.True(zone.activeSelf);
    }

    [Fact]
    public void OffensiveFirewallHitsOncePerCooldownWithKnockback()
    {
        Game.StartLevel();
        Game.Player.XPLevelUpCallback(3, 1);
        // At 1.4 along x the enemy is inside the firewall's reach.
        Enemy01 enemy = EnemyAt(new Vector3(1.4f, 0, 0));
        Game.Do("wait 0.1");
        // One hit of 4 pushes the enemy more than 2.4 from the player.
        Assert.Equal(4f, Damage(3));
        Assert.True(enemy.transform.position.x - Player.position.x > 2.4f);
        Game.Do("wait 0.3");
        // Put back at about 0.4 s after the hit, it is still inside the cooldown, so the total
        // stays 4; by 0.75 s a second hit brings it to 8.
        enemy.transform.position = Player.position + new Vector3(1.4f, 0, 0);
        Game.Do("wait 0.05");
        Assert.Equal(4f, Damage(3));
        Game.Do("wait 0.3");
        Assert.Equal(8f, Damage(3));
    }

    [Fact]
    public void AutonomousProcessesOrbitThePlayerAndHitWithKnockback()
    {
        Game.StartLevel();
        Game.Player.XPLevelUpCallback(6, 1);
        Game.Do("wait 0.1");
        // Level 1 spawns one process under the rotating weapon system.
        Transform process = Assert.Single(Children("WeaponSystem/WeaponSystemRotation/AutonomousProcesses", "AutonomousProcess(Clone)"));
        Vector3 from = process.position;
        // It keeps a radius of 2 while moving round the player.
        Assert.Equal(2f, Vector3.Distance(from, Player.position), 2);
        Game.Do("wait 0.5");
        Assert.Equal(2f, Vector3.Distance(process.position, Player.position), 2);
        Assert.NotEqual(from, process.position);
        // The enemy is put on the same ray just past the process, 2.2 from the player.
        Enemy01 enemy = EnemyAt((process.position - Player.position) * 1.1f);
        Game.Do("wait 0.05");
        Assert.Equal(10f, Damage(6));
        // The knockback carries the enemy beyond 2.5.
        Assert.True(Vector3.Distance(enemy.transform.position, Player.position) > 2.5f);
    }

    [Fact]
    public void EachHitShowsItsDamageRisingAndFadingThenReused()
    {
        Game.StartLevel();
        Game.Player.XPLevelUpCallback(3, 1);
        EnemyAt(new Vector3(1.4f, 0, 0));
        Game.Do("wait 0.05");
        // The firewall's 4 damage is shown with one decimal.
        Transform number = Assert.Single(Children("Level01", "Damage(Clone)"), t => t.GetComponent<TMPro.TMP_Text>().text == "4.0");
        float z = number.position.z;
        Game.Do("wait 0.7");
        // After 0.7 s the number has risen more than 0.5 in z and has partly faded.
        Assert.True(number.position.z > z + 0.5f);
        Assert.InRange(number.GetComponent<TMPro.TMP_Text>().alpha, 0.2f, 0.9f);
        Game.Do("wait 0.5");
        Assert.False(number.gameObject.activeSelf);
        // Inactive numbers are counted as well, so an unchanged total after a second hit shows
        // that a pooled number was reused.
        int made = Children("Level01", "Damage(Clone)", false).Length;
        EnemyAt(new Vector3(1.4f, 0, 0));
        Game.Do("wait 0.05");
        Assert.Equal(made, Children("Level01", "Damage(Clone)", false).Length);
    }

    [Fact]
    public void KilledEnemiesLeaveXpThatFliesToThePlayerAndFillsTheBarUntilALevelUp()
    {
        Game.StartLevel();
        Enemy01 enemy = EnemyAt(new Vector3(0, 0, 6)); // two Virogun hits kill it 2.5 ahead
        // Waits up to 3 s for the kill.
        for (int i = 0; i < 30 && !enemy.killed; i++) Game.Do("wait 0.1");
        XPdot dot = Assert.Single(Roots("XPdot(Clone)")).GetComponent<XPdot>();
        Assert.Equal(5f, dot.xp);
        Game.Do("wait 0.1");
        // The player is still too far away to attract the dot.
        Assert.False(dot.attracted);
        float distance = dot.transform.position.z - Player.position.z - 1.1f; // then in catch range, out of the collecter's
        // Holding Z moves the player toward the dot; dividing by 5 assumes 5 units a second, plus
        // a small margin.
        Game.Do("hold Z " + (distance / 5 + 0.02f).ToString(System.Globalization.CultureInfo.InvariantCulture));
        Assert.True(dot.attracted);
        Game.Do("wait 0.5");
        // Unity's overloaded equality reports a destroyed object as null, so the dot was
        // collected.
        Assert.True(dot == null);
        // 5 XP fills half the bar, so the first level needs 10.
        Assert.Equal(0.5f, Game.Fill("XpBar"));

        // The cheat window opened with LeftAlt+K adds the 5 more XP needed to level up.
        Game.Do("hold LeftAlt+K 0.1", "type Canvas/CheatWindow/Upgrade/AddXp/Input 5", "click Canvas/CheatWindow/Upgrade/Button0");
        Assert.True(Game.At("Canvas/UpgradeWindow").activeSelf);
        // Time is stopped while the window is open.
        Assert.Equal(0f, Time.timeScale);
        var choices = Game.At("Canvas").GetComponent<UIManager>().choix;
        Assert.Equal(3, choices.Count);
        for (int i = 0; i < 3; i++)
        {
            string button = "Canvas/UpgradeWindow/Upgrade/ButtonRow/Button" + i;
            Assert.Equal((Color)SkillData.getSkill(choices[i].Item1).iconColor, Game.At(button).GetComponent<UnityEngine.UI.Image>().color);
            // Weapon 0 is already held at level 1, and every other choice is shown from 0.
            Assert.Equal(choices[i].Item1 == 0 ? "1 -> 2" : "0 -> 1", Game.Text(button + "/Overlay/BackgroundLevel/LevelText"));
        }
        int pick = choices.FindIndex(choice => choice.Item1 != 81); // not the heart, which is no skill
        (int skill, int level) chosen = choices[pick];
        Game.Do("click Canvas/UpgradeWindow/Upgrade/ButtonRow/Button" + pick);
        // Picking resumes time, records the skill, shows its level in the HUD skill bar, sets the
        // player level to 1 and empties the bar.
        Assert.Equal(1f, Time.timeScale);
        Assert.Contains(chosen, Game.Player.skillManager.chosenSkills);
        Assert.Equal(chosen.level.ToString(), Game.Text("Canvas/HUD/SkillBar/" + SkillData.getSkill(chosen.skill).name + "/BackgroundLevel/LevelText"));
        Assert.Equal("1", Game.Text("Canvas/HUD/Level"));
        Assert.Equal(0f, Game.Fill("XpBar"));

        float speed = Game.Player.playerSpeed;
        Game.Player.XPLevelUpCallback(24, 1); // ParallelRun: +0.5 speed a level
        Assert.Equal(speed + 0.5f, Game.Player.playerSpeed);
    }

    [Fact]
    public void TheMinibossItemGivesAnUpgradeAndTheHeartHealsBothCounted()
    {
        Game.StartLevel();
        // Setting the clock to 5:00 through the cheat window brings exactly one Enemy05.
        Game.Do("hold LeftAlt+K 0.1", "type Canvas/CheatWindow/Upgrade/Time/Minutes 5", "type Canvas/CheatWindow/Upgrade/Time/Seconds 0",
            "click Canvas/CheatWindow/Upgrade/Button0", "wait 0.1");
        Enemy01 miniboss = Assert.Single(Children("Level01", "Enemy05(Clone)")).GetComponent<Enemy01>();
        miniboss.transform.position = Player.position + new Vector3(1.5f, 0, 0);
        // Hitting it for all its health kills it and drops an UpgradeItem at the root.
        miniboss.Hit(miniboss.health);
        GameObject item = Assert.Single(Roots("UpgradeItem(Clone)"));
        Game.Do("wait 0.5"); // its XP, caught first, levels up
        // Closes up to three level-up windows by taking the first choice each time.
        for (int i = 0; i < 3 && Game.At("Canvas/UpgradeWindow").activeSelf; i++) Game.Do("click Canvas/UpgradeWindow/Upgrade/ButtonRow/Button0");
        Assert.False(item == null);
        // Walking right for 0.3 s reaches the item 1.5 away; the pickup opens the upgrade window
        // and counts item 80 once.
        Game.Do("hold D 0.3");
        Assert.True(item == null);
        Assert.True(Game.At("Canvas/UpgradeWindow").activeSelf);
        Assert.Equal(1, Game.Player.runStats.itemStatisticsDico[80]);
        Game.Do("click Canvas/UpgradeWindow/Upgrade/ButtonRow/Button0");

        Game.Player.hpManager.HpDecrease(60);
        float hp = Game.Fill("HpBar");
        Game.Player.runStats.itemStatisticsDico.TryGetValue(81, out int hearts);
        Game.Player.XPLevelUpCallback(81, 1); // HeartItem
        // After a loss of 60, the heart raises the HP bar by half and its count by one.
        Assert.Equal(hp + 0.5f, Game.Fill("HpBar"), 3);
        Assert.Equal(hearts + 1, Game.Player.runStats.itemStatisticsDico[81]);
        // Pausing and taking the second button leads to the statistics window, possibly through
        // the high-score prompt first.
        Game.Do("press P", "click Canvas/PauseWindow/Upgrade/ButtonRow/Button1");
        if (Game.At("Canvas/NewHighScoreWindow").activeSelf) Game.Do("click Canvas/NewHighScoreWindow/Upgrade/Button0");
        const string items = "Canvas/StatisticsWindow/Upgrade/Statistics/Items/Row";
        int row = 0;
        // Rows follow the dictionary's enumeration order, each showing the item's icon colour and
        // its count.
        foreach (var (kind, count) in Game.Player.runStats.itemStatisticsDico)
        {
            Assert.Equal((Color)SkillData.getSkill(kind).iconColor, Game.At(items + row + "/SkillImage").GetComponent<UnityEngine.UI.Image>().color);
            Assert.Equal(count.ToString(), Game.Text(items + row++ + "/SkillLevel"));
        }
        // Only the two item kinds picked up in this run are listed.
        Assert.Equal(2, row);
    }
}
