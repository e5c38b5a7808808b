/*
 * Seven spell kinds, with none at zero as the default.
 */
using UnityEngine;
using UnityEngine.UI;

public enum SpellType {none, fire, ice, thunder, dark, life, mana }
