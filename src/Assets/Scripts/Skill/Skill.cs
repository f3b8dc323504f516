/*
 * Holds one skill's fixed data: name, index, description, type code, per-level entries and icon.
 * SkillType gives names to the weapon and passive type codes.
 */
using UnityEngine;

public class Skill
{
    public string name;
    public int indice;
    public string description;
    public int type;
    /// <summary>
    /// One entry per level. The array reference is stored as passed, so later changes to the
    /// caller's array show up here.
    /// </summary>
    public SkillLevel[] skillLevels;
    public string iconName;
    public Color32 iconColor;
    

    public Skill(string name, int indice, string description, int type, SkillLevel[] skillLevels, string iconName, Color32 iconColor)
    {
        this.name = name;
        this.indice = indice;
        this.description = description;
        this.type = type;
        this.skillLevels = skillLevels;
        this.iconName = iconName;
        this.iconColor = iconColor;
    }
}

// Skill.type : 0 weapon, 1 passive, 10 item
public static class SkillType
{
    public const int Weapon = 0;
    public const int Passive = 1;
}
