/*
 * Collects totals for one run: damage per weapon index, use counts per item index, total damage
 * taken and dealt, and kills. A weapon's entry is created on its first hit, with the current time
 * as its start. CalculateEndRun records the finish time, gives it to each entry as an end time and
 * has each compute its DPS.
 */
using System.Collections.Generic;
using UnityEngine;

public class RunStats
{
    public Dictionary<int, WeaponStatistics> weaponStatisticsDico = new();
    
    public Dictionary<int, int> itemStatisticsDico = new();
    public float finishTime;
    public int maxPlayerLevel;
    public float backupsUsed;
    public int enemyKilled;
    public float playerHit;
    public float enemyHit;

    public void RegisterEnemyHit(int indice, float damage)
    {
        // A weapon has no entry until its first hit, so its start time is the time of that hit.
        if (!weaponStatisticsDico.ContainsKey(indice))
        {
            weaponStatisticsDico.Add(indice, new WeaponStatistics(indice, MyTime.Time()));
        }
        Debug.Log("dans RunStats.RegisterEnemyHit , totalDamage before update = " + weaponStatisticsDico[indice].totalDamage.ToString());
        weaponStatisticsDico[indice].RegisterHit(damage);
        Debug.Log("dans RunStats.RegisterEnemyHit , totalDamage after update = " + weaponStatisticsDico[indice].totalDamage.ToString());
        enemyHit += damage;
    }

    public void RegisterPlayerHit(float damage)
    {
        playerHit += damage;
    }

    public void RegisterItemUse(int indice)
    {
        if (!itemStatisticsDico.ContainsKey(indice))
        {
            // A new item starts at 0, so its first use leaves the count at 1.
            itemStatisticsDico.Add(indice, 0);
        }
        itemStatisticsDico[indice]++;
    }

    public void RegisterEnemyKill()
    {
        enemyKilled++;
    }

    public void CalculateEndRun()
    {
        finishTime = MyTime.Time();
        // Only indices 0 to 19 get an end time and a DPS. An entry with a negative index, or an
        // index of 20 or more, keeps its damage total but is left out.
        for (int i = 0; i < 20; i++)
        {
            if (weaponStatisticsDico.ContainsKey(i))
            {
                Debug.Log("dans RunStats.CalculaterEndRun , totalDamage before update = " + weaponStatisticsDico[i].totalDamage.ToString());
                weaponStatisticsDico[i].SetEndTime(finishTime);
                weaponStatisticsDico[i].CalculateDPS();
                Debug.Log("dans RunStats.CalculaterEndRun , totalDamage after update = " + weaponStatisticsDico[i].totalDamage.ToString());
            }
        }
    }
}
