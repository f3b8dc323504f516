/*
 * Owns the ring of orbiting AutonomousProcess objects. UpdateWeaponStats reads the skill's stats
 * from the SkillManager, spawns child prefabs until their count reaches projectileNumber, and
 * pushes the stats to each one. Update places them evenly on a circle of radius size around this
 * object. Start takes the SkillManager from the player, so stats can be pulled only after Start
 * has run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AutonomousProcesses : MonoBehaviour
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
    Dictionary<int, (GameObject,float)> enemyTouchingDico;
    public List<GameObject> autonomousProcessesList;
    public GameObject autonomousPrefab;

    public void UpdateWeaponStats()
    {
        WeaponStats weaponStats = skillManager.getWeaponStats((int)SkillData.enumSkill.AutonomousProcesses);
        damage = weaponStats.damage;
        cooldown = weaponStats.cooldown;
        duration = weaponStats.duration;
        size = weaponStats.size;
        projectileSpeed = weaponStats.projectileSpeed;
        projectileNumber = weaponStats.projectileNumber;
        knockback = weaponStats.knockback;
        Debug.Log("dans OffensiveFirewall.UpdateWeaponStats, size = " + size);
        //confirm parasite number 
        while (autonomousProcessesList.Count < projectileNumber)
        {
            // The spawn position is temporary, because the next Update moves every process onto
            // the circle.
            GameObject newParasite = Instantiate(autonomousPrefab, 
            gameObject.transform.position + gameObject.transform.up + (gameObject.transform.right*4),
            gameObject.transform.rotation,
            gameObject.transform);
            autonomousProcessesList.Add(newParasite);
        }
        //Update all parasites;
        for (int i = 0; i < autonomousProcessesList.Count; i++)
        {
            autonomousProcessesList[i].GetComponent<AutonomousProcess>().UpdateWeaponStats(
                damage,
                cooldown,
                duration,
                size,
                projectileSpeed,
                knockback
            );
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        skillManager = player.GetComponent<Player>().skillManager;
    }

    // Update is called once per frame
    void Update()
    {
        for (int i = 0; i < autonomousProcessesList.Count; i++)
        {
            // Angular speed in radians per second, which makes the processes move along the circle
            // at 2 × projectileSpeed; for example, projectileSpeed 1 and size 2 give 1 rad/s.
            float delta_angle = 2*projectileSpeed/size;
            // Processes are spaced 2π/count apart, for example 0, 2π/3 and 4π/3 for three, and all
            // advance by the same time-based angle.
            float angle = i*2*Mathf.PI/autonomousProcessesList.Count + Time.time*delta_angle;
            autonomousProcessesList[i].transform.position=new Vector3(
                gameObject.transform.position.x + size * Mathf.Cos(angle),
                1f,
                gameObject.transform.position.z + size * Mathf.Sin(angle));
            // Turns each process about y by the negative of its orbit angle, converted to degrees.
            autonomousProcessesList[i].transform.rotation = Quaternion.Euler(0, -angle*180/Mathf.PI, 0);
        }
    }

  private void FixedUpdate() {
    
  }
}
