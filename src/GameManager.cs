/*
 * Persistent singleton that survives scene loads and holds the tag names, the player and monster
 * registries, the fade prefabs and the corpse and blood timings. On Awake it loads the saved
 * options from PlayerPrefs or, on first run, writes defaults. It also draws the version label on
 * every GUI pass and toggles the cursor. Other classes reach it through GameManager.instance.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

	public static GameManager instance;

    public GUISkin gui1;
    public int language = 0;
	public int resolution = 0;
    private string gameVersion = "0.0.3a";
	public int specialCamFx = 1;
	public bool cheatMode = true;
	public bool mouseActive = false;

    //Tags
    private string tag_Character = "Character";
    private string tag_Hero = "Hero";
    private string tag_PathAvailable = "PathAvailable";
    private string tag_Monster = "Monster";
	private string tag_Resource = "Resource";
	//Objects
	public GameObject fadeInFx;
	public GameObject fadeOutFx;
	//Lists
	public GamePlayer myGamePlayer = new GamePlayer();
	public GameMonsters enemyList = new GameMonsters();
	//Others
	private float timeDeadBodies = 20;
	private float bloodTime = 30;
    
    void Awake(){
		// A later copy, such as one placed in a newly loaded scene, destroys itself, so the first
		// instance and its registries are kept.
		if (GameManager.instance != null){
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);

		//Load game options
		if(PlayerPrefs.GetInt("firstPlay") != 1){
			// A missing key reads as 0, so on first run defaults are set here and SaveConfigs
			// stores them along with the flag.
			language = 0;
			resolution = 1;
			specialCamFx = 1;
			SaveConfigs();
		}else{
			language = PlayerPrefs.GetInt("language");
			resolution = PlayerPrefs.GetInt("resolution");
			specialCamFx = PlayerPrefs.GetInt("specialCamFx");
		}
    }
    
    void OnGUI(){
        GUI.skin = gui1;
        // The label is 100 wide and sits 30 pixels above the bottom, centred horizontally; on a
        // 1280-wide screen x is 640 - 50 = 590.
        GUI.Label(new Rect(Screen.width/2 - 50, Screen.height-30, 100, 30), "v" + gameVersion, "hudFont1_MC");
    }
    
	public void SaveConfigs(){
		// Setting firstPlay to 1 makes every later Awake read the stored values instead of the
		// defaults.
		PlayerPrefs.SetInt("firstPlay", 1);
		PlayerPrefs.SetInt("language", language);
		PlayerPrefs.SetInt("resolution", resolution);
		PlayerPrefs.SetInt("specialCamFx", specialCamFx);
	}
	
	//Métodos
    public string GetTagCharacter(){
        return tag_Character;
    }
    public string GetTagHero(){
        return tag_Hero;
    }
    public string GetTagPath(){
        return tag_PathAvailable;
    }
    public string GetTagMonster(){
        return tag_Monster;
    }
	public string GetTagResource(){
		return tag_Resource;
	}
	public void SetMouse(bool mode){
		mouseActive = mode;
		// An active mouse shows the cursor and unlocks it; an inactive one hides and locks it.
		Screen.showCursor = mode;
		Screen.lockCursor = !mode;
	}
    public string GetGameVersion(){
        return gameVersion;
    }

	public float GetDeadBodiesTime(){
		return timeDeadBodies;
	}
	public float GetBloodTime(){
		return bloodTime;
	}
}
