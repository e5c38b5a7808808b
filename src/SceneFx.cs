/*
 * Scene singleton that spawns effect prefabs at given positions: dust, blood, hit sparks, floating
 * texts and the level-up ring. Text prefabs get their string through ChangeText, either broadcast
 * over the whole spawned hierarchy or called directly on a TextFx child. A duplicate destroys
 * itself in Awake, and unlike GameManager it is not kept across scene loads.
 */
using UnityEngine;

public class SceneFx : MonoBehaviour {

	public static SceneFx instance;
	public GameObject stepDustParticles;
	public GameObject[] bloodSplatter;
	public GameObject[] bloodSplash;
	public GameObject bloodPool;
	public GameObject bloodPool2;
	public GameObject hitTextFx;
	public GameObject xpTextFx;
	public GameObject levelUpTextFx;
	public GameObject levelUpRing;
	public GameObject gatherResTextFx;
	public GameObject[] hitFx;
	//CharacterClass
	public GameObject speechTextFx;
	
	void Awake(){
		if (SceneFx.instance != null){
            Destroy(gameObject);
            return;
        }
        instance = this;
	}
	//Public:
	public void CreateStepDust(Vector3 pos){
		Instantiate(stepDustParticles, pos, Quaternion.identity);
	}
	
	public void CreateBloodFx(Vector3 pos){
		// A single random index picks both the splatter and the splash, so bloodSplash needs at
		// least as many entries as bloodSplatter; with 3 splatters r is 0, 1 or 2, because the
		// integer Range excludes its maximum.
		int r = Random.Range(0, bloodSplatter.Length);
		Instantiate(bloodSplatter[r], pos, Quaternion.identity);
		Instantiate(bloodSplash[r], pos, Quaternion.identity);
		Instantiate(bloodPool, pos, Quaternion.identity);
	}
	/// <summary>
	/// Same as CreateBloodFx but leaves the second pool prefab instead of the first.
	/// </summary>
	public void CreateBloodFx2(Vector3 pos){
		int r = Random.Range(0, bloodSplatter.Length);
		Instantiate(bloodSplatter[r], pos, Quaternion.identity);
		Instantiate(bloodSplash[r], pos, Quaternion.identity);
		Instantiate(bloodPool2, pos, Quaternion.identity);
	}
	
	public void CreateHitTextFx(Vector3 pos, string txt){
		GameObject textPrefab = (GameObject)Instantiate(hitTextFx, pos, Quaternion.identity);
		// BroadcastMessage reaches every component on the spawned object and its children, so the
		// text component may sit anywhere in the prefab.
		textPrefab.BroadcastMessage("ChangeText", txt);
	}
	
	public void CreateXpTextFx(Vector3 pos, string txt){
		GameObject textPrefab = (GameObject)Instantiate(xpTextFx, pos, Quaternion.identity);
		// The text is wrapped for display: "25" is shown as "+25 XP".
		textPrefab.BroadcastMessage("ChangeText", "+" + txt + " XP");
	}
	public void CreateResourceGatherTextFx(Vector3 pos, string txt){
		GameObject textPrefab = (GameObject)Instantiate(gatherResTextFx, pos, Quaternion.identity);
		textPrefab.BroadcastMessage("ChangeText", txt);
	}
	public void CreateLevelUpText(Vector3 pos){
		GameObject textPrefab = (GameObject)Instantiate(levelUpTextFx, pos, Quaternion.identity);
		textPrefab.BroadcastMessage("ChangeText", "Level UP!");
		
		GameObject ringPrefab = (GameObject)Instantiate(levelUpRing, pos, Quaternion.identity);
		// The ring follows the currently selected hero rather than staying at pos, so a hero must
		// be selected when this runs.
		ringPrefab.SendMessage("FollowObj", SceneManager.instance.GetHeroSelected().GetMyCharControl().gameObject);
	}
	
	public void CreateHitFx(Vector3 pos){
		// Picks one of the hit prefabs at random, so hitFx must hold at least one entry.
		int r = Random.Range(0, hitFx.Length);
		Instantiate(hitFx[r], pos, Quaternion.identity);
	}
	//Character Class
	public void CreateFollowText(Transform obj, string txt){
		// Uses direct component calls, so the prefab needs TextFx somewhere in its hierarchy and
		// MoveUp on its root.
		GameObject textPrefab = (GameObject)Instantiate(speechTextFx, obj.transform.position, Quaternion.identity);
		textPrefab.GetComponentInChildren<TextFx>().ChangeText(txt);
		textPrefab.GetComponent<MoveUp>().FollowObj(obj);
	}
}
