/*
 * Holds a building's id, name and resource cost, zeroed by the constructor.
 */
using UnityEngine;
public class Building {

	public int id = 0;
	public string myName = "";
	public GameResources resCosts;

	public Building(){
		id = 0;
		myName = "";
		resCosts = new GameResources(0, 0, 0, 0);
	}
}
