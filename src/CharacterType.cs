/*
 * Enumerates eight character kinds; villager, at zero, is the default value.
 */
using UnityEngine;

public enum CharacterType { villager, warrior, archer, hunter, farmer, knight, hero1, monster };
