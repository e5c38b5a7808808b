//Plays Unity's part: builds what the game's scene file would hold, with blank placeholders for the art.
using System;
using UnityEngine;

public static class ExampleScene {

	/// <summary>
	/// Paired by index with startPoints: SceneManager.Start makes one character per entry here and
	/// reads startPoints at the same index, so a points array given to Build needs at least six
	/// entries. Monsters go to the enemy list, the rest to the player.
	/// </summary>
	public static CharacterType[] startTypes = { CharacterType.hero1, CharacterType.villager, CharacterType.warrior, CharacterType.archer, CharacterType.monster, CharacterType.monster };
	/// <summary>
	/// The two monsters start at z 30, far from the four others, which stand within a few units of
	/// the origin.
	/// </summary>
	public static Vector3[] startPoints = { new Vector3(0, 0, 0), new Vector3(-4, 0, 2), new Vector3(4, 0, 2), new Vector3(2, 0, -4), new Vector3(0, 0, 30), new Vector3(20, 0, 30) };

	//A fresh scene; the project's own start makes the characters in the first frame, at points if given
	public static void Build(Vector3[] points = null){
		// Reset marks objects of any earlier build destroyed and restarts frame count, input,
		// sounds and the random seed before anything new is made.
		Loop.Reset();
		GameObject gm = new GameObject("GameManager");
		GameManager manager = gm.AddComponent<GameManager>();
		manager.gui1 = new GUISkin();
		// A template from Loop.Prefab stays out of the frame loop, so the FadeFx on it never runs
		// on this object itself.
		GameObject fade = Loop.Prefab("FadeIn");
		fade.AddComponent<FadeFx>();
		manager.fadeInFx = fade;

		GameObject ss = new GameObject("SceneSounds");
		ss.AddComponent<AudioSource>();
		SceneSounds sounds = ss.AddComponent<SceneSounds>();
		// Clips come in Enum.GetNames order, which is by value, each named after its entry;
		// GetSound indexes this array by the enum's value.
		sounds.sounds = Clips(typeof(SoundType));
		sounds.ambiences = Clips(typeof(AmbienceType));

		SceneFx fx = new GameObject("SceneFx").AddComponent<SceneFx>();
		fx.stepDustParticles = Effect("StepDust");
		fx.bloodSplatter = new GameObject[]{ Effect("BloodSplatter1"), Effect("BloodSplatter2") };
		fx.bloodSplash = new GameObject[]{ Effect("BloodSplash1"), Effect("BloodSplash2") };
		fx.bloodPool = Effect("BloodPool");
		fx.bloodPool2 = Effect("BloodPool2");
		fx.hitFx = new GameObject[]{ Effect("Hit1"), Effect("Hit2") };
		fx.hitTextFx = FloatingText("HitText", 1);
		fx.xpTextFx = FloatingText("XpText", 1);
		fx.levelUpTextFx = FloatingText("LevelUpText", 1);
		fx.gatherResTextFx = FloatingText("GatherText", 1);
		// Speech rises at 0.2 per second against 1 for the other texts, and keeps MoveUp's default
		// life of two seconds.
		fx.speechTextFx = FloatingText("SpeechText", 0.2f);
		// Speed 0 keeps the ring from rising at all.
		fx.levelUpRing = FloatingText("LevelUpRing", 0);
		fx.levelUpRing.GetComponent<MoveUp>().lifeTime = 3;

		GameObject cam = new GameObject("Main Camera");
		// This tag is what Camera.main looks for; Status reads the SceneCam through it.
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0, 5, -10);
		cam.AddComponent<Camera>();
		cam.AddComponent<AudioListener>();
		cam.AddComponent<SceneCam>();

		GameObject ground = new GameObject("Ground");
		ground.tag = "PathAvailable";
		BoxCollider box = ground.AddComponent<BoxCollider>();
		// A 400 by 400 box one unit thick, centred at y -0.5 so its top lies at y 0, where every
		// start point stands.
		box.center = new Vector3(0, -0.5f, 0);
		box.size = new Vector3(400, 1, 400);

		GameObject bush = new GameObject("Bush");
		bush.tag = "Resource";
		bush.transform.position = new Vector3(-14, 0, 4);
		new GameObject("NPC_GatherDestiny").transform.position = new Vector3(-8, 0, 8);

		GameObject ambience = new GameObject("Ambience");
		ambience.AddComponent<AudioSource>().loop = true;
		ambience.AddComponent<Ambience>().soundType = Ambience.SoundAmbience.forest;
		GameObject campFire = new GameObject("CampFire");
		campFire.AddComponent<CampFire>().light = campFire.AddComponent<Light>();

