using TMPro;
using UnityEngine;
using System.Collections.Generic;


// Classe des managers de compétences
// Mise en place et gestion de la progression pendant une run
public class SkillManager
{
    public int chosenCharacter;             //Personnage choisi par le joueur pour la run
    // Compétences choisies lors de la run actuelle
    public List<(int skill, int level)> chosenSkills = new List<(int skill, int level)>();
    
    // Personnage choisi par le joueur
    private Character character; 
    private float hpMax;
    private float hpRegen;
    private float backups;
    private float armor;
    private float playerSpeed;
    private float xpReduc;
    private float catchRange;

    private float bonusAddDamage;
    private float bonusAddCooldown;
    private float bonusAddDuration;
    private float bonusAddSize;
    private float bonusAddProjectileSpeed;
    private float bonusAddProjectileNumber;
    private float bonusAddKnockback;

    public Dictionary<int, WeaponStats> weaponStats = new Dictionary<int, WeaponStats>();
    public Player parent;

    public SkillManager(Player parent)
    {
        this.parent = parent;
        character = CharacterData.GetCharacter(chosenCharacter);

        // chosenSkills contient au départ une seule entrée : la compétence de départ du personnage
        // Lors des pick suivants on ajoutera les compétences choisies
        // dans le cas d'une compétence déjà possédée, Upgrade augmente son niveau
        // c'est elle qui modifie aussi les stats tout de suite (appel de Calculate dans Upgrade)

        Upgrade(character.initialSkill, character.initialSkillLevel);
        Debug.Log("dans SkillManager.SkillManager, chosenskills[0] = skill = " + chosenSkills[0].skill + " ,level = " + chosenSkills[0].level);
    }

    public void Calculate()
    {
        // Stats remises à leur valeur de base
        hpMax = character.hpMax;
        hpRegen = character.hpRegen;
        backups = character.backups;
        armor = character.armor;
        playerSpeed = character.playerSpeed;
        xpReduc = character.xpReduc;
        catchRange = character.catchRange;
        bonusAddDamage = 0f;
        bonusAddCooldown = 0f;
        bonusAddDuration = 0f;
        bonusAddSize = 0f;
        bonusAddProjectileSpeed = 0f;
        bonusAddProjectileNumber = 0f;
        bonusAddKnockback = 0f;


        // On fait d'abord les additions, puis les multiplications sur ces dernières

        // Parcours des skills choisies et extraction des effets passifs
        foreach (var skillLevel in chosenSkills)
        {

            Debug.Log("dans SkillManager.Calculate , skillLevel.skill = " + skillLevel.skill + " ,skillLevel.level = " + skillLevel.level);
            SkillLevel level = SkillData.GetSkillLevel(skillLevel.skill, skillLevel.level);

            // Ajout des effets aux stats pour les compétences passives
            if (SkillData.getSkill(skillLevel.skill).type == SkillType.Passive)
            {

                foreach (var effect in level.effects)
                {
                    switch (effect.Item1)
                    {
                        case "hpMax":
                            hpMax += effect.Item2;
                            break;
                        case "hpRegen":
                            hpRegen += effect.Item2;
                            break;
                        case "backups":
                            backups += effect.Item2;
                            break;
                        case "armor":
                            armor += effect.Item2;
                            break;
                        case "playerSpeed":
                            playerSpeed += effect.Item2;
                            break;
                        case "xpReduc":
                            xpReduc += effect.Item2;
                            break;
                        case "catchRange":
                            catchRange += effect.Item2;
                            break;
                        case "bonusAddDamage":
                            bonusAddDamage += effect.Item2;
                            break;
                        case "bonusAddCooldown":
                            bonusAddCooldown += effect.Item2;
                            break;
                        case "bonusAddDuration":
                            bonusAddDuration += effect.Item2;
                            break;
                        case "bonusAddSize":
                            bonusAddSize += effect.Item2;
                            break;
                        case "bonusAddProjectileSpeed":
                            bonusAddProjectileSpeed += effect.Item2;
                            break;
                        case "bonusAddProjectileNumber":
                            bonusAddProjectileNumber += effect.Item2;
                            break;
                        case "bonusAddKnockback":
                            bonusAddKnockback += effect.Item2;
                            break;
                    }
                }
            }
        }

        Debug.Log("dans SkillManager.Calculate, après foreach des passives, bonusAddDamage = " + bonusAddDamage);

        // Parcours des skills choisies et extraction des effets
        foreach (var skillLevel in chosenSkills)
        {
            // Extraction d'un niveau de compétence
            Debug.Log("dans SkillManager.Calculate , skillLevel.skill = " + skillLevel.skill + " ,skillLevel.level = " + skillLevel.level);
            SkillLevel level = SkillData.GetSkillLevel(skillLevel.skill, skillLevel.level);
            Skill skill = SkillData.getSkill(skillLevel.skill);
            if (skill.type == SkillType.Weapon) 
            {    // Ajout des effets aux stats pour les compétences d'armes
                // Si pas de WeaponStats pour cette arme, on en crée un
                if (!weaponStats.ContainsKey(skill.indice)) 
                {
                    weaponStats.TryAdd(skill.indice,new WeaponStats(0f,0f,0f,0f,0f,0f,0f));
                }
                else   // Remise à 0 de weaponstats pour l'arme
                {
                    weaponStats[skill.indice] = new WeaponStats(0f, 0f, 0f, 0f, 0f, 0f, 0f);
                }
                    
                // Calcul pour les compétences d'arme concernées
                foreach (var effect in level.effects)
                {
                    switch (effect.Item1)
                    {
                        case "damage":
                            weaponStats[skill.indice].damage += effect.Item2;
                            break;
                        case "cooldown":
                            weaponStats[skill.indice].cooldown += effect.Item2;
                            break;
                        case "duration":
                            weaponStats[skill.indice].duration += effect.Item2;
                            break;
                        case "size":
                            weaponStats[skill.indice].size += effect.Item2;
                            break;
                        case "projectileSpeed":
                            weaponStats[skill.indice].projectileSpeed += effect.Item2;
                            break;
                        case "projectileNumber":
                            weaponStats[skill.indice].projectileNumber += effect.Item2;
                            break;
                        case "knockback":
                            weaponStats[skill.indice].knockback += effect.Item2;
                            break;

                    }
                }
                // on fait ces additions
                // ensuite seulement on applique les multiplicateurs
                Debug.Log("dans SkillManager.Calculate, après foreach des weapons, bonusAddDamage = " + bonusAddDamage);

                weaponStats[skill.indice].damage *= (1 + bonusAddDamage);
                weaponStats[skill.indice].cooldown *= (1 + bonusAddCooldown);
                weaponStats[skill.indice].duration *= (1 + bonusAddDuration);
                weaponStats[skill.indice].size *= (1 + bonusAddSize);
                weaponStats[skill.indice].projectileSpeed *= (1 + bonusAddProjectileSpeed);
                weaponStats[skill.indice].projectileNumber *= (1 + bonusAddProjectileNumber);
                weaponStats[skill.indice].knockback *= (1 + bonusAddKnockback);
            }
        }

        Debug.Log("dans SkillManager.Calculate End of Calculate");
    }


