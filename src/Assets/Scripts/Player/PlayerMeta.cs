using UnityEngine;

// cette classe represente tout les skills acquis par le joueur 

public class PlayerMeta
{
    //SKILL PASSIF
    private float hpMax;
    private float hpRegen;
    private float backups;
    private float armor;
    private float playerSpeed;
    private float xpReduc;
    private float catchRange;
    private float BonusAddDamage;
    private float BonusAddCooldown;
    private float BonusAddDuration;
    private float BonusAddSize;
    private float BonusAddProjectileSpeed;
    private float BonusAddProjectileNumber;
    private float BonusAddKnockback;



    //SKILL ACTIF

    //virogun
    private float Damage;
    private float Cooldown;
    private float Duration;
    private float Size;
    private float projectileSpeed;
    private float projectileNumber;
    private float Knockback;
}
