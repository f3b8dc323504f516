/*
 * Damages enemies that one orbiting process touches, with a cooldown per enemy. A hit stores the
 * enemy's instance ID with an expiry time, and further contacts with that enemy are ignored until
 * Update removes the entry. Each hit is reported to the player's run statistics. The parent
 * AutonomousProcesses pushes the stats in through UpdateWeaponStats.
 */
using System.Collections.Generic;
using UnityEngine;

public class AutonomousProcess : MonoBehaviour
{
    public AutonomousProcesses autonomousProcesses;
    public float damage;
    public float cooldown;
    public float duration;
    public float size;
    public float projectileSpeed;
    public float knockback;
    /// <summary>
    /// Maps an enemy instance ID to the enemy and the time its cooldown ends; for example, cooldown
    /// 0.5 and a hit at time 10 store 10.5.
    /// </summary>
    Dictionary<int, (GameObject,float)> enemyTouchingDico;

    void OnTriggerEnter(Collider other)
    {
        GameObject enemy = other.gameObject;
        Enemy01 enemyScript = enemy.GetComponent<Enemy01>();
        if (enemyScript != null && !enemyTouchingDico.ContainsKey(enemy.GetInstanceID()))
        {
            // Knockback points horizontally from this process to the enemy, with y forced to 0.
            float effectiveDamage = enemyScript.Hit(damage, knockback, new Vector3(enemy.transform.position.x-transform.position.x, 0f, enemy.transform.position.z - transform.position.z));
            enemyTouchingDico.TryAdd(enemy.GetInstanceID(), (enemy,Time.time + cooldown));
            autonomousProcesses.player.GetComponent<Player>().runStats.RegisterEnemyHit((int)SkillData.enumSkill.AutonomousProcesses, effectiveDamage);
        }
    }

    /// <summary>
    /// Repeats the enter logic, so an enemy still inside the trigger is hit again as soon as its
    /// cooldown entry is gone.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        GameObject enemy = other.gameObject;
        Enemy01 enemyScript = enemy.GetComponent<Enemy01>();
        if (enemyScript != null && !enemyTouchingDico.ContainsKey(enemy.GetInstanceID()))
        {
            float effectiveDamage = enemyScript.Hit(damage, knockback, new Vector3(enemy.transform.position.x - transform.position.x, 0f,
                enemy.transform.position.z - transform.position.z));
            enemyTouchingDico.TryAdd(enemy.GetInstanceID(), (enemy, Time.time + cooldown));
            autonomousProcesses.player.GetComponent<Player>().runStats.RegisterEnemyHit((int)SkillData.enumSkill.AutonomousProcesses, effectiveDamage);
        }
    }

    public void UpdateWeaponStats(float damage, float cooldown, float duration, float size, float projectileSpeed, float knockback)
    {
        this.damage = damage;
        this.cooldown = cooldown;
        this.duration = duration;
        this.size = size;
        this.projectileSpeed = projectileSpeed;
        this.knockback = knockback;
    }

    // Start is called before the first frame update
    void Start()
    {
        autonomousProcesses = this.gameObject.GetComponentInParent<AutonomousProcesses>();
        enemyTouchingDico = new Dictionary<int, (GameObject, float)>();
    }

    // Update is called once per frame
    void Update()
    {
        // Removes at most one expired entry per frame. It returns right after removing it, so the
        // key collection is never enumerated after the dictionary changed.
        foreach (int key in enemyTouchingDico.Keys)
        {
            if(enemyTouchingDico[key].Item2 < Time.time){
                enemyTouchingDico.Remove(key);
                return;
            }
        }
    }
}
