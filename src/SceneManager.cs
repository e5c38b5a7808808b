using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Scene singleton: lists the map resources, creates the start characters, runs the day clock and
/// keeps the selected hero and NPC.
/// </summary>
public class SceneManager : MonoBehaviour {

	public static SceneManager instance;
	//Start characters
	public GameObject characterPrefab;
	public CharacterType[] startTypes;
	public Vector3[] startPoints;
	//Objects
	public GameObject selectedCharFx;
	//Day clock, in seconds
	public float dayLength = 600;
	public float dayTime = 0;
	public int foodPerResource = 1000;
	
	private List<MapResource> mapResources = new List<MapResource>();
	private Character heroSelected;
	private Character npcSelected;
	
	void Awake(){
		if (SceneManager.instance != null){
            Destroy(gameObject);
            return;
        }
        instance = this;
	}
	
	void Start(){
		//Map resources, found by CharacterControl as Resource_ plus the index
		GameObject[] resObjs = GameObject.FindGameObjectsWithTag(GameManager.instance.GetTagResource());
		for(int i = 0; i < resObjs.Length; i++){
			resObjs[i].name = "Resource_" + i;
			MapResource mr = new MapResource(resObjs[i].name);
			mr.GiveResourceQtd(foodPerResource, (int)Resource_Type.food);
			mapResources.Add(mr);
		}
		//Start characters
		for(int i = 0; i < startTypes.Length; i++){
			GameObject newChar = (GameObject)Instantiate(characterPrefab, startPoints[i], Quaternion.identity);
			CharacterControl cc = newChar.GetComponent<CharacterControl>();
			if(startTypes[i] == CharacterType.monster){
				GameManager.instance.enemyList.AddMonster(startTypes[i], cc);
			}else{
				GameManager.instance.myGamePlayer.AddCharacter(startTypes[i], cc);
			}
		}
	}
	
	void Update(){
		dayTime += Time.deltaTime;
		if(dayTime >= dayLength){
			dayTime -= dayLength;
		}
	}
	
	//Methods
	public DayTimePeriod GetDayPeriod(){
		// Six equal parts of the day, dawn first.
		return (DayTimePeriod)(int)(dayTime / dayLength * 6);
	}
	public List<MapResource> GetMapResources(){
		return mapResources;
	}
	public Character GetHeroSelected(){
		return heroSelected;
	}
	public void SetHeroSelected(Character c){
		heroSelected = c;
	}
	public Character GetNpcSelected(){
		return npcSelected;
	}
	public void SetNpcSelected(Character c){
		npcSelected = c;
	}
	public void SetSelectedCharFX(Vector3 pos){
		selectedCharFx.transform.position = pos;
	}
}