    public void Upgrade(int skill, int level)
    {
        bool found = false;
        // Vérifier si la compétence est déjà choisie
        for (int i = 0; i < chosenSkills.Count; i++)
        {
            if (chosenSkills[i].skill == skill)
            {
                // Compétence déjà choisie : Upgrade
                chosenSkills[i] = new(chosenSkills[i].skill, chosenSkills[i].level+1);
                Debug.Log("dans SkillManager.Upgrade, upgraded skill to chosenSkills :  skill = " + chosenSkills[i].skill + " ,level = " + chosenSkills[i].level);
                found = true;
                break;
            }
            
        }

        //Compétence non trouvée = nouvelle compétence : new
        if (!found)
        {
            chosenSkills.Add(new(skill,level));
            Debug.Log("dans SkillManager.Upgrade, added new skill to chosenSkills :  skill = " + chosenSkills[chosenSkills.Count-1].skill + " ,level = " + chosenSkills[chosenSkills.Count-1].level);

            if (SkillData.getSkill(skill).type == SkillType.Weapon)
            {
                // Enregistrement de la nouvelle arme pour le comptage des ennemis touchés
                parent.runStats.RegisterEnemyHit(skill, 0f);
            }

        }

        Calculate();
        
    }

    public List<(int upgradableSkill, int level)> getUpgradeChoice()
    {
        return SkillData.GetUpgradeChoice(this.chosenSkills);
    }

    //L'objet PlayerStats contient les stats du joueur modifiées par les compétences
    public PlayerStats getPlayerSystemStats()
    {
        return new PlayerStats(hpMax, hpRegen, backups, armor, playerSpeed, xpReduc, catchRange);
    }
    // L'objet WeaponStats contient les stats de l'arme calculées par SkillManager.Calculate
    // avec les compétences modifiées
    public WeaponStats getWeaponStats(int indice)
    {
        Debug.Log("dans SkillManager.getWeaponStats, damage = " + weaponStats[indice].damage + " ,cooldown = " + weaponStats[indice].cooldown
            + " ,duration = " + weaponStats[indice].duration + " ,size = " + weaponStats[indice].size + " ,projectileSpeed = " + weaponStats[indice].projectileSpeed
            + " ,projectileNumber = " + weaponStats[indice].projectileNumber + " ,knockback = " + weaponStats[indice].knockback);
        return weaponStats[indice];
    }

}
