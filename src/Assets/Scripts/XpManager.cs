using UnityEngine;

public class XpManager
{
    private Player parent;
    public int playerLevel;

    private float xp;

    // leveUpRatio = pourcentage que player level requirement va augmenter après chaque level up
    
    // Cette classe était en partie pour pouvoir rescale les valeurs, mais on a pas fini, donc les valeurs sont pas adaptées
    // mais le code doit fonctionner quelles que soient les valeurs choisies
    private float firstLevel;
    private float levelUpRatio;

    private float previousXpLevel;
    private float nextXpLevel;
    
    public float xpRatio;
    
    AudioManager audioManager;

    public XpManager(Player parent, float firstLevel, float levelUpRatio)
    {
        this.parent = parent;
        this.levelUpRatio = levelUpRatio;
        this.firstLevel = firstLevel;
        
        playerLevel = 0;
        this.parent.uiManager.UpdateLevel(playerLevel);
        
        xp = 0;
        previousXpLevel = 0;
        xpRatio = 0;
        this.parent.uiManager.UpdateXpBar(xpRatio);

        // Valeur du premier level up, choisi arbitrairement, pas encore réfléchi à comment faire en sorte que ce soit réaliste
        // les étapes pour soulever en gros devraient suivre quelque chose comme x*10, mais peu importe, c'était pour faire des tests
        nextXpLevel = this.firstLevel;

        audioManager = GameObject.Find("AudioManager").GetComponent<AudioManager>();
    }

    public void UpdateStats(PlayerStats stats)
    {
        this.levelUpRatio = stats.xpReduc;
    }

    public float XpIncrease(float newXp)
    {
        xp += newXp;
        xpRatio = (xp - previousXpLevel) / (nextXpLevel - previousXpLevel);
        parent.uiManager.UpdateXpBar(xpRatio);
        audioManager.Play("XPCatched");
        if (xp >= nextXpLevel)
        {
            parent.XPLevelUp();
        }

        return xpRatio;
    }

    public int XpLevelUp()
    {
        if (xp >= nextXpLevel)
        {
            previousXpLevel = nextXpLevel;
            nextXpLevel += this.firstLevel + this.firstLevel*playerLevel*levelUpRatio;
            xpRatio = (xp - previousXpLevel) / (nextXpLevel - previousXpLevel);
            parent.uiManager.UpdateXpBar(xpRatio);
            playerLevel++;
            parent.uiManager.UpdateLevel(playerLevel);
        }

        return playerLevel;
    }
}
