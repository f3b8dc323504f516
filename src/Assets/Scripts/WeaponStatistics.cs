using System;
using UnityEngine;

[Serializable]
public class WeaponStatistics
{
    public int indice; // élement de l'arme
    public float startTime; // inidices temporels en secondes après le démarage du jeu dans la scéne principale
    public float endTime; // = 0 tant que l'arme est active
    public float totalDamage; // seulement des dégâts causés aux ennemis 
    public float dps;

    public WeaponStatistics(int indice, float startTime)
    {
        this.indice = indice;
        this.startTime = startTime;
        this.endTime = 0;
        this.totalDamage = 0;
        this.dps = 0;
    }

    public void RegisterHit(float damage) // méthode à appeler à chaque fois que l'arme inflige des dégâts
    {
        totalDamage += damage;
    }

    public void SetEndTime(float endTime) // méthode à appeler à chaque fois que l'arme est retirée de l'inventaire
    {
        this.endTime = endTime;
    }

    public void CalculateDPS() // méthode à appeler si endTime != 0
    {
        if (endTime != 0)
        {
            dps = totalDamage / (endTime - startTime);
        }
        else
        {
            Debug.Log("dans WeaponStatistics.CalculateDPS : impossible to calculate DPS because endTime = 0");
        }
    }
    
    
}
