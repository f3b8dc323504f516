/*
 * Drives one enemy that chases the player across the XZ plane, takes hits, and removes itself
 * through its parent LevelZero. Hit applies damage, knockback and immobilisation, and on a kill
 * drops an XP dot and an optional upgrade item. Update steers toward the player, ends the hit
 * flash and despawns or teleports the enemy when it leaves a box around the player. FixedUpdate
 * then moves the body using the direction Update chose. OnEnable resets health, flags and collider
 * each time the object is enabled.
 */
using System;
using UnityEngine;

public class Enemy01 : MonoBehaviour
{
    public int indice;
    public GameObject player;
    private Rigidbody rb;
    public float damage;
    public float despawnFactor;

    public bool isTeleportable;
    public bool isBoss;
    public bool isMinion;
    public bool leavesUpgradeItem;
    public GameObject XPdotPrefab;
    public GameObject upgradeItemPrefab;
    public float xpValue;
    public Vector3 mouvement;
    public Vector3 lookDirection;
    public float moveSpeed;
    public float health;
    public int initialHealth;
    public float touchDuration;
    public float touchStartTime;
    private bool touched;
    public bool killed;
    public Material enemyMaterial;
    public Material touchedMaterial;
    public bool knockbackToApply;
    public bool immobilised;
    public float immobilisationEndTime;
    public float textureScrollSpeed;
    public float textureOffset;
    public AudioManager audioManager;
    public LevelZero levelZero;

    /// <summary>
    /// Returns the damage actually dealt, capped at remaining health: with health 3 and damage 5 it
    /// returns 3 and leaves health at -2. With health already at or below zero it does nothing and
    /// returns 0. immobilisationEndTime is an absolute time compared with Time.time.
    /// </summary>
    public float Hit(float damage, float knockback, Vector3 knockbackDirection, float immobilisationEndTime){
        float effectiveDamage = 0f;
        if(health > 0){
            if(health>damage){
                effectiveDamage = damage;
            }
            else{
                effectiveDamage = health;
            }
            levelZero.DamageSpawn(gameObject, effectiveDamage);
            health-=damage;
            if(health<=0){
                killed = true;
                player.GetComponent<Player>().runStats.RegisterEnemyKill();
                GameObject newDot = Instantiate(XPdotPrefab, new Vector3(transform.position.x, 0.1f, transform.position.z), Quaternion.Euler(90f, 45f, 0f));
                XPdot script = newDot.GetComponent<XPdot>();
                script.xp = xpValue;
                if(leavesUpgradeItem){
                    Instantiate(upgradeItemPrefab, 
                    new Vector3(transform.position.x, 0.5f, transform.position.z), 
                    Quaternion.Euler(0f, 0f, 0f));
                }
                // Disabling the collider stops a dead enemy from being hit or colliding again; its
                // removal waits until the hit flash ends in Update.
                gameObject.GetComponent<Collider>().enabled = false;
            }
            touchStartTime = Time.time;
            touched = true;
            GetComponent<Renderer>().material = touchedMaterial;
            audioManager.Play("EnemyTouched");
            //inversed direction for knockback
            if(knockback > 0f){
                // mouvement holds the knockback vector; Update leaves it alone while a non-boss is
                // touched, and FixedUpdate applies it once as an impulse.
                mouvement = (Vector3.Normalize(knockbackDirection))*knockback;
                knockbackToApply = true;
            }
            // Only a positive end time starts immobilisation, so the overloads pass 0 to skip it.
            if(immobilisationEndTime>0f){
                immobilised = true;
                this.immobilisationEndTime = immobilisationEndTime;
            }
        }
        return effectiveDamage;

    }

    /// <summary>
    /// The overloads pass zeros to skip knockback or immobilisation.
    /// </summary>
    public float Hit(float damage, float knockback, Vector3 knockbackDirection){
        return Hit(damage, knockback, knockbackDirection, 0f);
    }

    public float Hit(float damage, float immobilisationEndTime){
        return Hit(damage, 0f, Vector3.zero, immobilisationEndTime);
    }

    public float Hit(float damage){
        return Hit(damage, 0f, Vector3.zero, 0f);
    }

