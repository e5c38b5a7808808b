/*
 * Keeps a fixed array of resource amounts indexed by Resource_Type and sized by its total member,
 * with wood always starting at 0. Adding is unbounded, while removal clamps at zero and logs an
 * error.
 */
using UnityEngine;

public class GameResources {

	private int[] resources;
	//Methods
	public GameResources(int startFood = 0, int startOre = 0, int startGold = 0, int startBeds = 0){
		int[] auxRes = new int[(int)Resource_Type.total];
		auxRes[(int)Resource_Type.food] = startFood;
		auxRes[(int)Resource_Type.ore] = startOre;
		auxRes[(int)Resource_Type.gold] = startGold;
		auxRes[(int)Resource_Type.wood] = 0;
		auxRes[(int)Resource_Type.beds] = startBeds;
		resources = new int[(int)Resource_Type.total];
		for(int i = 0; i < resources.Length; i += 1){
			resources[i] = auxRes[i];
		}
	}
	/// <summary>
	/// Returns the live array, so a caller that writes to it changes the stored amounts.
	/// </summary>
	public int[] GetResources(){
		return resources;
	}
	public int GetResources(int nr){
		return resources[nr];
	}
	/// <summary>
	/// Amount comes first and index second, the reverse of RemoveResource.
	/// </summary>
	public void GiveResourceQtd(int nr, int pos){
		resources[pos] += nr;
	}
	public void RemoveResource(int pos, int nr){
		// Example: 5 gold minus 8 gives -3, which is reset to 0 and logged.
		resources[pos] -= nr;
		if(resources[pos] < 0){
			resources[pos] = 0;
			Debug.LogError("Trying to remove a qtde out of the limit from the resource " + pos);
		}
	}
}
