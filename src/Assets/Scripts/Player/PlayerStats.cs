using UnityEngine;

// cette classe remplace toutes les variables de Input utilisée au Start des Weapons

public class PlayerStats
{
    public float hpMax;
    public float hpRegen;
    public float backups;
    public float armor;
    public float playerSpeed;
    public float xpReduc;
    public float catchRange;

    public PlayerStats(float hpMax, float hpRegen, float backups, float armor, float playerSpeed, float xpReduc, float catchRange)
    {
        this.hpMax = hpMax;
        this.hpRegen = hpRegen;
        this.backups = backups;
        this.armor = armor;
        this.playerSpeed = playerSpeed;
        this.xpReduc = xpReduc;
        this.catchRange = catchRange;
    }
}
