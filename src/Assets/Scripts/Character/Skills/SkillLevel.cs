/*
 * Holds one level of a skill as public fields filled once by the constructor.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillLevel
{

    public int level;
    public string description;
    /// <summary>
    /// Each entry pairs an effect name with a float amount.
    /// </summary>
    public List<(string, float)> effects;


    public SkillLevel(int level, string description, List<(string, float)> effects)
    {
        this.level = level;
        this.description = description;
        this.effects = effects;
    }


}