    private void OnEnable() {
        killed = false;
        touched = false;
        health = initialHealth;
        gameObject.GetComponent<Collider>().enabled = true;

    }
    // Start is called before the first frame update
    void Start()
    {
        textureOffset = 0f;
        mouvement = new Vector3(0f,0f,0f);
        health = initialHealth;
        touched = false;
        killed = false;
        knockbackToApply = false;
        immobilised = false;
        rb = GetComponent<Rigidbody>();
        // These lookups run once in Start and expect a Player, an "AudioManager" object and a
        // "Level01" object to exist.
        player = FindObjectOfType<Player>().gameObject;
        audioManager = GameObject.Find("AudioManager").GetComponent<AudioManager>();
        levelZero = GameObject.Find("Level01").GetComponent<LevelZero>();
        // despawnFactor scales a 16 by 9 box around the player: teleportable enemies may drift 40
        // by 22.5 away, others 27.2 by 15.3.
        if(isTeleportable){
            despawnFactor = 2.5f;
        }
        else{
            despawnFactor = 1.7f;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // While touched or immobilised, non-bosses keep their last mouvement (knockback); bosses
        // keep steering toward the player.
        if(touched || immobilised){
            if(touched && Time.time > touchStartTime + touchDuration){
                // A killed enemy is cancelled only after its touched flash has lasted
                // touchDuration.
                if(killed){
                    gameObject.GetComponentInParent<LevelZero>().cancelEnemy(gameObject);
                }
                touched = false;
                GetComponent<Renderer>().material = enemyMaterial;
            }
            if(immobilised && Time.time > immobilisationEndTime){
                immobilised = false;
            }
            if(isBoss){
                //on apprécie la distance au player plus liée à la vélocité
                lookDirection = new Vector3(player.transform.position.x - transform.position.x, 0f, player.transform.position.z - transform.position.z);
                lookDirection = Vector3.Normalize(lookDirection);
                mouvement = lookDirection;
            }
            
        }
        else{
            lookDirection = new Vector3(player.transform.position.x - transform.position.x, 0f, player.transform.position.z - transform.position.z);
            lookDirection = Vector3.Normalize(lookDirection);
            mouvement = lookDirection;
        }
        //on s'assure des footballeurs
        rb.velocity = new Vector3(0f,0f,0f);
        rb.angularVelocity = new Vector3(0f,0f,0f);
        // Example: player at x 50 and non-teleportable enemy at x 5 gives 45, above 27.2, so the
        // enemy is cancelled.
        if(player.transform.position.x - transform.position.x > 16f*despawnFactor ||
        player.transform.position.x - transform.position.x < -16f*despawnFactor ||
        player.transform.position.z - transform.position.z > 9f*despawnFactor ||
        player.transform.position.z - transform.position.z < -9f*despawnFactor){
            if(isTeleportable){
                // Places the enemy 20.8 units ahead of the player along the player's facing,
                // keeping its own height.
                transform.position = new Vector3(player.transform.position.x + player.transform.forward.x*16f*1.3f,
                    transform.position.y,
                    player.transform.position.z + player.transform.forward.z*16f*1.3f);
            }
            else{
                gameObject.GetComponentInParent<LevelZero>().cancelEnemy(gameObject);
            }
        }
    }

    private void FixedUpdate() {
        // Scrolls the base texture horizontally at textureScrollSpeed per second.
        textureOffset += textureScrollSpeed*Time.fixedDeltaTime;
        gameObject.GetComponent<Renderer>().material.SetTextureOffset("_BaseMap", new Vector2(textureOffset,0f));
        // Touched or immobilised non-bosses skip movement; only the pending knockback impulse is
        // applied, once.
        if(touched || immobilised){
            if(!isBoss){
                if(knockbackToApply){
                    rb.AddForceAtPosition(mouvement*60, transform.position, ForceMode.Impulse);
                    knockbackToApply = false;
                }
                return;
            }
        }
        // Regular enemies move at moveSpeed with height fixed at 1; minions are not moved here.
        if(!isBoss && !isMinion){
            rb.MovePosition(new Vector3(rb.position.x + mouvement.x*moveSpeed*Time.fixedDeltaTime, 1f,
            rb.position.z + mouvement.z*moveSpeed*Time.fixedDeltaTime));
        }
        else{
            if(!isMinion){
                // A boss moves 0.5 slower than the player's current speed and slowly widens in X
                // and Z.
                moveSpeed = player.GetComponent<Player>().playerSpeed - 0.5f;
                rb.MovePosition(new Vector3(rb.position.x + mouvement.x*moveSpeed*Time.fixedDeltaTime, 1f,
                rb.position.z + mouvement.z*moveSpeed*Time.fixedDeltaTime));
                //agrandissement lent
                transform.localScale += new Vector3(1f*Time.fixedDeltaTime, 0f, 1f*Time.fixedDeltaTime);
            }
        }
    }
}
