/*
 * Beam of the Desintegrator. The triggers keep a dictionary of enemies currently inside the beam.
 * LaunchLaser fills the tank and starts a coroutine that drains it by damaging those enemies every
 * 0.1 seconds. Each frame, Update retargets and stretches the beam from the embout to the target.
 * When the tank runs out, StopLaser clears state and deactivates the object until the next launch.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DesintegratorLaser : MonoBehaviour
{
    public Desintegrator desintegrator;
    public float damage;
    public float cooldown;
    public float duration;
    public float size;
    public float projectileSpeed;
    public float knockback;
    /// <summary>
    /// Enemies currently overlapping the beam, keyed by instance ID; entries leave on trigger exit,
    /// on retarget, when the tank empties, or in StopLaser.
    /// </summary>
    Dictionary<int, GameObject> enemyTouchingDico;
    public GameObject targetedEnemy;
    public float touchCooldown;
    public float tank;
    IEnumerator coroutine;
    public float textureOffset;
    public float textureScrollSpeed;
    public float textureTilingCoeff;

    void OnTriggerEnter(Collider other){
        GameObject enemy = other.gameObject;
        if(enemy.GetComponent<Enemy01>()!=null && !enemyTouchingDico.ContainsKey(enemy.GetInstanceID())){
            enemyTouchingDico.TryAdd(enemy.GetInstanceID(), enemy);
            Debug.Log("dans desintegratorLaser.onTriggerEnter ... touching !");
        }
    }

    void OnTriggerStay(Collider other){
        GameObject enemy = other.gameObject;
        if(enemy.GetComponent<Enemy01>()!=null && !enemyTouchingDico.ContainsKey(enemy.GetInstanceID())){
            enemyTouchingDico.TryAdd(enemy.GetInstanceID(), enemy);
            Debug.Log("dans desintegratorLaser.onTriggerStay ... touching !");
        }
    }

    void OnTriggerExit(Collider other){
        GameObject enemy = other.gameObject;
        if(enemy.GetComponent<Enemy01>()!=null && enemyTouchingDico.ContainsKey(enemy.GetInstanceID())){
            enemyTouchingDico.Remove(enemy.GetInstanceID());
            Debug.Log("dans desintegratorLaser.onTriggerStay ... leaving !");
        }
    }

    IEnumerator LaserCoroutine(){
        while(tank > 0){
            Debug.Log("dans DesintegratorLaser.LaserCoroutine , tank = " + tank);
            Debug.Log("dans DesintegratorLaser.LaserCoroutine , enemyTouchingDico.count = " + enemyTouchingDico.Count);
            foreach(int key in enemyTouchingDico.Keys){
                // check du tank et du damage
                if(enemyTouchingDico.ContainsKey(key) && tank>0){
                    // Each enemy takes at most damage/10 per 0.1 s tick, capped by what is left in
                    // the tank. For example, damage 20 and a tank of 60 let one enemy take 2 per
                    // tick for 30 ticks, 3 s, if each hit lands in full.
                    float effectiveDamage = enemyTouchingDico[key].GetComponent<Enemy01>().Hit(Mathf.Min(damage/10,tank));
                    // The tank drops by the value Hit returns, not by the amount requested.
                    tank -= effectiveDamage;
                    //player.runstats
                    desintegrator.player.GetComponent<Player>().runStats.RegisterEnemyHit((int)SkillData.enumSkill.Desintegrator, effectiveDamage);
                }
            }
            yield return new WaitForSeconds(0.1f);
        }
        StopLaser();
    }

    /// <summary>
    /// The object is activated before the coroutine starts, because Unity cannot start a coroutine
    /// on an inactive object. Any running drain is stopped first, so only one coroutine drains the
    /// tank.
    /// </summary>
    public void LaunchLaser(float tank){
        this.tank = tank;
        // start Laser -> activate Enemy damage and damageEffect
        gameObject.SetActive(true);
        if (coroutine != null){
            StopCoroutine(coroutine);
        }
        coroutine = LaserCoroutine();
        StartCoroutine(coroutine);
    }

    public void StopLaser(){
        StopCoroutine(coroutine);
        enemyTouchingDico.Clear();
        targetedEnemy = null;
        // Deactivating the object also stops its coroutines, and Update no longer runs until the
        // next launch.
        gameObject.SetActive(false);
    }

    public void UpdateWeaponStats(float damage, float duration, float size){
        this.damage = damage;
        this.duration = duration;
        this.size = size;
    }
    // Start is called before the first frame update
    void Start()
    {
        enemyTouchingDico = new Dictionary<int, GameObject>();
        coroutine = LaserCoroutine();
    }

    // Update is called once per frame
    void Update()
    {
        //une fois en cooldown, on récupère l'ennemi au plus proche, ou alors meme si cooldown pas encore fini, si y en un proche
        if(targetedEnemy == null){
            targetedEnemy = desintegrator.ChooseEnemy();
            if(targetedEnemy == null){
                Debug.Log("dans DesintegratorLaser.Update targetedEnemy is null");
            }
            else{
                Debug.Log("dans DesintegratorLaser.Update targetedEnemy ID is " + targetedEnemy.GetInstanceID());
            }
        }
        else if(targetedEnemy.activeInHierarchy == false || targetedEnemy.GetComponent<Enemy01>().killed){
            if(enemyTouchingDico.ContainsKey(targetedEnemy.GetInstanceID())){
                enemyTouchingDico.Remove(targetedEnemy.GetInstanceID());
            }
            targetedEnemy = desintegrator.ChooseEnemy();
        }
        if(targetedEnemy != null){
            if(tank > 0){
                //on bouge le laser 
                transform.position = (targetedEnemy.transform.position + desintegrator.embout.transform.position)/2;
                float distance = Vector3.Magnitude(targetedEnemy.transform.position - desintegrator.embout.transform.position);
                //on l'allonge 
                //on le régle dans la bonne direction 
                transform.LookAt(targetedEnemy.transform.position);
                transform.localScale = new Vector3(0.1625f, distance/2, 0.1625f);
                // LookAt points local z at the target; rotating 90° about local x then turns local
                // y, the stretched axis, toward the target.
                transform.Rotate(90f, 0f, 0f);
                //on met a jour l'offset
                gameObject.GetComponent<Renderer>().material.SetTextureScale("_BaseMap", new Vector3(1f, distance*textureTilingCoeff));
                //on met l'embout vers cet ennemi
                desintegrator.embout.transform.LookAt(targetedEnemy.transform.position);
            }
            else{
                // With the tank empty, the beam is hidden by zero scale and the target is dropped,
                // so a new target is chosen next frame.
                enemyTouchingDico.Clear();
                targetedEnemy = null;
                transform.localScale = new Vector3(0f, 0f, 0f);
            }
        }
        else{
            Debug.Log("dans DesintegratorLaser.Update tank vide en fait");
            transform.localScale = new Vector3(0f, 0f, 0f);
        }
    }

    private void FixedUpdate() {
        // The offset grows by textureScrollSpeed per second of physics time, which scrolls the
        // texture along x.
        textureOffset += textureScrollSpeed*Time.fixedDeltaTime;
        gameObject.GetComponent<Renderer>().material.SetTextureOffset("_BaseMap", new Vector2(textureOffset,0f));
    }
}
