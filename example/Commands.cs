//The example's commands: input and frames as Unity would feed them, and the calls the game's missing menus would make.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Each case reads its arguments at fixed word positions; a line with too few words throws
/// IndexOutOfRangeException, which Program catches and prints with the line.
/// </summary>
public static class Commands {

	//Runs one command line; what it prints comes back
	public static string Run(string line){
		// RemoveEmptyEntries collapses runs of spaces, so a blank or all-space line gives no words
		// and prints nothing.
		string[] w = line.Trim().Split(new char[]{' '}, StringSplitOptions.RemoveEmptyEntries);
		if(w.Length == 0){
			return "";
		}
		// This runs before the switch, so every nonblank command, status and unknown ones
		// included, needs a selected hero first.
		CharacterControl hero = SceneManager.instance.GetHeroSelected().GetMyCharControl();
		switch(w[0]){
		case "input":
			//An axis name may hold a space: "Mouse X"
			string inputName = string.Join(" ", w, 1, w.Length - 2);
			// The last word is the value: "input Mouse X 0.5" joins words 1 to 2 into "Mouse X"
			// and sets that axis to 0.5.
			float value = Num(w[w.Length - 1]);
			KeyCode key;
			// A name that parses as a KeyCode sets a key, held while the value is nonzero until a
			// later "input KEY 0"; any other name is an axis, and GetKeyDown sees a press only in
			// the next frame.
			if(Enum.TryParse(inputName, out key)){
				Input.SetKey(key, value != 0);
			}else{
				Input.SetAxis(inputName, value);
			}
			break;
		case "frames":
			Loop.Run(int.Parse(w[1]));
			break;
		case "select":
			// The old NPC is released and the selection cleared before the new name is looked up,
			// so an unknown name leaves no NPC selected.
			Character old = SceneManager.instance.GetNpcSelected();
			if(old != null && old.GetMyCharControl() != null){
				old.GetMyCharControl().SetControllable(false);
			}
			SceneManager.instance.SetNpcSelected(null);
			if(w[1] != "none"){
				CharacterControl selected = Find(w);
				SceneManager.instance.SetNpcSelected(selected.GetMyCharClass());
				selected.SetControllable(true);
			}
			break;
		case "order":
			CharacterControl npc = Find(w);
			// The name fills words 1 and 2, so the state is word 3: "order Warrior 2 inPatrol 5
			// -3" patrols toward (5, 0, -3); a name not in NPCState throws.
			NPCState state = (NPCState)Enum.Parse(typeof(NPCState), w[3]);
			npc.SetNpcState(state);
			if(state == NPCState.following){
				npc.SetFollowOrder(hero.transform.position);
			}else if(state == NPCState.inPatrol){
				npc.SetPatrolOrder(new Vector3(Num(w[4]), 0, Num(w[5])));
			}else if(state == NPCState.idle){
				npc.SetStopOrder();
			}
			break;
		case "goto":
			Find(w).SetNewDestinationPos(new Vector3(Num(w[3]), 0, Num(w[4])));
			break;
		case "equip":
			hero.GetMyCharClass().PutItemInEquipped(hero.GetMyCharClass().GetItemsInventory()[int.Parse(w[1])], true);
			break;
		case "unequip":
			hero.GetMyCharClass().PutItemInInventory(hero.GetMyCharClass().GetItemsEquipped()[int.Parse(w[1])]);
			break;
		case "attribute":
			hero.GetMyCharClass().GiveAttribute(int.Parse(w[1]), int.Parse(w[2]));
			break;
		case "mouse":
			GameManager.instance.SetMouse(w[1] == "on");
			break;
		case "inventory":
			hero.CameraInventoryMode(w[1] == "on");
			break;
		case "anim":
			GetAnimEvent events = hero.GetComponentInChildren<GetAnimEvent>();
			if(w.Length > 2){
				events.SendMessage(w[1], int.Parse(w[2]));
			}else{
				events.SendMessage(w[1]);
			}
			break;
		case "cutscene":
			GameObject cut = new GameObject("CutScene1");
			cut.transform.position = new Vector3(Num(w[1]), 0, Num(w[2]));
			cut.AddComponent<CutScene1>();
			break;
		case "status":
			return Status();
		default:
			return "unknown command: " + line;
		}
		return "";
	}

	//NAME is two words, as the characters are named: "Warrior 2"
	static CharacterControl Find(string[] w){
		GameObject g = GameObject.Find(w[1] + " " + w[2]);
		if(g == null){
			throw new ArgumentException("no character " + w[1] + " " + w[2]);
		}
		return g.GetComponent<CharacterControl>();
	}
	static float Num(string s){
		// Invariant culture keeps the point as the decimal sign whatever the machine's locale.
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	public static string Status(){
		List<string> lines = new List<string>();
		foreach(CharacterControl cc in UnityEngine.Object.FindObjectsOfType<CharacterControl>()){
			Character c = cc.GetMyCharClass();
			lines.Add(cc.name + " [" + cc.tag + "] at " + cc.transform.position + " HP " + c.GetHP() + "/" + c.GetMaxHP() + " level " + c.GetLevel() + " XP " + c.GetXP() + " points " + c.GetLevelUpPoints() + " state " + cc.GetCurrentNpcState() + " clip " + cc.charAnimation.playing);
		}
		int[] res = GameManager.instance.myGamePlayer.GetResources().GetResources();
		List<string> resTexts = new List<string>();
		for(int i = 0; i < res.Length; i++){
			// Each slot's index is cast to Resource_Type for its name: index 0 prints as food, 3
			// as wood.
			resTexts.Add((Resource_Type)i + " " + res[i]);
		}
		lines.Add("resources: " + string.Join(", ", resTexts));
		lines.Add("day: " + SceneManager.instance.GetDayPeriod());
		Transform target = Camera.main.GetComponent<SceneCam>().target;
		lines.Add("camera target: " + (target != null ? target.name : "none"));
		// These are the labels from the last frame's OnGUI, since Loop.Frame clears the list just
		// before that phase.
		lines.Add("gui: " + string.Join("; ", GUI.labels));
		List<string> texts = new List<string>();
		foreach(TextMesh t in UnityEngine.Object.FindObjectsOfType<TextMesh>()){
			texts.Add("\"" + t.text + "\"");
		}
		lines.Add("texts: " + string.Join(", ", texts));
		lines.Add("sounds: " + string.Join(", ", AudioSource.played));
		// Clearing here makes each status list only the sounds played since the previous status or
		// scene build.
		AudioSource.played.Clear();
		return string.Join("\n", lines);
	}
}
