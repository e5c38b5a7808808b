/*
 * Defines two weapon sizes and five weapon types, none included.
 */
using UnityEngine;

public enum WeaponSize{shortWeapon, longWeapon}
public enum WeaponType{none, sword, axe, spear, bow}
