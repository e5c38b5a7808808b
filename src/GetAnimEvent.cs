/*
 * Receives animation events on a character's child object and forwards footstep events to the
 * parent's CharacterControl only while the character is on the ground.
 */
using UnityEngine;

public class GetAnimEvent : MonoBehaviour {

	private CharacterControl pControl;
	private CharacterType myCharType;
	void Start () {	
		// Requires a parent with CharacterControl whose character class is already set by the time
		// Start runs.
		pControl = transform.parent.GetComponent<CharacterControl>();
		myCharType = pControl.GetMyCharClass().GetCharType();
	}
	
	//Movement
	public void FootTouchGround(int side = 0){
		if(!pControl.GetInAir()){
			pControl.CheckStep(side);
		}
	}
	
	//Attack
	public void SendAttackHit(){
		
	}
	public void SendBowAttackHit(){
		
	}
	public void CancelAttackSent(){
		
	}
}
