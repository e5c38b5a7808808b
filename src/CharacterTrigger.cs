/*
 * Forwards contacts with character, hero or monster colliders up the hierarchy as their
 * CharacterControl, both on entry and on every physics step while they stay inside.
 */
using UnityEngine;

public class CharacterTrigger : MonoBehaviour {

	private string parentTag = "";
	// Use this for initialization
	void Start () {
		parentTag = transform.parent.tag;
		
		// Keeps this trigger and its parent's own collider from interacting, so the character does
		// not detect itself.
		Physics.IgnoreCollision(transform.parent.collider, collider);
	}
	
	void OnTriggerEnter (Collider collider){		
		if(collider.tag == GameManager.instance.GetTagCharacter() 
		|| collider.tag == GameManager.instance.GetTagHero() 
		|| collider.tag == GameManager.instance.GetTagMonster()){
			// SendMessageUpwards reaches this object and every ancestor, so the combat handler can
			// live on the parent; a tagged collider without CharacterControl sends null.
			SendMessageUpwards("Combat_ReceiveTriggeredChar", collider.GetComponent<CharacterControl>());
		}
	}
	void OnTriggerStay (Collider collider){		
		if(collider.tag == GameManager.instance.GetTagCharacter() 
		|| collider.tag == GameManager.instance.GetTagHero()
		|| collider.tag == GameManager.instance.GetTagMonster()){
			SendMessageUpwards("Combat_ReceiveTriggeredChar", collider.GetComponent<CharacterControl>());
		}
	}
}
