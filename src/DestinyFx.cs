using UnityEngine;

/// <summary>
/// NPC destination marker, shown while the controlled NPC walks to it.
/// </summary>
public class DestinyFx : MonoBehaviour {

	public void ChangeVisual(bool visible){
		renderer.enabled = visible;
	}
}
