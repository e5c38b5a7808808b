/*
 * Declares a spell type that has no fields or methods.
 */
using UnityEngine;

public class SpellClass {
	
}
