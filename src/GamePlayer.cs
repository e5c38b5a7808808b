/*
 * Holds the player's resource pool and two character lists, heroes and NPCs, each with its own ID
 * numbering. AddCharacter takes a free ID from the matching list, builds the Character, links it
 * with its CharacterControl and, for hero1, tags it as a hero and turns on hero mode and control.
 * Removing an NPC returns one bed to the pool, and RemoveResources and GiveResources apply a whole
 * GameResources to the pool slot by slot.
 */
using UnityEngine;
using System.Collections.Generic;

public class GamePlayer {
	
	//Player:
	private string myName = "";
	private GameResources myResources = new GameResources(0, 0, 0, 0);
	//Lists:
	private List<Character> myNpcCharacters = new List<Character>();
	private List<Character> myHeroes = new List<Character>();
	
	public GamePlayer(){
		myName = "A Player";
		// Replaces the field initializer's empty pool; by argument order this is 100 food, 5000
		// ore, 5000 gold and 20 beds, with wood at 0.
		myResources = new GameResources(100, 5000, 5000, 20);
	}
	
	/// <summary>
	/// Same smallest-free-ID search as for monsters, run over the hero list only.
	/// </summary>
	private int GetNextHeroID(){
		int newID = 0;
		bool allowID = false;
		while(!allowID){
			bool allow = true;
			foreach(Character checkHero in myHeroes){
				if(checkHero.GetID() == newID){
					allow = false; //Already exist character with this ID
					newID += 1; //Verify if id exist again and again
					break;
				}
			}
			if(allow){
				allowID = true;
			}
		}
		return newID;
	}
	private int GetNextNPCID(){
		int newID = 0;
		bool allowID = false;
		while(!allowID){
			bool allow = true;
			foreach(Character checkChar in myNpcCharacters){
				if(checkChar.GetID() == newID){
					allow = false; //Already exist character with this ID
					newID += 1; //Verify if id exist again and again
					break;
				}
			}
			if(allow){
				allowID = true;
			}
		}
		return newID;
	}
	public void AddCharacter(CharacterType newType, CharacterControl cc){
		int myID = 0;
		// Only hero1 counts as a hero; every other type, villagers included, is numbered and
		// stored as an NPC.
		if(newType == CharacterType.hero1){
			myID = GetNextHeroID();
		}else{
			myID = GetNextNPCID();
		}
	    Character newChar = new Character(myID, newType);
		newChar.SetCharControl(cc);
		cc.SetMyID(myID);
		cc.SetThisCharClass(newChar);
		if(newType == CharacterType.hero1){
			cc.SetMyTag(GameManager.instance.GetTagHero());
			cc.ActivateHeroMode(true);
			cc.SetControllable(true);
			myHeroes.Add(newChar);
		}else{
			cc.SetMyTag(GameManager.instance.GetTagCharacter());
			myNpcCharacters.Add(newChar);
		}
	}
	
	
	//Methods
	public GameResources GetResources(){
		return myResources;
	}
	public int GetResourceType(int nr){
		return myResources.GetResources(nr);
	}
	public int GetNpcCharactersLength(){
		return myNpcCharacters.Count;
	}
	public int GetHeroesCharactersLength(){
		return myHeroes.Count;
	}
	public List<Character> GetNpcCharactersList(){
		return myNpcCharacters;
	}
	public List<Character> GetHeroesCharactersList(){
		return myHeroes;
	}
	public Character GetNpcCharacter(int cID){
		// An unmatched ID yields a new placeholder with ID -1 that is not in the list.
		Character getC = new Character(-1, CharacterType.villager);
		foreach(Character myChar in myNpcCharacters){
			if(myChar.GetID() == cID){
				getC = myChar;
				break;
			}
		}
		return getC;
	}
	public void RemoveNpcCharacter(Character temp){
		int i = 0;
		foreach(Character char1 in myNpcCharacters){
			if(char1.GetID() == temp.GetID()){
				myNpcCharacters.RemoveAt(i);
				// GiveResourceQtd takes the amount first and the index second, so this adds 1 to
				// the beds slot.
				myResources.GiveResourceQtd(1, (int)Resource_Type.beds);
				return;
			}
			i += 1;
		}
	}
	public void RemoveHeroCharacter(Character temp){
		int i = 0;
		foreach(Character char1 in myHeroes){
			if(char1.GetID() == temp.GetID()){
				myHeroes.RemoveAt(i);
				return;
			}
			i += 1;
		}
	}
	public Character GetHeroCharacter(int cID){
		Character getC = new Character(-1, CharacterType.villager);
		foreach(Character myChar in myHeroes){
			if(myChar.GetID() == cID){
				getC = myChar;
				break;
			}
		}
		return getC;
	}
	public void RemoveResources(GameResources gr){
		// RemoveResource takes the index first and clamps each slot at zero; removing 30 food from
		// 20 leaves 0 and logs an error.
		for(int i = 0; i < gr.GetResources().Length; i +=1){
			myResources.RemoveResource(i, gr.GetResources(i));
		}
	}
	public void GiveResources(GameResources gr){
		for(int i = 0; i < gr.GetResources().Length; i +=1){
			// The argument order is reversed from RemoveResource here: the amount comes first,
			// then the slot index.
			myResources.GiveResourceQtd(gr.GetResources(i), i);
		}
	}
}