		GameObject sm = new GameObject("SceneManager");
		SceneManager scene = sm.AddComponent<SceneManager>();
		// The prefab is a template; SceneManager.Start copies it once per start character.
		scene.characterPrefab = CharacterPrefab();
		scene.startTypes = startTypes;
		scene.startPoints = points ?? startPoints;
		scene.selectedCharFx = new GameObject("SelectedCharFx");
		scene.selectedCharFx.AddComponent<Renderer>();
		// With the default dayLength of 600, time 100 gives GetDayPeriod 100 / 600 * 6 = 1, the
		// second of the six periods.
		scene.dayTime = 100;
	}

	//One character prefab holding every part CharacterControl's fields use
	static GameObject CharacterPrefab(){
		GameObject root = Loop.Prefab("Character");
		root.AddComponent<CharacterController>().center = new Vector3(0, 1, 0);
		// The agent stops moving once within one unit of its destination.
		root.AddComponent<NavMeshAgent>().stoppingDistance = 1;
		root.AddComponent<AudioSource>();
		CharacterControl cc = root.AddComponent<CharacterControl>();
		// Both markers are templates from Loop.Prefab, kept out of the loop.
		cc.navDestiny = Effect("Destination");
		cc.navDestiny.AddComponent<DestinyFx>();
		cc.arrowObj = Effect("Arrow");
		cc.arrowObj.AddComponent<ArrowMove>();
		cc.audio1 = Child(root, "Audio1", 0, 1, 0).AddComponent<AudioSource>();
		cc.audio2 = Child(root, "Audio2", 0, 1, 0).AddComponent<AudioSource>();

		GameObject model = Child(root, "Model", 0, 0, 0);
		// Animation and GetAnimEvent sit on the Model child; the anim command finds GetAnimEvent
		// through GetComponentInChildren.
		cc.charAnimation = model.AddComponent<Animation>();
		model.AddComponent<GetAnimEvent>();
		cc.mainBody = Part(model, "Body");
		cc.mixTransforms = new Transform[]{ Child(model, "Spine", 0, 1.2f, 0).transform };
		cc.footLeft = Child(model, "FootLeft", -0.2f, 0, 0).transform;
		cc.footRight = Child(model, "FootRight", 0.2f, 0, 0).transform;
		// Parts are named with an index from 0: three hairs give Hair0, Hair1 and Hair2.
		cc.objsHairs = Parts(model, "Hair", 3);
		cc.objsBeards = Parts(model, "Beard", 2);
		cc.objsHeads = Parts(model, "Head", 2);
		cc.objsHelmets = Parts(model, "Helmet", 2);
		cc.objsArmors = Parts(model, "Armor", 2);
		cc.objsPants = Parts(model, "Pants", 2);
		cc.objsBoots = Parts(model, "Boots", 2);
		cc.objsGloves = Parts(model, "Gloves", 2);
		cc.objsShoulders = Parts(model, "Shoulder", 2);
		cc.objsWeapons = Parts(model, "Weapon", 4);
		cc.objsShields = Parts(model, "Shield", 3);
		cc.objsJobs = Parts(model, "Job", 2);
		cc.weaponMount = Child(model, "WeaponMount", 0.3f, 1, 0.3f);
		cc.weaponMount.AddComponent<MeleeWeaponTrail>();
		cc.shieldMount = Child(model, "ShieldMount", -0.3f, 1, 0.3f);

		cc.camPlayer = Child(root, "CamPlayer", 0, 1.5f, 2);
		cc.camPlayer.AddComponent<Camera>().enabled = false;
		cc.camLight = Child(cc.camPlayer, "CamLight", 0, 0, 0);
		cc.camLight.AddComponent<Light>().enabled = false;

		GameObject lifeBar = Child(root, "LifeBar", 0, 2.3f, 0);
		lifeBar.AddComponent<CharacterLifeBar>();
		cc.lifeRenderer = Part(lifeBar, "Life").transform;
		cc.lifeRenderer.localScale = new Vector3(0.13f, 0.02f, 0.02f);

		GameObject trigger = Child(root, "Trigger", 0, 0, 0);
		BoxCollider area = trigger.AddComponent<BoxCollider>();
		area.isTrigger = true;
		area.center = new Vector3(0, 1, 0);
		// With its centre at y 1, the trigger box spans 8 units each way in x and z, and y 0 to 2
		// around the character.
		area.size = new Vector3(16, 2, 16);
		trigger.AddComponent<CharacterTrigger>();
		return root;
	}

	static AudioClip[] Clips(Type names){
		string[] n = Enum.GetNames(names);
		AudioClip[] clips = new AudioClip[n.Length];
		for(int i = 0; i < n.Length; i++){
			clips[i] = new AudioClip();
			clips[i].name = n[i];
		}
		return clips;
	}
	static GameObject Effect(string name){
		GameObject g = Loop.Prefab(name);
		g.AddComponent<Renderer>();
		return g;
	}
	//A text that rises and removes itself; the text itself sits on a child
	static GameObject FloatingText(string name, float speed){
		GameObject g = Loop.Prefab(name);
		MoveUp move = g.AddComponent<MoveUp>();
		move.speed = speed;
		GameObject text = Child(g, "Text", 0, 0, 0);
		text.AddComponent<TextMesh>();
		text.AddComponent<TextFx>();
		return g;
	}
	static GameObject Child(GameObject parent, string name, float x, float y, float z){
		GameObject g = new GameObject(name);
		// The parent is set before the local position, so x, y and z are offsets from the parent.
		g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}
	static GameObject Part(GameObject parent, string name){
		GameObject g = Child(parent, name, 0, 1, 0);
		// Parts start hidden, with the renderer off, one unit above the parent.
		g.AddComponent<Renderer>().enabled = false;
		return g;
	}
	static GameObject[] Parts(GameObject parent, string name, int count){
		GameObject[] parts = new GameObject[count];
		for(int i = 0; i < count; i++){
			parts[i] = Part(parent, name + i);
		}
		return parts;
	}
}
