/*
 * Periodic laser weapon. UpdateWeaponStats loads the skill's stats, sizes the energy tank as
 * damage × duration, passes the stats to the DesintegratorLaser and restarts a recharge coroutine.
 * That coroutine refills the tank and launches the laser every cooldown seconds. ChooseEnemy gives
 * the laser its target, the nearest enemy within size of the embout. Start must run first, because
 * it fetches the SkillManager and creates the coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Desintegrator : MonoBehaviour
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
    public GameObject laser;
    public GameObject embout;
    public float tankMax;
    public float tank;
    public float laserCoolDown;
    IEnumerator coroutine;
    public GameObject ChooseEnemy(){
        //On récupère tous les monstres à 'size' de l'embout
        Collider[] enemies = Physics.OverlapSphere(embout.transform.position, size);
        GameObject chosenEnemy = null;
        if(enemies.Length > 0){
            //On choisit le plus proche
            float sqrDistance = size*size;
            foreach(Collider enemy in enemies){
                if(enemy.gameObject.GetComponent<Enemy01>() != null){
                    float newSqrDistance = Vector3.SqrMagnitude(embout.transform.position - enemy.transform.position);
                    if(newSqrDistance < sqrDistance){
                        sqrDistance = newSqrDistance;
                        chosenEnemy = enemy.gameObject;
                    }
                }
            }
        }
        if(chosenEnemy != null){
            Debug.Log("dans Desintegrator.ChooseEnemy target found id = " + chosenEnemy.GetInstanceID());
            return chosenEnemy;
        }
        else{
            return null;
        }
        
    }

    public void UpdateWeaponStats(){
        WeaponStats weaponStats = skillManager.getWeaponStats((int)SkillData.enumSkill.Desintegrator);
        damage = weaponStats.damage;
        cooldown = weaponStats.cooldown;
        duration = weaponStats.duration;
        size = weaponStats.size;
        projectileSpeed = weaponStats.projectileSpeed;
        projectileNumber = weaponStats.projectileNumber;
        knockback = weaponStats.knockback;
        // The tank is the total damage one launch can deal; for example, damage 20 and duration 3
        // give 60.
        tankMax = damage*duration;
        laser.GetComponent<DesintegratorLaser>().UpdateWeaponStats(damage, duration, size);
        Debug.Log("dans Desintegrator.UpdateWeaponStats, tankMax = " + tankMax);
        if (coroutine != null){
            StopCoroutine(coroutine);
        }
        StartCoroutine(coroutine);
    }

    IEnumerator DesintegratorRechargeCoroutine(){
        while(true){
            Debug.Log("dans Desintegrator.DesintegratorRechargeCoroutine, cooldown = " + cooldown);
            // Each cycle refills the tank and relaunches the laser whether or not the previous
            // tank was spent.
            tank = tankMax;
            laser.SetActive(true);
            laser.GetComponent<DesintegratorLaser>().LaunchLaser(tank);
            yield return new WaitForSeconds(cooldown);
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        skillManager = player.GetComponent<Player>().skillManager;
        coroutine = DesintegratorRechargeCoroutine();
    }

   
    // Update is called once per frame
    void Update()
    {
    }
    
}
