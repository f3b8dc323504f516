/*
 * Fires pooled projectiles from this object's position on a repeating timer. Bullets returned
 * through cancelBullet are deactivated and stacked for reuse, and LaunchBullet pops one or
 * instantiates a new one when the stack is empty. Start must build both collections and create the
 * coroutine before UpdateWeaponStats copies the stats and starts the firing loop.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Virogun : MonoBehaviour
{
    public GameObject player;
    public SkillManager skillManager;

    public GameObject bulletPrefab;
    public float lastTime;

    /// <summary>
    /// Bullets currently in flight: added on launch, removed in cancelBullet.
    /// </summary>
    List<GameObject> bulletList;
    /// <summary>
    /// Inactive bullets waiting for reuse; LaunchBullet pops from here before it instantiates
    /// anything.
    /// </summary>
    Stack<GameObject> bulletFarmStack;

    private IEnumerator coroutine;

    public float damage;
    public float cooldown;
    public float duration;
    public float size;
    public float projectileSpeed;
    public float projectileNumber;
    public float Knockback;

    public void LaunchBullet()
    {
        GameObject go;
        if (bulletFarmStack.Count > 0)
        {
            // Reused bullets are moved and rotated before SetActive, so OnEnable runs at the
            // muzzle pose.
            go = bulletFarmStack.Pop();
            go.transform.position = transform.position + transform.up * 0.1f;
            go.transform.rotation = transform.rotation;
            go.SetActive(true);
        }
        else
        {
            go = Instantiate(bulletPrefab, transform.position + transform.up * 0.1f, transform.rotation);
        }

        VirogunBullet vb = go.GetComponent<VirogunBullet>();
        vb.maxTime = this.duration;
        vb.damage = this.damage;
        
        Rigidbody rb = go.GetComponent<Rigidbody>();
        // A pooled body keeps its old motion, so both velocities are zeroed before the new push.
        rb.velocity = new Vector3(0.0f, 0.0f, 0.0f);
        rb.angularVelocity = new Vector3(0.0f, 0.0f, 0.0f);
        // VelocityChange sets the speed directly, regardless of mass.
        rb.AddForce(rb.transform.up * projectileSpeed, ForceMode.VelocityChange);
        bulletList.Add(go);
    }

    public void cancelBullet(GameObject go)
    {
        go.SetActive(false);
        bulletList.Remove(go);
        bulletFarmStack.Push(go);
    }

    private IEnumerator LaunchBulletCoroutine()
    {
        while (true)
        {
            // The interval is read on every pass, so new stats apply from the next wait; e.g.
            // cooldown 2 and projectileNumber 4 fire one bullet every 0.5 s.
            yield return new WaitForSeconds(cooldown / projectileNumber);
            LaunchBullet();
        }
    }

    public void UpdateWeaponStats()
    {
        WeaponStats newStats = skillManager.getWeaponStats((int)SkillData.enumSkill.Virogun);
        damage = newStats.damage;
        cooldown = newStats.cooldown;
        duration = newStats.duration;
        size = newStats.size;
        projectileSpeed = newStats.projectileSpeed;
        projectileNumber = newStats.projectileNumber;
        Knockback = newStats.knockback;
        
        if (coroutine != null)
        {
            StopCoroutine(coroutine);
        }
        StartCoroutine(coroutine);
        Debug.Log("dans Virogun.UpdateWeaponStats, cooldown/projectileNumber = " + (cooldown / projectileNumber));
    }

    void Awake()
    {
        
    }
    private void Start()
    {
        lastTime = Time.time;
        
        //Valeurs de départ
        bulletList = new List<GameObject>();
        bulletFarmStack = new Stack<GameObject>();
        
        skillManager = player.GetComponent<Player>().skillManager;
        
        // The enumerator must exist before UpdateWeaponStats hands it to StartCoroutine.
        coroutine = LaunchBulletCoroutine();
        UpdateWeaponStats();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

}
