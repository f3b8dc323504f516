/*
 * Weapon component that keeps a pool of quarantine objects and, on each cooldown, relaunches every
 * one at a random spot around its own position. Start must run first: it takes the skill manager
 * from the player and creates the coroutine that UpdateWeaponStats later starts. UpdateWeaponStats
 * copies the weapon's current stats, grows the pool to the projectile count, passes the stats to
 * every quarantine and then stops and starts the stored launch loop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RandomQuarantine : MonoBehaviour
{
    public GameObject player;
    public SkillManager skillManager;

    public float damage;
    public float cooldown;
    public float duration;

    public float size;
    public float projectileSpeed;
    public float projectileNumber;
    public float knockback;
    
    public List<GameObject> quarantineList;

    public GameObject quarantinePrefab;

    System.Collections.IEnumerator coroutine;

    public void UpdateWeaponStats()
    {
        WeaponStats weaponStats = skillManager.getWeaponStats((int)SkillData.enumSkill.RandomQuarantine);
        damage = weaponStats.damage;
        cooldown = weaponStats.cooldown;
        duration = weaponStats.duration;
        size = weaponStats.size;
        projectileSpeed = weaponStats.projectileSpeed;
        projectileNumber = weaponStats.projectileNumber;
        knockback = weaponStats.knockback;
        Debug.Log("dans OffensiveFirewall.UpdateWeaponStats, size = " + size.ToString());
        // The pool only grows. With projectileNumber 3 and one quarantine present, two are made,
        // and a lower count removes none. A count of 2.5 still ends with 3, since the loop runs
        // while Count < 2.5. New ones spawn one unit up and four units right of this object.
        while (quarantineList.Count < projectileNumber)
        {
            var quarantine = Instantiate(quarantinePrefab, transform.position + transform.up + transform.right * 4, transform.rotation);
            quarantine.SetActive(true);
            quarantineList.Add(quarantine);
        }
        for (int i = 0; i < quarantineList.Count; i++)
        {
            // The expiry is Time.time + duration, taken once at this call and sent to every
            // quarantine.
            quarantineList[i].GetComponent<Quarantine>().UpdateWeaponStats(damage, duration, size, knockback, (Time.time + duration));
        }
        if (coroutine != null) { StopCoroutine(coroutine); }
        StartCoroutine(coroutine);
    }

    IEnumerator QuarantineCoroutine()
    {
        // Each pass launches every pooled quarantine and then waits cooldown seconds, so the first
        // launch happens as soon as the coroutine starts. The target stays within 16 units on x
        // and 9 on z, with y fixed at 0.
        while (true)
        {
            for (int i = 0; i < quarantineList.Count; i++)
            {
                quarantineList[i].GetComponent<Quarantine>().LaunchQuarantine(
                        new Vector3(transform.position.x + Random.Range(-16f, 16f), 0,
                        transform.position.z + Random.Range(-9f, 9f)),
                        transform.rotation, Time.time + duration);
            }
            Debug.Log("dans RandomQuarantine.QuarantineCoroutine, cooldown = " + cooldown.ToString());
            yield return new WaitForSeconds(cooldown);
        }       
    }

    void Awake()
    {
        
    }

    // Start is called before the first frame update
    void Start()
    {
        // The player object must carry a Player component. The coroutine is only created here and
        // first runs when UpdateWeaponStats starts it.
        skillManager = player.GetComponent<Player>().skillManager;        
        coroutine = QuarantineCoroutine();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
