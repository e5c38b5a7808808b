/*
 * Lists armor slots; none is value zero, so it is the default.
 */
using UnityEngine;

public enum ArmorType { none, helmet, bodyArmor, gloves, boots, shield, shoulder, pants };
