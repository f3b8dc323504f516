/*
 * Runs one quarantine zone that damages and immobilises Enemy01 objects inside it and credits the
 * damage to the player's run stats under RandomQuarantine. LaunchQuarantine places, sizes and
 * shows the zone and restarts the timer that hides it after duration. Each enemy is hit at most
 * once per touchCooldown, tracked in enemyTouchingDico, which Update prunes.
 */
using System.Collections.Generic;
using UnityEngine;

public class Quarantine : MonoBehaviour
{
    public RandomQuarantine randomQuarantine;

    public float damage;
    public float cooldown;
    public float duration;

    public float size;
    public float projectileSpeed; //pas nécessaire
    public float knockback;

    /// <summary>
    /// Passed to enemy.Hit with each hit and replaced by every launch.
    /// </summary>
    public float immobilisationEndTime;

    /// <summary>
    /// Keyed by the enemy's instance id, with the time after which that enemy can be hit again.
    /// </summary>
    private Dictionary<int, (GameObject, float)> enemyTouchingDico;
    public float touchCooldown;

    System.Collections.IEnumerator coroutine;

    //// --- COLLISIONS --- ////
    void OnTriggerEnter(Collider other)
    {
        var enemy = other.gameObject.GetComponent<Enemy01>();
        if (enemy != null && !enemyTouchingDico.ContainsKey(other.gameObject.GetInstanceID()))
        {
            // Uses the value Hit returns for the stats, not the raw damage.
            float effectiveDamage = enemy.Hit(damage,immobilisationEndTime );
            randomQuarantine.player.GetComponent<Player>().runStats.RegisterEnemyHit((int)SkillData.enumSkill.RandomQuarantine, effectiveDamage);
            enemyTouchingDico.TryAdd(other.gameObject.GetInstanceID(), (other.gameObject, Time.time + touchCooldown));
        }
    }

    void OnTriggerStay(Collider other)
    {
        var enemy = other.gameObject.GetComponent<Enemy01>();
        if (enemy != null && !enemyTouchingDico.ContainsKey(other.gameObject.GetInstanceID()))
        {
            float effectiveDamage = enemy.Hit(damage, immobilisationEndTime);
            randomQuarantine.player.GetComponent<Player>().runStats.RegisterEnemyHit((int)SkillData.enumSkill.RandomQuarantine, effectiveDamage);
            enemyTouchingDico.TryAdd(other.gameObject.GetInstanceID(), (other.gameObject, Time.time + touchCooldown));
        }
    }

    private System.Collections.IEnumerator QuarantineTimerCoroutine()
    {
        while (true)
        {
            Debug.Log("dans Quarantine.QuarantineTimerCoroutine, cooldown = " + cooldown.ToString());
            // Hides the zone after duration; deactivation also stops this coroutine, so the loop
            // does not repeat.
            yield return new WaitForSeconds(duration);
            this.gameObject.SetActive(false);
        }
    }

    public void LaunchQuarantine(Vector3 position, Quaternion rotation, float immobilisationEndTime)
    {
        // Lifts the zone by half its size less 0.01; with a unit-high mesh and size 4, y is 1.99,
        // so the zone spans from -0.01 to 3.99.
        transform.position = new Vector3(position.x, size / 2 - 0.01f, position.z);
        transform.rotation = rotation;
        transform.localScale = new Vector3(size, size, size);
        gameObject.SetActive(true);
        this.immobilisationEndTime = immobilisationEndTime;
        // Stops the previous timer, so relaunching an active zone restarts its full duration
        // instead of hiding it early.
        if (coroutine != null) { StopCoroutine(coroutine); }
        coroutine = QuarantineTimerCoroutine();
        StartCoroutine(coroutine);
        GameObject.Find("AudioManager").GetComponent<AudioManager>().Play("Quarantine");
    }

    /// <summary>
    /// Only sets the fields; size takes effect at the next launch, and damage at the next hit.
    /// </summary>
    public void UpdateWeaponStats(float damage, float duration, float size, float knockback, float immobilisationEndTime)
    {
        this.damage = damage;
        this.duration = duration;
        this.size = size;
        this.knockback = knockback;
        this.immobilisationEndTime = immobilisationEndTime;
    }

    // Start is called before the first frame update
    void Start()
    {
        randomQuarantine = GameObject.Find("RandomQuarantine").GetComponent<RandomQuarantine>();
        enemyTouchingDico = new();
        coroutine = QuarantineTimerCoroutine();        
    }

    // Update is called once per frame
    void Update()
    {
        // Removes at most one expired entry per frame, and the break avoids changing the
        // Dictionary during enumeration.
        foreach (int key in enemyTouchingDico.Keys)
        {
            if (enemyTouchingDico[key].Item2 < Time.time)
            {
                enemyTouchingDico.Remove(key);
                break;
            }
        }
    }
}
