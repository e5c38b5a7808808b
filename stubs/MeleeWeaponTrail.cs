//Stand-in for the outside weapon-trail effect on the weapon mount: keeps whether it emits and for which weapon size.
using UnityEngine;

public class MeleeWeaponTrail : MonoBehaviour {

	public bool emit = false;
	public WeaponSize emitSize = WeaponSize.shortWeapon;

	public void TurnEmit(bool newEmit, WeaponSize size){
		emit = newEmit;
		emitSize = size;
	}
}
