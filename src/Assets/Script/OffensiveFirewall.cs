/*
 * Deals repeated contact damage from a trigger area to each Enemy01 inside it, with a cooldown per
 * enemy. When an enemy enters or stays in the trigger, it is hit only if its instance ID is not in
 * the dictionary. Each hit is reported to the player's run stats, and the ID is stored with the
 * time the enemy may be hit again. Update drops expired entries, so an enemy that stays inside is
 * hit again. Start must run first, because it sets the skill manager and creates the dictionary.
 */
using System.Collections.Generic;
using UnityEngine;

public class OffensiveFirewall : MonoBehaviour
{
    public GameObject player;
    public SkillManager skillManager;

    // WeaponStats
    public float damage;
    public float cooldown;
    public float duration;
    public float size;
    public float projectileSpeed;
    public float projectileNumber;
    public float knockback;

    /// <summary>
    /// Maps an instance ID to the enemy object and the time after which that enemy may be hit
    /// again.
    /// </summary>
    private Dictionary<int, (GameObject, float)> enemyTouchingDico;

    private float textureOffset;
    public float textureScrollSpeed;


    private void OnTriggerEnter(Collider other)
    {
        GameObject otherObject = other.gameObject;
        Enemy01 enemy = otherObject.GetComponent<Enemy01>();
        if (enemy != null)
        {
            if (!enemyTouchingDico.ContainsKey(otherObject.GetInstanceID()))
            {
                // Knockback points horizontally away from the firewall's centre, with the vertical
                // component set to zero.
                float effectiveDamage = enemy.Hit(damage, knockback, new Vector3(otherObject.transform.position.x - transform.position.x, 0, otherObject.transform.position.z - transform.position.z));
                player.GetComponent<Player>().runStats.RegisterEnemyHit((int)SkillData.enumSkill.OffensiveFirewall, effectiveDamage);
                enemyTouchingDico.TryAdd(otherObject.GetInstanceID(), (otherObject, Time.time + cooldown));
            }
        }
    }

    private void OnTriggerStay(Collider other)
    {
        GameObject otherObject = other.gameObject;
        Enemy01 enemy = otherObject.GetComponent<Enemy01>();
        if (enemy != null)
        {
            if (!enemyTouchingDico.ContainsKey(otherObject.GetInstanceID()))
            {
                float effectiveDamage = enemy.Hit(damage, knockback, new Vector3(otherObject.transform.position.x - transform.position.x, 0, otherObject.transform.position.z - transform.position.z));
                player.GetComponent<Player>().runStats.RegisterEnemyHit((int)SkillData.enumSkill.OffensiveFirewall, effectiveDamage);
                enemyTouchingDico.TryAdd(otherObject.GetInstanceID(), (otherObject, Time.time + cooldown));
            }
        }
    }

    /// <summary>
    /// A appeler quand un niveau d'amélioration du firewall est obtenue
    /// </summary>
    public void UpdateWeaponStats()
    {
        WeaponStats weaponStats = skillManager.getWeaponStats((int)SkillData.enumSkill.OffensiveFirewall);
        damage = weaponStats.damage;
        cooldown = weaponStats.cooldown;
        duration = weaponStats.duration;
        size = weaponStats.size;
        projectileSpeed = weaponStats.projectileSpeed;
        projectileNumber = weaponStats.projectileNumber;
        knockback = weaponStats.knockback;
        // The scale is uniform and equal to size, so a size of 2 doubles the object on each axis.
        transform.localScale = new Vector3(size, size, size);
        Debug.Log("dans OffensiveFirewall.UpdateWeaponStats, size = " + size.ToString());
    }

    private void OnEnable()
    {
    }

    // Start is called before the first frame update
    void Start()
    {
        skillManager = player.GetComponent<Player>().skillManager;

        enemyTouchingDico = new Dictionary<int, (GameObject, float)>();

    }

    // Update is called once per frame
    void Update()
    {

        foreach (int i in enemyTouchingDico.Keys)
        {
            if (enemyTouchingDico[i].Item2 < Time.time) // Si l'ennemi a été hit depuis le temps cooldown
            {
                // At most one expired entry is removed per frame, and returning right after Remove
                // ends the enumeration of the changed dictionary.
                enemyTouchingDico.Remove(i);
                return;
            }
        }
    }
    private void FixedUpdate()
    {
        // The offset keeps growing, which scrolls the base texture along V by textureScrollSpeed
        // units per second.
        textureOffset += textureScrollSpeed * Time.fixedDeltaTime;
        gameObject.GetComponent<Renderer>().material.SetTextureOffset("_BaseMap", new Vector2(0, textureOffset));
    }
}
