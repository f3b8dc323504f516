/*
 * Tracks a player's hit points, armor and spare full refills (backups), and pushes every change to
 * the parent's UI manager. A once-per-second coroutine started on the parent regenerates hp, and
 * UpdateStats swaps in new stats and restarts that coroutine. HpDecrease applies armor, records
 * the hit in the parent's run stats, and calls the parent's Dead when hp reaches zero.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using TMPro;

public class HpManager
{
    private Player parent;
    private float hpMax;
    private float hp;
    private float regenRate;
    public int backups;
    private int totalBackups;
    public int usedBackups;
    private int armor;
    private float hpRatio;
    private AudioManager audioManager;
    /// <summary>
    /// Holds the running regen enumerator so that exactly this instance can be stopped before a
    /// replacement starts.
    /// </summary>
    private IEnumerator coroutine;


    public HpManager(Player parent, float hpMax, float regenRate, float totalBackups, float armor)
    {
        this.parent = parent;
        this.hpMax = hpMax;
        this.regenRate = regenRate;
        this.hp = this.hpMax;
        this.hpRatio = this.hp / this.hpMax;
        parent.uiManager.UpdateHpBar(this.hpRatio);

        this.coroutine = HpRegenCoroutine(this.regenRate);
        parent.StartCoroutine(this.coroutine);
        // Float counts are truncated toward zero, so 2.7 becomes 2.
        this.totalBackups = (int)totalBackups;
        this.usedBackups = 0;
        // The number of backups is always derived as the total minus the used count rather than
        // decremented directly.
        this.backups = this.totalBackups - this.usedBackups;
        parent.uiManager.UpdateBackups(this.backups);

        this.armor = (int)armor;

        this.audioManager = GameObject.Find("AudioManager").GetComponent<AudioManager>();
    }

    public void UpdateStats(PlayerStats stats)
    {

        this.hpMax = stats.hpMax;
        this.hpRatio = this.hp / this.hpMax;
        parent.uiManager.UpdateHpBar(this.hpRatio);

        this.regenRate = stats.hpRegen;
        // The old loop is stopped first. Otherwise two loops would each add regen every second.
        parent.StopCoroutine(coroutine);
        coroutine = HpRegenCoroutine(this.regenRate);
        parent.StartCoroutine(this.coroutine);

        this.totalBackups = (int) stats.backups;
        // usedBackups is kept, so raising the total from 3 to 4 after one use leaves 3 backups.
        this.backups = this.totalBackups - this.usedBackups;
        parent.uiManager.UpdateBackups(this.backups);

        this.armor = (int) stats.armor;
    }

    public float HpDecrease(float damage)
    {
        // the armor reduces the damages inflicted on the ship
        float damageAfterArmor = Mathf.Max(0, damage - this.armor);
        // make sure damages can't be greater than HPs left
        damageAfterArmor = Mathf.Min(damageAfterArmor, this.hp);

        // Example: damage 10 with armor 3 gives 7. With 5 hp left it is capped to 5, hp becomes 0,
        // and Dead is called.
        this.hp -= damageAfterArmor;
        this.hpRatio = this.hp / this.hpMax;

        parent.uiManager.UpdateHpBar(this.hpRatio);
        this.audioManager.Play("HPDecrease");
        // Run stats receive the reduced, capped amount, not the raw damage.
        parent.runStats.RegisterPlayerHit(damageAfterArmor);

        if (this.hp <= 0)
        {
            this.hp = 0f;
            parent.Dead();
        }
        return damageAfterArmor;
    }

    public float HpIncrease(float incr)
    {
        this.hp += incr;
        if(this.hp > this.hpMax)
        {
            this.hp = this.hpMax;
        }
        this.hpRatio = this.hp / this.hpMax;
        parent.uiManager.UpdateHpBar(this.hpRatio);
        return this.hpRatio;
    }

    public int Backup()
    {
        this.hp = this.hpMax;
        this.hpRatio = this.hp / this.hpMax;
        parent.uiManager.UpdateHpBar(this.hpRatio);
        // Each call restores full hp and consumes one backup.
        this.usedBackups++;
        this.backups = this.totalBackups - this.usedBackups;
        parent.uiManager.UpdateBackups(this.backups);
        return this.backups;
    }

    public int GetNumberBackups()
    {
        return this.backups;
    }

    private void HpRegen(float regenRate)
    {
        parent.StopCoroutine(coroutine);
        coroutine = HpRegenCoroutine(regenRate);
        parent.StartCoroutine(this.coroutine);
    }

    private IEnumerator HpRegenCoroutine(float rate)
    {
        while(true)
        {
            // Regen adds a flat amount each second, capped at hpMax. Only the bar is refreshed
            // here, and the stored hpRatio field is left as it was.
            this.hp += rate;
            if (this.hp > this.hpMax)
            {
                this.hp = this.hpMax;
            }
            float currentRatio = this.hp / this.hpMax;
            parent.uiManager.UpdateHpBar(currentRatio);
            yield return new WaitForSeconds(1f);
        }

    }
}
