/*
 * Serializable setup of one opponent: motor type, AI level and weapon.
 */
using UnityEngine;

[System.Serializable]
public class LevelAIInfo
{
    public MotorType motorType;
    public int aiLevel;
    public WeaponType weaponType;
}
