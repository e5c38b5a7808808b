/*
 * Registry of enemy characters. AddMonster gives each one a free ID, links the Character and its
 * CharacterControl both ways, tags the control as a monster and stores it; lookup and removal work
 * by ID.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameMonsters {

	//List:
	private string myName = "";
	private List<Character> enemyCharacters = new List<Character>();
	
	public GameMonsters(){
		myName = "Monsters Repository";
	}
	/// <summary>
	/// Returns the smallest ID not in use by rescanning from the start after each clash; with IDs
	/// 0, 1 and 3 it returns 2, so removed IDs get reused.
	/// </summary>
	private int GetNextMonsterID(){
		int newID = 0;
		bool allowID = false;
		while(!allowID){
			bool allow = true;
			foreach(Character checkEnemy in enemyCharacters){
				if(checkEnemy.GetID() == newID){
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
	public void AddMonster(CharacterType newType, CharacterControl cc){
		int myID = GetNextMonsterID();
	    Character enemyChar = new Character(myID, newType);
		enemyChar.SetCharControl(cc);
		cc.SetMyTag(GameManager.instance.GetTagMonster());
		cc.SetMyID(myID);
		cc.SetThisCharClass(enemyChar);
		enemyCharacters.Add(enemyChar);
	}
	
	
	//Methods
	public int GetEnemiesLength(){
		return enemyCharacters.Count;
	}
	public List<Character> GetEnemiesList(){
		return enemyCharacters;
	}
	public Character GetEnemyCharacter(int cID){
		// An unmatched ID yields a new placeholder villager with ID -1 that is not in the list,
		// never null.
		Character getC = new Character(-1, CharacterType.villager);
		foreach(Character myEnemyChar in enemyCharacters){
			if(myEnemyChar.GetID() == cID){
				getC = myEnemyChar;
				break;
			}
		}
		return getC;
	}
	
	public void RemoveEnemyCharacter(Character temp){
		int i = 0;
		// RemoveAt is followed straight by return, so the enumeration never continues over the
		// changed list; only the first match is removed.
		foreach(Character char1 in enemyCharacters){
			if(char1.GetID() == temp.GetID()){
				enemyCharacters.RemoveAt(i);
				return;
			}
			i += 1;
		}
	}
}
