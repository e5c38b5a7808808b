/*
 * Represents a gatherable map spot with a name, its own resource amounts starting at zero, and the
 * NPC object assigned to work it. Amounts are read and added through the wrapped GameResources.
 */
using UnityEngine;

public class MapResource {

	private string resourceName;
	private GameResources currentResource;
	private GameObject npcWorking;
	
	public MapResource(string newName){
		resourceName = newName;
		currentResource = new GameResources(0, 0, 0, 0);
		npcWorking = null;
	}
	public int GetResources(int nr){
		return currentResource.GetResources(nr);
	}
	public void GiveResourceQtd(int nr, int resPos){
		currentResource.GiveResourceQtd(nr, resPos);
	}
	public void SetNPC(GameObject npc){
		npcWorking = npc;
	}
	public string GetMapResName(){
		return resourceName;
	}
}
