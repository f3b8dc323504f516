/*
 * Checks rules that need no running level: how chosen skills stack into weapon and player stats,
 * which upgrades are offered, how the high-score table sorts and admits times, how times and
 * damage totals become text, and when a weapon's DPS stops being zero. Each test builds only the
 * objects it reads, starting the host on the menu scene where a Player is needed.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The stand-in keeps static state (time, scenes, PlayerPrefs): tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RulesTests
{
    [Fact]
    public void PassiveSumsThenMultipliesWeaponStats()
    {
        Host.Start("Menu");
        Player player = new GameObject("Player").AddComponent<Player>();
        SkillManager skills = player.skillManager;
        Assert.Equal(10f, skills.getWeaponStats(0).damage);
        skills.Upgrade(20, 1); // Overdrive: +10 % damage
        skills.Upgrade(24, 2); // ParallelRun level 2: +1 speed
        // The base damage of 10 times 1.1 from the first Overdrive level gives 11, compared to
        // three decimals.
        Assert.Equal(11f, skills.getWeaponStats(0).damage, 3);
        // ParallelRun level 2 adds 1, so 6 means a base speed of 5.
        Assert.Equal(6f, skills.getPlayerSystemStats().playerSpeed, 3);
        skills.Upgrade(20, 2); // already chosen: one level up, +20 %
        // Overdrive level 2 gives 10 × 1.2 = 12, and the entry at index 1 now carries level 2.
        Assert.Equal(12f, skills.getWeaponStats(0).damage, 3);
        Assert.Equal((20, 2), skills.chosenSkills[1]);
    }

    [Fact]
    public void UpgradeChoiceOffersAtMostThreeNeverPastLastLevelNorTheItem()
    {
        // Repeated because the offer is drawn at random.
        for (int i = 0; i < 50; i++)
        {
            // Weapon 0 is held at level 10 and skill 20 at level 4, so the offer must leave out
            // weapon 0 and item 80, show skill 20 at level 5, and show every other choice at level
            // 1.
            List<(int, int)> choice = SkillData.GetUpgradeChoice(new List<(int, int)> { (0, 10), (20, 4) });
            Assert.Equal(3, choice.Count);
            Assert.DoesNotContain(choice, c => c.Item1 == 0 || c.Item1 == 80);
            Assert.All(choice, c => Assert.Equal(c.Item1 == 20 ? 5 : 1, c.Item2));
        }
    }

    [Fact]
    public void HighScoresKeepTheLongestTimesInOrder()
    {
        // The table is static and outlives each test, so it is emptied first.
        HighScores.ResetHighScores();
        HighScores.AddScore("a", 60f, 2, 10);
        HighScores.AddScore("b", 120f, 3, 20);
        HighScores.AddScore("c", 90f, 1, 5);
        // There are five slots sorted by time from longest to shortest, and unused slots keep an
        // empty name.
        Assert.Equal(new[] { "b", "c", "a", "", "" }, System.Array.ConvertAll(HighScores.highScores, s => s.name));
        for (int i = 0; i < 2; i++) HighScores.AddScore("d", 30f, 1, 1);
        // With the table full at 120, 90, 60, 30 and 30, a time of 20 cannot enter but 45 beats
        // the lowest 30.
        Assert.False(HighScores.IsAddible(20f));
        Assert.True(HighScores.IsAddible(45f));
    }

    [Fact]
    public void TimesAndDamagesAreFormatted()
    {
        UIManager ui = new GameObject("Canvas").AddComponent<UIManager>();
        // Minutes and seconds take two digits each and the fraction is dropped, so 65.9 s becomes
        // 1 min 5 s.
        Assert.Equal("01:05", ui.FormatTime(65.9f));
        Assert.Equal("12:00", ui.FormatTime(720f));
        // Below 1000 the total shows one decimal, 1234 is grouped with a space, thousands take K
        // and millions take M, with no decimal once the K part reaches four digits.
        Assert.Equal("0.0", ui.FormatTotalDamage(0f));
        Assert.Equal("12.5", ui.FormatTotalDamage(12.5f));
        Assert.Equal("1 234", ui.FormatTotalDamage(1234f));
        Assert.Equal("12.3 K", ui.FormatTotalDamage(12345f));
        Assert.Equal("1235 K", ui.FormatTotalDamage(1234567f));
        Assert.Equal("12.3 M", ui.FormatTotalDamage(12345678f));
    }

    [Fact]
    public void DpsIsDamageOverActiveTimeOnceTheWeaponEnds()
    {
        var statistics = new WeaponStatistics(0, 10f);
        statistics.RegisterHit(30f);
        statistics.CalculateDPS();
        // With no end time set, the DPS stays 0.
        Assert.Equal(0f, statistics.dps);
        statistics.SetEndTime(25f);
        statistics.CalculateDPS();
        // The weapon started at 10 s and ended at 25 s, so 30 / 15 = 2.
        Assert.Equal(2f, statistics.dps);
    }
}
