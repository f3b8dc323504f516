/*
 * Holds a weapon's seven tunable float values. Serializable lets Unity store and edit them in the
 * Inspector. The empty constructor leaves every field at zero.
 */
using System;
using UnityEngine;

[Serializable]
public class WeaponStats
{
    public float damage;
    public float cooldown;
    public float duration;
    public float size;
    public float projectileSpeed;
    /// <summary>
    /// Like every other field, this count is a float rather than an int.
    /// </summary>
    public float projectileNumber;
    public float knockback;

    public WeaponStats(float damage, float cooldown, float duration, float size, float projectileSpeed, float projectileNumber, float knockback)
    {
        this.damage = damage;
        this.cooldown = cooldown;
        this.duration = duration;
        this.size = size;
        this.projectileSpeed = projectileSpeed;
        this.projectileNumber = projectileNumber;
        this.knockback = knockback;
    }
    public WeaponStats() {}
}
