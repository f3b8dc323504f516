/*
 * Holds one playable character's identity, starting skill and base stats. The parameterless
 * constructor fills in the default character: index 0, skill 0 at level 1, and 100 max HP.
 */
using UnityEngine;

public class Character
{
    public string name;
    public int indice;
    public string description;
    public int initialSkill;
    public int initialSkillLevel;
    //biological 
    public float hpMax;
    public float hpRegen;
    public int backups;
    public float armor;
    public float playerSpeed;
    public float xpReduc;
    public float catchRange;

    public Character(){
        name = "I.V.A.N";
        indice = 0;
        description = "Heroic autonomous antiviral AI";
        initialSkill = 0;
        initialSkillLevel = 1;
        hpMax = 100f;
        hpRegen = 0.5f;
        backups = 0;
        armor = 0f;
        playerSpeed = 5f;
        xpReduc = 1f;
        catchRange = 1.5f;
    }
}
