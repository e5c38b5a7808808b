/*
 * Drives one character in the scene: either the hero the player steers with keyboard and mouse, or
 * an AI character that moves by NavMeshAgent. Update runs the input, navigation, movement,
 * animation, combat, job and UI steps in a fixed order each frame. Those steps share fields such
 * as inputVertical, inputRun, attacking and myNpcCurrentState: earlier steps write them and later
 * steps read them, so NPC navigation feeds the same animation code as the hero's keys. Start reads
 * myCharClass, characterID and iHero, so SetThisCharClass, SetMyID and ActivateHeroMode must run
 * before it. An attack plays a clip, checks for a hit at half its length, then calls
 * Combat_ReceiveHitByCharacter on the target, which applies damage and may run the death handling.
 */
using UnityEngine;

public class CharacterControl : MonoBehaviour {
	
	/// <summary>
	/// Set through SetMyID and used in the object name and the names of the marker objects made in
	/// Start.
	/// </summary>
	int characterID;
	Character myCharClass;
	
	/// <summary>
	/// Recomputed every frame by Combat_HandleAttackRating from attribute 1, so this initial value
	/// only holds until the first Update.
	/// </summary>
	float attackRating = 1; //1 = 1 segundo pra atacar, 2 = 2segundos pra atacar
	/// <summary>
	/// Countdown until the next attack may start; an attack needs it at or below zero.
	/// </summary>
	float cAttackRating = 1;
	/// <summary>
	/// Overwritten every frame in Combat_HandleNpcEnemies: 2 for melee, distanceForArchers for
	/// archers.
	/// </summary>
	float distanceToAttack = 2; //distancia que o npc tem que chegar pra atacar
	float distanceForArchers = 10; //distancia pra arqueiros atacarem
	/// <summary>
	/// Seconds left before the hero's combat idle/walk clips revert to the normal set; 0 means
	/// inactive.
	/// </summary>
	float timeToCombatIdle = 0;
	/// <summary>
	/// Replaced in Start by the GameManager's dead-body time; it is the delay before KillMe after
	/// death.
	/// </summary>
	float timeToRemove3DBody = 30;
	/// <summary>
	/// Current combat target. It is set by a trigger or by the first incoming hit, and cleared once
	/// the target is no longer alive.
	/// </summary>
	public CharacterControl enemyTriggered;
	/// <summary>
	/// Receives the XP reward when this character dies.
	/// </summary>
	Character lastHitByCharacter;
	public GameObject navDestiny;
	
	/// <summary>
	/// The last state is restored when combat ends, so an NPC returns to its previous order.
	/// </summary>
	NPCState myNpcCurrentState;
	NPCState myNpcLastState;
	/// <summary>
	/// Wait at a patrol end before the points swap. It is reset to 2 or 3 seconds, because integer
	/// Random.Range(0,2) gives 0 or 1.
	/// </summary>
	float patrolIdleTime = 2;
	/// <summary>
	/// The three marker transforms are instantiated from navDestiny in Start; the agent is always
	/// steered towards one of them.
	/// </summary>
	Transform myDestination;
	Transform myPatrolPoint1;
	Transform myPatrolPoint2;
	NavMeshAgent navmesh;
	
	public GameObject[]objsJobs;
	public GameObject jobObj; //recurso alvo
	public GameObject resourceDestinyObj; //pra onde o npc vai levar o recurso

	float distanceToStartGathering = 2; //distancia pra iniciar a coleta do recurso
	GameResources resourceGathered = new GameResources(0,0,0,0); //o que está sendo coletado
	/// <summary>
	/// With 10 food added every 2 seconds, reaching 50 takes five ticks, about 10 seconds at the
	/// resource.
	/// </summary>
	int maxGathering = 50; //quanto o npc pode coletar...
	int resourceQtyGather = 10; //+quanto por vez ele coleta
	float timeToGatherNextResource = 2;//tempo pra proxima coleta
	/// <summary>
	/// gatheringFoodFruit with fullOfResource false means working at the resource; with
	/// fullOfResource true it means carrying the load to the drop-off.
	/// </summary>
	bool gatheringFoodFruit = false;
	bool fullOfResource = false;
	/// <summary>
	/// Accumulates frame time until it reaches timeToGatherNextResource, then resets.
	/// </summary>
	float currentTimeToNextRes = 0;
	
	public Transform lifeRenderer;
	/// <summary>
	/// lifeTimeShowing is refreshed to 2 by a hit or by selection; HandleLifeBarRender turns it
	/// into showLifeRender while it is above zero.
	/// </summary>
	bool showLifeRender = false;
	float lifeTimeShowing = 0;
	
	public Transform footLeft;
	public Transform footRight;
	
	public GameObject arrowObj;
	
	/// <summary>
	/// Ray lengths used by the melee and the bow hit checks.
	/// </summary>
	float hitMaxDistance = 3.0f; //distancia de ataque corpo a corpo;
	float hitMaxFromDistance = 25.0f; //distancia de ataque a longa distancia (arqueiro)
	/// <summary>
	/// True from the start of an attack until the attack clip's timer runs out in
	/// Combat_HandleSendHit.
	/// </summary>
	public bool attackSent = false;
	bool attacking = false;
	/// <summary>
	/// Held between the hit check and Combat_SendTheDamage, which an arrow delays through Invoke.
	/// </summary>
	CharacterControl targetHit;
	int targetDamage;
	public AudioSource audio1;
	public AudioSource audio2;
	public Transform[] mixTransforms;
	/// <summary>
	/// Counts down from the attack clip's length; the hit check fires when it reaches half the
	/// length.
	/// </summary>
	public float attackAnimTime = 0;
	/// <summary>
	/// Limits each swing to a single hit check; cleared when the clip timer ends.
	/// </summary>
	bool attackHitSent = false;

	/// <summary>
	/// Filled in Awake. Indexes 0 to 4 are resource labels and 5 to 17 are spoken lines, grouped in
	/// pairs per order.
	/// </summary>
	string[] texts = new string[30];
	
	bool iHero = false; //se é heroi com que estou jogando
	bool iControl = false; //se o player está controlando (ninguem é controlado por IA)
	bool canMoveInScene = false; //se pode mover no cenario
	
	/// <summary>
	/// Set true every frame by CheckControl while alive.
	/// </summary>
	bool myPlayer = true;
	bool dead = false;
	
	///INPUTS PADRÃO
	float inputMouseTurn = 0; //mouse x
	float inputVertical = 0; //W ou S
	float inputHorizontal = 0; //A ou D
	bool inputAttack = false; //botão esquerdo do mouse
	bool inputMagic = false; //botão direito do mouse
	bool inputJump = false; //espaço
	bool inputRun = false; //shift left
	
	///HEROI SETTINGS
	float gravity = 40;
	/// <summary>
	/// walkSpeed also scales the hero's input vector; runSpeed multiplies only forward motion on
	/// top of it, so walk 1 with run 4 gives 4 units per second forward.
	/// </summary>
	float walkSpeed = 1;
	float runSpeed = 4;
	float npcRunSpeed = 3;
	
	float turnSpeed = 5;
	/// <summary>
	/// Initial upward speed. With gravity at 40 per second, a jump rises for 14 / 40 = 0.35
	/// seconds.
	/// </summary>
	float jumpSpeed = 14;
	/// <summary>
	/// Kept between frames so gravity keeps adding downward speed while airborne.
	/// </summary>
	Vector3 moveDirection = Vector3.zero;
	
	///HEROI ANIMATION
	string anim_cIdle = "idle1";
	string anim_normalIdle1 = "idle1";
	
	/// <summary>
	/// anim_cWalk, like anim_cIdle and anim_cRun, holds the clip currently used;
	/// HandleDefaultAnimation swaps these between the normal and combat names.
	/// </summary>
	string anim_cWalk = "e_walk";
	string anim_normalWalk1 = "e_walk";
	string anim_combatWalk1 = "e_w_walk";
	
	string anim_side = "strafe-right";
	
	string anim_cRun = "e_run";
	string anim_normalRun1 = "e_run";
	string anim_combatRun1 = "e_w_run";
	
	string anim_jump1 = "e_jump";
	
	string anim_combatIdleSword = "w_ready_to_action";
	string anim_1hAttack1 = "w_attack-3";
	string anim_1hAttack2 = "w_attack-2";
	//MORTE ANIM
	string[] anim_deads = {"w_death1","w_death2","w_death1"};
	/// <summary>
	/// Chosen at death from anim_deads and played by LocalAnimation once canMoveInScene is false.
	/// </summary>
	string anim_cDead = "w_death1";
	
	string anim_gatheringFood = "pitchfork-work_1";
	
	string anim_walkingWithRes = "sack_carry";
	
	string anim_combatIdleUnarmed = "w_idle1";
	string anim_combatIdleBow = "w_idle2";
	string anim_unarmedAtk = "w_attack-1";
	string anim_bowAtk = "w_bow_action"; 
	
	/// <summary>
	/// Chosen per weapon in Combat_CallAttackAnimation and read by Combat_HandleSendHit to time the
	/// hit at half its length.
	/// </summary>
	string anim_cAttackAnim = "w_attack-2";
	//END ANIMATION
	
	float life3dSize = 0.3f;
	
	public Animation charAnimation;
	/// <summary>
	/// Destroyed on death, so hero movement code only runs while alive.
	/// </summary>
	CharacterController controller;
	bool inAir = false;
	bool wasInAir = false;
	
	//COLORS
	public GameObject mainBody;
	/// <summary>
	/// These arrays are indexed by item ID, and index 1 is the default piece shown for an empty
	/// slot.
	/// </summary>
	public GameObject[] objsHairs;
	public GameObject[] objsBeards;
	public GameObject[] objsHeads;
	public GameObject[] objsHelmets;
	public GameObject[] objsArmors;
	public GameObject[] objsPants;
	public GameObject[] objsBoots;
	public GameObject[] objsGloves;
	public GameObject[] objsWeapons;
	public GameObject[] objsShields;
	public GameObject[] objsShoulders;
	
	/// <summary>
	/// Holds the MeleeWeaponTrail and serves as the arrow spawn point.
	/// </summary>
	public GameObject weaponMount;
	public GameObject shieldMount;
	
	/// <summary>
	/// Destroyed on death; CameraInventoryMode toggles a child camera and light.
	/// </summary>
	public GameObject camPlayer;
	public GameObject camLight;
	
	void Awake(){
		
		//PT
		if(GameManager.instance.language == 0){
		// Language 0 fills the English lines and language 1 the Portuguese ones; any other value
		// leaves every entry null.
		texts[0] = " Food";
		texts[1] = " Ore";
		texts[2] = " Gold";
		texts[3] = " Spice";
		texts[4] = " Beds";
		texts[5] = "Stoping here, sir!";
		texts[6] = "Yes, my Lord!";
		texts[7] = "Guarding with my life, sir!";
		texts[8] = "Enemies will not pass, my Lord!";
		texts[9] = "Patrolling set, sir!";
		texts[10] = "Patrolling as you command, my Lord!";
		texts[11] = "You take the lead, sir!";
		texts[12] = "Following you, my Lord!";
		texts[13] = "I'm going, sir!";
		texts[14] = "Alright, my Lord!";
		texts[15] = "Enemy in sight!";
		texts[16] = "We are been attack!!!";
		texts[17] = "Enemy ahead!";
		}else if(GameManager.instance.language == 1){
		texts[0] = " Alimento";
		texts[1] = " Minério";
		texts[2] = " Ouro";
		texts[3] = " Especiaria";
		texts[4] = " Camas";
		texts[5] = "Parando aqui, senhor!";
		texts[6] = "Sim, milorde!";
		texts[7] = "Protegendo com minha vida, senhor!";
		texts[8] = "Inimigos não passarão, milorde!";
		texts[9] = "Patrulha definida, senhor!";
		texts[10] = "Como quiser, milorde!";
		texts[11] = "Você toma a frente, senhor!";
		texts[12] = "Seguindo, milorde!";
		texts[13] = "Estou indo, senhor!";
		texts[14] = "Tudo bem, milorde!";
		texts[15] = "Inimigo a vista!";
		texts[16] = "Estamos sendo atacados!!";
		texts[17] = "Inimigo a frente!";
		}
		
		// Loop is the default for walk, run and idle; death clips clamp on their last frame so the
		// body stays down.
		charAnimation.wrapMode = WrapMode.Loop;
		charAnimation[anim_deads[0]].wrapMode = WrapMode.ClampForever;
		charAnimation[anim_deads[1]].wrapMode = WrapMode.ClampForever;
		charAnimation[anim_deads[2]].wrapMode = WrapMode.ClampForever;
		
		// Mixing transforms limit the melee and unarmed attacks to the listed bones, so on layer 1
		// they play over the walk or run of the legs. The bow attack gets none and so covers the
		// whole body.
		for(int i = 0; i < mixTransforms.Length; i++){
		charAnimation[anim_1hAttack1].AddMixingTransform(mixTransforms[i]);
		charAnimation[anim_1hAttack2].AddMixingTransform(mixTransforms[i]);
		charAnimation[anim_unarmedAtk].AddMixingTransform(mixTransforms[i]);
		}
		
		// Layer 1 puts attacks above the base-layer locomotion that LocalAnimation cross-fades
		// every frame.
		charAnimation[anim_1hAttack1].layer = 1;
		charAnimation[anim_1hAttack2].layer = 1;
		charAnimation[anim_unarmedAtk].layer = 1;
		charAnimation[anim_bowAtk].layer = 1;
		
		// Once makes each attack end after one play instead of looping.
		charAnimation[anim_1hAttack1].wrapMode = WrapMode.Once;
		charAnimation[anim_1hAttack2].wrapMode = WrapMode.Once;
		charAnimation[anim_unarmedAtk].wrapMode = WrapMode.Once;
		charAnimation[anim_bowAtk].wrapMode = WrapMode.Once;

		// Clears any clip that started automatically before the first Update chooses one.
		charAnimation.Stop();
		controller = GetComponent<CharacterController>();
		navmesh = gameObject.GetComponent<NavMeshAgent>();
	}

	// Use this for initialization
	void Start () {
		// The hero moves with a CharacterController, so its agent is removed. The null navmesh
		// also lets Combat_HandleDestinyFx and Combat_CheckDeath skip it.
		timeToRemove3DBody = GameManager.instance.GetDeadBodiesTime();
		if(iHero){
			navmesh = null;
			Destroy(gameObject.GetComponent<NavMeshAgent>());
			name ="Hero "+characterID;
		}else{
			name =myCharClass.GetName()+" "+characterID;
			
			// Integer Random.Range(-3,3) gives -3 to 2 on each axis; all three markers start at
			// this same offset from the spawn point.
			Vector3 vTmp = new Vector3(UnityEngine.Random.Range(-3,3),0,UnityEngine.Random.Range(-3,3));
			
			//CRIA DESTINY
			GameObject tmp2 = (GameObject)Instantiate(navDestiny,transform.position+vTmp,Quaternion.identity);
			tmp2.name = myCharClass.GetName()+characterID+" Destination";
			myDestination = tmp2.transform;
			
			//CRIA PATROL 1
			GameObject tmp3 = (GameObject)Instantiate(navDestiny,transform.position+vTmp,Quaternion.identity);
			tmp3.name = myCharClass.GetName()+characterID+" PatrolPoint1";
			myPatrolPoint1 = tmp3.transform;
			
			//CRIA PATROL 2
			GameObject tmp4 = (GameObject)Instantiate(navDestiny,transform.position+vTmp,Quaternion.identity);
			tmp4.name = myCharClass.GetName()+characterID+" PatrolPoint2";
			myPatrolPoint2 = tmp4.transform;
			
			// Forced because canMoveInScene is still false until CheckControl runs in the first
			// Update.
			GoToDestination(true);
			
			
			// Drop-off point for gathered resources; HandleVillagerJobs measures distance to it.
			resourceDestinyObj = GameObject.Find("NPC_GatherDestiny");
		}
	}
	
	// Update is called once per frame
	void Update () {
		// The order matters. CheckControl sets the flags every step reads. Inputs and NPC moves
		// set inputVertical and inputRun before movement and animation use them. The attack rating
		// is refreshed before the attack handlers run.
		CheckControl();
		LocalInputs();
		LocalNPCMove();//hero nao dá, só os npcs
		LocalMouseLook();
		LocalMovement();
		LocalAnimation();
		LocalJumpSound();
		LifeBar();
		
		Combat_HandleAttackRating();
		Combat_HandleHeroAttack();
		Combat_HandleDestinyFx();
		Combat_HandleNpcEnemies();
		Combat_HandleNpcAttack();
		Combat_HandleSendHit();
		
		HandleSelectedCharFX();
		HandleLifeBarRender();
		HandleVillagerJobs();
		HandleIdleCombatHero();
	
	}
	
	void OnDestroy(){
	}
	
	///ROTINAS DE RENDER (const)
	void ResetItemsRenders(){
		// Hides every equipment piece and its child renderers, so ChangeCharacterVisual can enable
		// only what is equipped.
		foreach(GameObject obj in objsArmors){
			ResetPerItem(obj);
		}
		foreach(GameObject obj in objsBoots){
			ResetPerItem(obj);
		}
		foreach(GameObject obj in objsGloves){
			ResetPerItem(obj);
		}
		foreach(GameObject obj in objsHelmets){
			ResetPerItem(obj);
		}
		foreach(GameObject obj in objsPants){
			ResetPerItem(obj);
		}
		foreach(GameObject obj in objsShields){
			ResetPerItem(obj);
		}
		foreach(GameObject obj in objsShoulders){
			ResetPerItem(obj);
		}
		foreach(GameObject obj in objsWeapons){
			ResetPerItem(obj);
		}
	}
	/// <summary>
	/// Null entries are skipped; both the object's own renderer and all child renderers are
	/// disabled.
	/// </summary>
	void ResetPerItem(GameObject objToReset){
		if(objToReset != null){
			if(objToReset.renderer != null){
				objToReset.renderer.enabled = false;
			}
			Renderer[] rdrs = objToReset.GetComponentsInChildren<Renderer>();
			foreach(Renderer rdr in rdrs){
				rdr.enabled = false;
			}
		}
	}
	/// <summary>
	/// Once dead, canMoveInScene stays false, which halts movement, navigation and most combat
	/// steps.
	/// </summary>
	void CheckControl(){
		if(!dead){
		myPlayer = true;
		canMoveInScene = true;
		}else{
		canMoveInScene = false;	
		}
	}
	
	/// <summary>
	/// The hero reads keys only while controlled, with no NPC selected and the mouse not active.
	/// Otherwise the movement and action inputs are zeroed so it stands still; inputMouseTurn keeps
	/// its value, but LocalMouseLook checks the same conditions.
	/// </summary>
	void LocalInputs(){
		if(canMoveInScene && myPlayer && iHero && !dead){
			//KEYBOARD MOVES
			if(iControl && SceneManager.instance.GetNpcSelected() == null && !GameManager.instance.mouseActive){
			inputMouseTurn = Input.GetAxis("Mouse X");
			inputVertical = Input.GetAxis("Vertical");
			inputHorizontal = Input.GetAxis("Horizontal");
			inputAttack = Input.GetKey(KeyCode.Mouse0);
			inputMagic = Input.GetKey(KeyCode.Mouse1);
			// GetKeyDown is true only in the frame the key goes down, so one press gives one jump.
			inputJump = Input.GetKeyDown(KeyCode.Space);
			inputRun = Input.GetKey(KeyCode.LeftShift);
			}else{
			inputVertical = 0;
			inputHorizontal = 0;
			inputAttack = false;
			inputMagic = false;
			inputJump = false;
			inputRun = false;
			}
			
		}
		
		// Backspace dismisses a controlled NPC: it is removed from the player's roster, its three
		// markers are destroyed, and then the object itself.
		if(iHero == false && iControl == true){
			if(Input.GetKeyDown(KeyCode.Backspace)){
			GameManager.instance.myGamePlayer.RemoveNpcCharacter(myCharClass);
			Destroy(myDestination.gameObject);
			Destroy(myPatrolPoint1.gameObject);
			Destroy(myPatrolPoint2.gameObject);
			KillMe();	
			}
		}
	}
	
	/// <summary>
	/// Chooses agent speed and synthetic inputs from the NPC's state and remaining path, because
	/// LocalAnimation reads inputVertical and inputRun for NPCs too. Beyond 1.4 times the stopping
	/// distance it runs, except on patrol. Between 1 and 1.4 times it walks, and inside that it
	/// stops. With a stopping distance of 2 it runs beyond 2.8 and walks between 2 and 2.8.
	/// </summary>
	void LocalNPCMove(){
		if(canMoveInScene && myPlayer && !iHero && !dead && myDestination !=null){
			if(navmesh.enabled){
				//GATHER RESOURCE
				if(myNpcCurrentState == NPCState.gatheringFood_Fruit){
					if(!fullOfResource){
					navmesh.speed = npcRunSpeed;
					inputVertical = 1;
					inputRun = true;
					}else{
					navmesh.speed = walkSpeed;
					inputVertical = 1;
					inputRun = false;
					}
				}else{
					if(navmesh.remainingDistance > navmesh.stoppingDistance*1.4f){
						if(myNpcCurrentState != NPCState.inPatrol && myNpcCurrentState != NPCState.following){
						navmesh.speed = npcRunSpeed;
						inputVertical = 1;
						inputRun = true;
						GoToDestination();
						}else if(myNpcCurrentState == NPCState.following){
						// Following re-targets the selected hero's position every frame while
						// moving.
						myDestination.position = SceneManager.instance.GetHeroSelected().GetMyCharControl().transform.position;
						navmesh.speed = npcRunSpeed;
						inputVertical = 1;
						inputRun = true;
						GoToDestination();
						}else{
						navmesh.speed = walkSpeed;
						inputVertical = 1;
						inputRun = false;
						GoToPatrol();
						}
					}else if(navmesh.remainingDistance > navmesh.stoppingDistance){
						if(myNpcCurrentState != NPCState.inPatrol && myNpcCurrentState != NPCState.following){
						navmesh.speed = walkSpeed;
						inputVertical = 1;
						inputRun = false;
						GoToDestination();
						}else if(myNpcCurrentState == NPCState.following){
						myDestination.position = SceneManager.instance.GetHeroSelected().GetMyCharControl().transform.position;
						inputVertical = 1;
						inputRun = false;
						GoToDestination();
						}else{
						navmesh.speed = walkSpeed;
						inputVertical = 1;
						inputRun = false;
						GoToPatrol();
						}
					}else{
						// Arrived: the agent stops and the synthetic inputs are cleared so the
						// idle clip plays.
						navmesh.Stop();
						inputVertical = 0;
						inputRun = false;
						
						// A follower stays within stoppingDistance + 0.5 of the hero and sets off
						// again once the hero moves beyond it.
						if(myNpcCurrentState == NPCState.following){
						myDestination.position = SceneManager.instance.GetHeroSelected().GetMyCharControl().transform.position;
						if(Vector3.Distance(myDestination.position,transform.position) > navmesh.stoppingDistance + 0.5f){
						navmesh.speed = walkSpeed;
						inputVertical = 1;
						inputRun = true;
						GoToDestination();
						}
						}
						
						// After the wait, the two points swap and the NPC heads to point 1, so it
						// paces back and forth between them.
						if(myNpcCurrentState == NPCState.inPatrol){
							if(patrolIdleTime > 0){
								patrolIdleTime -= Time.deltaTime;
								if(patrolIdleTime <= 0){
										patrolIdleTime = 2+UnityEngine.Random.Range(0,2);
										Vector3 tmp = myPatrolPoint1.position;
										myPatrolPoint1.position = myPatrolPoint2.position;
										myPatrolPoint2.position = tmp;
										GoToPatrol();
								}
							}
						}
					}
				}
			}else{
				// The agent is disabled while in attack range, see Combat_HandleNpcEnemies, so the
				// NPC stands still there.
				inputVertical = 0;
				inputRun = false;
			}
		}
	}
	
	///LOCAL INPUT AND RELATED
	void LocalMouseLook(){
		// Yaw from Mouse X; with turnSpeed 5, one axis unit turns 5 degrees in that frame.
		if(canMoveInScene && myPlayer && iHero && iControl & !dead && SceneManager.instance.GetNpcSelected() == null && !GameManager.instance.mouseActive){
			transform.Rotate(new Vector3(0,inputMouseTurn*turnSpeed,0));
		}
	}
	
	/// <summary>
	/// Hero-only movement through the CharacterController. Input is taken only on the ground; in
	/// the air moveDirection is kept, so horizontal momentum carries on while gravity builds.
	/// </summary>
	void LocalMovement(){
		if(canMoveInScene && myPlayer && iHero && !dead && SceneManager.instance.GetNpcSelected() == null){
			
			inAir = !controller.isGrounded;
			
			if(!inAir){
				if(iControl && !GameManager.instance.mouseActive){
				
					// A bow attack holds the hero in place; melee and no attack allow moving.
					if((attacking && myCharClass.GetWeaponEquipped().GetWeaponType() != WeaponType.bow) || !attacking){
					moveDirection = new Vector3(inputHorizontal,0,inputVertical);
					moveDirection *= walkSpeed;
					// Only the forward component is multiplied, so strafing and backing up stay at
					// walk speed.
					if(inputVertical > 0 && inputRun){
						moveDirection.z *= runSpeed;
					}
					if(inputJump){
						moveDirection.y = jumpSpeed;
					}
            			// Converts the input from the character's local axes into world space.
            			moveDirection = transform.TransformDirection(moveDirection);
					}else{
					moveDirection = Vector3.zero;
					}
				}else{
					moveDirection = Vector3.zero;
				}
			}else{
				//CAINDO!
				wasInAir = true;
			}
			
			// Gravity applies grounded too; the small downward move keeps the controller touching
			// the floor so isGrounded stays true. A jump starts at 14 and loses 40 per second.
			moveDirection.y -= gravity*Time.deltaTime;
        		controller.Move(moveDirection*Time.deltaTime);
		}
	}
	
	
	///LOCAL ANIMATION
	void LocalAnimation(){
		
		// Picks one base-layer clip each frame by priority: airborne, working at a resource,
		// carrying, then by input. inAir is only set by the hero's movement, so NPCs use the later
		// branches.
		if(canMoveInScene && myPlayer){
			if(inAir){
				charAnimation[anim_jump1].speed = 0.8f;
				charAnimation.CrossFade(anim_jump1);
			}else{
				if(gatheringFoodFruit && !fullOfResource && myNpcCurrentState != NPCState.inCombat){
					charAnimation[anim_gatheringFood].speed = 1;
					charAnimation.CrossFade(anim_gatheringFood);
				}else if(gatheringFoodFruit && fullOfResource && myNpcCurrentState != NPCState.inCombat){
					charAnimation[anim_walkingWithRes].speed = 1;
					charAnimation.CrossFade(anim_walkingWithRes);
				}else{
					if(inputVertical > 0 && inputRun){
					charAnimation[anim_cRun].speed = 1;
					charAnimation.CrossFade(anim_cRun);
					}else if(inputVertical < 0){
					// Walking backwards plays the walk clip at speed -1.
					charAnimation[anim_cWalk].speed = -1.0f;
					charAnimation.CrossFade(anim_cWalk);
					}else if(inputVertical == 0 && inputHorizontal > 0){
					charAnimation[anim_side].speed = 1;
					charAnimation.CrossFade(anim_side);
					}else if(inputVertical == 0 && inputHorizontal < 0){
					charAnimation[anim_side].speed = -1.0f;
					charAnimation.CrossFade(anim_side);
					}else if(inputVertical > 0){
					charAnimation[anim_cWalk].speed = 1;
					charAnimation.CrossFade(anim_cWalk);
					}else{
					charAnimation[anim_cIdle].speed = 1;
					charAnimation.CrossFade(anim_cIdle);
					}
				}
			}
		}else if(myPlayer){
			// Reached when canMoveInScene is false; a dead character plays the chosen death clip.
			if(!dead){
			charAnimation[anim_cIdle].speed = 2;
			charAnimation.CrossFade(anim_cIdle);
			}else{
			charAnimation[anim_cDead].speed = 1;
			charAnimation.CrossFade(anim_cDead);
			}
		}
	}
	
	
	//LOCAL SOUNDS
	void LocalJumpSound(){
		// The source is stopped first so the jump-start sound restarts even over a footstep.
		if(!dead && inputJump){
			audio.Stop();
			PlayJumpSound(SoundType.jumpStart);
		}
	}
	
	/// <summary>
	/// The clip is reassigned only when it differs; a landing also raises dust at both feet.
	/// </summary>
	void PlayJumpSound(SoundType sndType){
		if(audio.clip != SceneSounds.instance.GetSound(sndType)){
		audio.clip = SceneSounds.instance.GetSound(sndType);
		}
		audio.Play();
		if(sndType == SoundType.jumpEnd){
		SceneFx.instance.CreateStepDust(footLeft.position);
		SceneFx.instance.CreateStepDust(footRight.position);
		}
	}
	
	/// <summary>
	/// forceMove skips the alive and control checks, for the first move in Start.
	/// </summary>
	void GoToDestination(bool forceMove = false){
			if(!forceMove){
				if(!dead && myPlayer && canMoveInScene){
				navmesh.SetDestination(myDestination.position);
				}
			}else{
			navmesh.SetDestination(myDestination.position);
			}
	}
	
	/// <summary>
	/// Acts only in patrol state and always heads to point 1; LocalNPCMove swaps the points at each
	/// end.
	/// </summary>
	void GoToPatrol(){
			if(!dead && myPlayer && canMoveInScene && (myNpcCurrentState == NPCState.inPatrol)){
				navmesh.SetDestination(myPatrolPoint1.position);
			}
	}
	
	/// <summary>
	/// Scales the bar's x by the HP fraction; 30 of 60 HP with width 0.13 gives 0.065. The float
	/// cast makes the division fractional.
	/// </summary>
	void LifeBar(){
		if(!dead && myPlayer && myCharClass != null){
		if(showLifeRender){
			float largura = 0.13f;
			lifeRenderer.renderer.enabled = true;
			life3dSize = (float)myCharClass.GetHP()/myCharClass.GetMaxHP()*largura;
			lifeRenderer.localScale = new Vector3(life3dSize,lifeRenderer.localScale.y,lifeRenderer.localScale.z);
		}else{
			lifeRenderer.renderer.enabled = false;
		}}
		else if(lifeRenderer != null){
			lifeRenderer.renderer.enabled = false;
		}
	}
	
	/// <summary>
	/// Counts down lifeTimeShowing; the bar shows while it stays above zero.
	/// </summary>
	void HandleLifeBarRender(){
		if(lifeTimeShowing > 0){
		lifeTimeShowing -= Time.deltaTime;
		showLifeRender = true;
		}else{
		showLifeRender = false;
		}
	}
	/// <summary>
	/// true restores the normal clips. false picks combat clips: sword idle for hero1 and most
	/// types, bow idle for archers, and archers keep the normal walk and run.
	/// </summary>
	void HandleDefaultAnimation(bool normalAnim = true){
		if(normalAnim){
			anim_cIdle = anim_normalIdle1;
			anim_cRun = anim_normalRun1;
			anim_cWalk = anim_normalWalk1;
		}else{
			if(myCharClass.GetCharType() == CharacterType.hero1){
			anim_cIdle = anim_combatIdleSword;
			}else if(myCharClass.GetCharType() == CharacterType.archer){
			anim_cIdle = anim_combatIdleBow;
			}else{
			anim_cIdle = anim_combatIdleSword;
			}
			if(myCharClass.GetCharType() != CharacterType.archer){
			anim_cRun = anim_combatRun1;
			anim_cWalk = anim_combatWalk1;
			}
		}
	}
	
	/// <summary>
	/// While a controlled NPC is selected, each frame moves the selection marker to it and keeps
	/// its life bar up.
	/// </summary>
	void HandleSelectedCharFX(){
		if(!dead && iControl && myPlayer && canMoveInScene && !iHero){
		SceneManager.instance.SetSelectedCharFX(transform.position);
		lifeTimeShowing = 2;
		}
	}
	
	/// <summary>
	/// Food gathering in four phases: find a resource, walk to it, collect until full, then carry
	/// the load to the drop-off and deliver it. Combat suspends it.
	/// </summary>
	void HandleVillagerJobs(){
		if(!dead && myPlayer && canMoveInScene && myNpcCurrentState != NPCState.inCombat){
		int cId = 0;
		float lastDist = 9999;
			if(myNpcCurrentState == NPCState.gatheringFood_Fruit){
				if(jobObj == null){
					// Resource objects are found by the name Resource_ plus their index in
					// GetMapResources. The first one that has food and lies within 9999 units is
					// taken.
					foreach(MapResource mr in SceneManager.instance.GetMapResources()){
					if(mr.GetResources((int)Resource_Type.food) > 0){
					GameObject tmpRes = GameObject.Find("Resource_"+cId);
					float tmpDist = Vector3.Distance(transform.position,tmpRes.transform.position);
					if(tmpDist < lastDist){
					jobObj = tmpRes;
					break;
					}
					}
					cId += 1;
					}
				}else{
					// Not yet working and too far from the resource: hide the job props and walk
					// to it.
					if(!gatheringFoodFruit && !fullOfResource && Vector3.Distance(transform.position,jobObj.transform.position) > distanceToStartGathering){
					DisableNpcJobsItems();
					SetNewDestinationPos(jobObj.transform.position);
					}else if(gatheringFoodFruit && fullOfResource && Vector3.Distance(transform.position,resourceDestinyObj.transform.position) <= distanceToStartGathering){
					fullOfResource = false;
					gatheringFoodFruit = false;
					EnableNpcJobsItems(0);
					GameManager.instance.myGamePlayer.GiveResources(resourceGathered);
					SceneFx.instance.CreateResourceGatherTextFx(transform.position,"+"+maxGathering.ToString()+texts[0]);
					resourceGathered = new GameResources(0,0,0,0);
					}else if(resourceGathered.GetResources((int)Resource_Type.food) < maxGathering){
					EnableNpcJobsItems(1);
					gatheringFoodFruit = true;
					fullOfResource = false;
					currentTimeToNextRes += Time.deltaTime;
						if(currentTimeToNextRes >= timeToGatherNextResource){
						currentTimeToNextRes = 0;
						resourceGathered.GiveResourceQtd(resourceQtyGather,(int)Resource_Type.food);
						}
					}else{
					// Full: show job prop 0 and head for the drop-off.
					gatheringFoodFruit = true;
					fullOfResource = true;
					DisableNpcJobsItems();
					EnableNpcJobsItems(0);
					SetNewDestinationPos(resourceDestinyObj.transform.position);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Counts down the 4 seconds set by Combat_ChangeHeroCombatIdle, then restores the normal
	/// clips.
	/// </summary>
	void HandleIdleCombatHero(){
		if(timeToCombatIdle > 0){
		timeToCombatIdle -= Time.deltaTime;
			if(timeToCombatIdle <= 0){
			timeToCombatIdle = 0;
			HandleDefaultAnimation(true);
			}
		}
	}
	
	
	///ROTINAS CHAMADAS DE OUTROS (const)
	void ChangeNPCVisual(CharacterType t){
		if(t != CharacterType.hero1){
		int cId = UnityEngine.Random.Range(1,objsHairs.Length);
		objsHairs[cId].renderer.enabled = true;
		cId = UnityEngine.Random.Range(1,objsArmors.Length);
		objsArmors[cId].renderer.enabled = true;
		}
		ChangeCharacterVisual();
	}
	
	
	//ROTINAS DE SOM
	void PlaySound(int sndNr,int nr){
	AudioSource source;
	if(sndNr == 1){
	source = audio1;
	}else{
	source = audio2;
	}
		if(nr == 0){
			source.clip = myCharClass.GetSndWeaponSwing();
		}else if(nr == 1){
			source.clip = myCharClass.GetSndWeaponHit();
		}else if(nr == 2){
			source.clip = myCharClass.GetSndWeaponSwing2();
		}
		source.Play();
	}
	
	//NPC ROUTINES
	void DisableNpcJobsItems(){
	// Hides every job prop. Index 0 is shown while carrying, index 1 while working at the
	// resource.
	for(int i = 0; i < objsJobs.Length; i++){
		objsJobs[i].renderer.enabled = false;
		}
	}
	
	void EnableNpcJobsItems(int nr){
	objsJobs[nr].renderer.enabled = true;
	}
	
	void StopNpcJobActions(){
	gatheringFoodFruit = false;
	}
	
	void NpcCallChat(int msgType, NPCState cState){
	// A msgType other than 0, or a state not listed, keeps index 6.
	int msgNr = 6; //DONT USE
		if(msgType == 0){//UPDATE NPC STATE
			if(cState == NPCState.following){
			// Integer Range excludes its upper bound, so each pair's bound is one past its second line:
			// 11 or 12 for following. Combat gives 15 or 16. Combat lines are never shown.
			msgNr = UnityEngine.Random.Range(11,13);
			}else if(cState == NPCState.gatheringFood_Fruit){
			msgNr = UnityEngine.Random.Range(13,15);
			}else if(cState == NPCState.gatheringOre){
			msgNr = UnityEngine.Random.Range(13,15);
			}else if(cState == NPCState.guarding){
			msgNr = UnityEngine.Random.Range(7,9);
			}else if(cState == NPCState.idle){
			msgNr = UnityEngine.Random.Range(5,7);
			}else if(cState == NPCState.inCombat){
			msgNr = UnityEngine.Random.Range(15,17);
			}else if(cState == NPCState.inPatrol){
			msgNr = UnityEngine.Random.Range(9,11);
			}
		}
		if(cState != NPCState.inCombat){
		SceneFx.instance.CreateFollowText(gameObject.transform,texts[msgNr]);
		}
	}
	
	/////////////////// METODOS PUBLICOS
	public Character GetMyCharClass(){
		return myCharClass;
	}
	
	/// <summary>
	/// Hides all equipment, then enables the first equipped item per slot by item ID and moves it
	/// to mainBody's layer. Slots left empty get piece 1. hasHead is never set, so head 1 is always
	/// shown.
	/// </summary>
	public void ChangeCharacterVisual(){
	ResetItemsRenders();
	bool hasHelmet = false;
	bool hasHead = false;
	bool hasShoul = false;
	bool hasChest = false;
	bool hasPants = false;
	bool hasGlove = false;
	bool hasWeapon = false;
	bool hasShield = false;
	bool hasBoot = false;
	
	foreach(GameItem item in myCharClass.GetItemsEquipped()){
		if(item.GetItemType() == ItemType.weapon && !hasWeapon){
		objsWeapons[item.GetItemID()].renderer.enabled = true;
		objsWeapons[item.GetItemID()].layer = mainBody.gameObject.layer;
		hasWeapon = true;
		}else if(item.GetItemType() == ItemType.armor){
			if(item.GetArmorType() == ArmorType.helmet && !hasHelmet){
			objsHelmets[item.GetItemID()].renderer.enabled = true;
			objsHelmets[item.GetItemID()].layer = mainBody.gameObject.layer;
			hasHelmet = true;
			}else if(item.GetArmorType() == ArmorType.shoulder && !hasShoul){
			objsShoulders[item.GetItemID()].renderer.enabled = true;
			objsShoulders[item.GetItemID()].layer = mainBody.gameObject.layer;
			hasShoul = true;
			}else if(item.GetArmorType() == ArmorType.bodyArmor && !hasChest){
			objsArmors[item.GetItemID()].renderer.enabled = true;
			objsArmors[item.GetItemID()].layer = mainBody.gameObject.layer;
			hasChest = true;
			}else if(item.GetArmorType() == ArmorType.pants && !hasPants){
			objsPants[item.GetItemID()].renderer.enabled = true;
			objsPants[item.GetItemID()].layer = mainBody.gameObject.layer;
			hasPants = true;
			}else if(item.GetArmorType() == ArmorType.gloves && !hasGlove){
			objsGloves[item.GetItemID()].renderer.enabled = true;
			objsGloves[item.GetItemID()].layer = mainBody.gameObject.layer;
			hasGlove = true;
			}else if(item.GetArmorType() == ArmorType.shield && !hasShield){
			objsShields[item.GetItemID()].renderer.enabled = true;
			objsShields[item.GetItemID()].layer = mainBody.gameObject.layer;
			hasShield = true;
			}else if(item.GetArmorType() == ArmorType.boots && !hasBoot){
			objsBoots[item.GetItemID()].renderer.enabled = true;
			objsBoots[item.GetItemID()].layer = mainBody.gameObject.layer;
			hasBoot = true;
			}
		}
		}
	//TEST PARA O RESTO
	if(!hasHead){
	objsHeads[1].renderer.enabled = true;
	objsHeads[1].layer = mainBody.gameObject.layer;
	}
	if(!hasChest){
	objsArmors[1].renderer.enabled = true;
	objsArmors[1].layer = mainBody.gameObject.layer;
	}
	if(!hasPants){
	objsPants[1].renderer.enabled = true;
	objsPants[1].layer = mainBody.gameObject.layer;
	}
	if(!hasGlove){
	objsGloves[1].renderer.enabled = true;
	objsGloves[1].layer = mainBody.gameObject.layer;
	}
	if(!hasBoot){
	objsBoots[1].renderer.enabled = true;
	objsBoots[1].layer = mainBody.gameObject.layer;
	}
	}
	
	
	public void CheckStep(int side){ //0 - ambos / 1 - esquerda / 2 - direita
		if(side != 0){
			// Picks grass1 or grass2 at random for a single footstep. Side 0 means a landing,
			// which plays the jump-end sound and dust.
			int cId = UnityEngine.Random.Range((int)SoundType.grass1,(int)SoundType.grass3);
			audio.volume = 0.2f;
			SoundType st = (SoundType)cId;
			if(audio.clip != SceneSounds.instance.GetSound(st)){
			audio.clip = SceneSounds.instance.GetSound(st);
			}
			audio.Play();
		}else{
		PlayJumpSound(SoundType.jumpEnd);
		}
		
		// A ray straight down finds what the character stands on; dust appears only on the path
		// tag.
		RaycastHit hit;
        	// Does the ray intersect any objects
        	if (Physics.Raycast(transform.position, -Vector3.up, out hit)){
            	if(hit.transform.tag == GameManager.instance.GetTagPath()){
				if(side == 1){
					SceneFx.instance.CreateStepDust(footLeft.position);
				}else if(side == 2){
					SceneFx.instance.CreateStepDust(footRight.position);
				}else{
					SceneFx.instance.CreateStepDust(footLeft.position);
					SceneFx.instance.CreateStepDust(footRight.position);
				}
			}

		}
	}

	public void SetMyID(int newID){
		characterID = newID;
	}
	
	public bool GetInAir(){
		return inAir;
	}
	
	public int GetID(){
		return characterID;
	}
	
	public NPCState GetCurrentNpcState(){
		return myNpcCurrentState;
	}

	//// BEHAVIOR ROUTINES ///////
	///NAVMESH METHODS
	public void SetNewDestinationPos(Vector3 pos){
		myDestination.position = pos;
		GoToDestination();
	}
	
	public void SetControllable(bool c){
		iControl = c;
	}
	
	/// <summary>
	/// Moves audio listening from the main camera to this character and puts mainBody on layer 10.
	/// ChangeCharacterVisual runs afterwards so equipped pieces copy that layer.
	/// </summary>
	public void ActivateHeroMode(bool b){
		iHero = b;
		if(b){
			SceneManager.instance.SetHeroSelected(myCharClass);
			gameObject.AddComponent<AudioListener>();
			audio.volume = 0.2f;
			Camera.main.GetComponent<AudioListener>().enabled = false;
			mainBody.gameObject.layer = 10;
			SetCameraToThisChar();
			ChangeCharacterVisual();
		}else{
			Destroy(gameObject.GetComponent<AudioListener>());
		}
	}
	
	public void KillMe(){
		// Destroy takes effect at the end of the frame, so the listener lookup below still finds
		// the component.
		Destroy(gameObject);
		AudioListener al = GetComponent<AudioListener>();
		if(al != null){
			Destroy(al);
		}
	}
	
	/// <summary>
	/// Also builds the visual, so the equipment arrays must be assigned by then.
	/// </summary>
	public void SetThisCharClass(Character c){
		myCharClass = c;
		ChangeNPCVisual(myCharClass.GetCharType());
	}
	
	public void SetCameraToThisChar(){
		Camera.main.GetComponent<SceneCam>().SetTarget(transform);
	}
	
	public void SetMyTag(string newTag){
		tag = newTag;
	}
	
	public bool CheckIfAlive(){
		bool a = true;
		if(myCharClass.GetHP() <= 0){
		a = false;	
		}
		return a;
	}
	/// <summary>
	/// Gathering states unequip the weapon. Other states clear the job props and stop gathering,
	/// then re-equip the weapon. Each change is announced with a chat line.
	/// </summary>
	public void SetNpcState(NPCState newState){
		myNpcLastState = myNpcCurrentState;
		myNpcCurrentState = newState;
		if(newState == NPCState.gatheringFood_Fruit || newState == NPCState.gatheringOre){
		myCharClass.RemoveNpcWeaponEquipped();	
		}else{
		DisableNpcJobsItems();
		StopNpcJobActions();	
		myCharClass.EquipNpcWeaponFromInventory();
		}
		NpcCallChat(0,newState);
	}
	
	/// <summary>
	/// Point 1 is the ordered position and point 2 is where the NPC stands now, so the swaps make
	/// it pace between them.
	/// </summary>
	public void SetPatrolOrder(Vector3 pos){
		myPatrolPoint1.position = pos;
		myPatrolPoint2.position = transform.position;
		GoToPatrol();
	}
	
	/// <summary>
	/// Targets where the selected hero stands now; LocalNPCMove keeps updating the target while
	/// following.
	/// </summary>
	public void SetFollowOrder(Vector3 pos){
		myDestination.position = SceneManager.instance.GetHeroSelected().GetMyCharControl().transform.position;
		navmesh.speed = npcRunSpeed;
		GoToDestination();
	}
	
	/// <summary>
	/// The NPC's own position becomes the target, which ends its current path.
	/// </summary>
	public void SetStopOrder(){
		myDestination.position = transform.position;
		GoToDestination();
	}
	
	public void CameraInventoryMode(bool turn){
		//CONFIGURA CAMERA E LUZ PARA INVENTÁRIO
		Camera cam = GetComponentInChildren<Camera>();
		Light light = GetComponentInChildren<Light>();
		light.enabled = turn;
		cam.enabled = turn;
	}
	
	/// COMBAT CONTROL ///
	///SE UM PERSONAGEM CHEGOU PERTO
	void Combat_ReceiveTriggeredChar(CharacterControl cc){
		string ccTag = cc.transform.tag;
		if(!dead && enemyTriggered == null && !iHero){
			bool newEnemy = false;
			if(tag != ccTag){
				if(tag == GameManager.instance.GetTagMonster()){
					if(ccTag == GameManager.instance.GetTagHero() || ccTag == GameManager.instance.GetTagCharacter()){
					newEnemy = true;
					}
				}else if(tag == GameManager.instance.GetTagHero()){
					if(ccTag == GameManager.instance.GetTagMonster()){
					newEnemy = true;
					}
				}else if(tag == GameManager.instance.GetTagCharacter()){
					if(ccTag == GameManager.instance.GetTagMonster()){
					newEnemy = true;
					}
				}
			}
			
			if(newEnemy){
			HandleDefaultAnimation(false);
			enemyTriggered = cc;
			navmesh.speed = npcRunSpeed;
			if(myNpcCurrentState != NPCState.inCombat){
			myNpcLastState = myNpcCurrentState;
			myNpcCurrentState = NPCState.inCombat;
			
			myCharClass.EquipNpcWeaponFromInventory();
			DisableNpcJobsItems();
			StopNpcJobActions();
			
			NpcCallChat(0,NPCState.inCombat);
			}
			}
		}else if(!dead && iHero && ccTag == GameManager.instance.GetTagMonster()){
		Combat_ChangeHeroCombatIdle();
		}
	}
	
	/// <summary>
	/// Chases the enemy while farther than the attack distance. In range it disables the agent,
	/// faces the enemy and sets attacking. With no enemy it restores the pre-combat state and goes
	/// back to its job.
	/// </summary>
	void Combat_HandleNpcEnemies(){
		if(!dead && myPlayer && canMoveInScene && !iHero){
			if(enemyTriggered != null){
				
				if(myCharClass.GetCharType() == CharacterType.archer){
				distanceToAttack = distanceForArchers;
				}else{
				distanceToAttack = 2;
				}
				
				if(Vector3.Distance(enemyTriggered.transform.position,transform.position) > distanceToAttack){
					Debug.Log("Distance: "+Vector3.Distance(enemyTriggered.transform.position,transform.position));
					if(!navmesh.enabled){
					navmesh.enabled = true;
					}
					attacking = false;
					SetNewDestinationPos(enemyTriggered.transform.position);
					}else{
						if(navmesh.enabled){
						navmesh.enabled = false;
						}
						attacking = true;
						Debug.Log("Looking in "+Time.time);
						transform.LookAt(enemyTriggered.transform);
					}
			}else{
				if(!navmesh.enabled){
				navmesh.enabled = true;
				}
				HandleDefaultAnimation(true);
				if(myNpcCurrentState == NPCState.inCombat){
				myNpcCurrentState = myNpcLastState;
				if(myNpcCurrentState == NPCState.gatheringOre || myNpcCurrentState == NPCState.gatheringFood_Fruit){
				SetNewDestinationPos(jobObj.transform.position);
				}
				}
				
				// Runs every frame while no enemy is set.
				myCharClass.RemoveNpcWeaponEquipped();
			}
		}
	}
	
	/// <summary>
	/// NPC attack loop. Each attack resets the cooldown to attackRating plus a random extra. With
	/// attackRating 0.8, melee waits 0.8 to 2.8 seconds and archers 0.8 to 2.3.
	/// </summary>
	void Combat_HandleNpcAttack(){
	if(!dead && myPlayer && canMoveInScene && attacking && enemyTriggered != null){
		if(!enemyTriggered.CheckIfAlive()){
			enemyTriggered = null;
			return;
		}
	if(cAttackRating <= 0 && attackAnimTime <= 0){
		// An archer fires only when a ray straight ahead hits something within 100 units.
		if(myCharClass.GetCharType() == CharacterType.archer){
			RaycastHit hit;
	        	if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hit,100)){
				attackSent = true;
				cAttackRating = attackRating+UnityEngine.Random.Range(0,1.5f);
				PlaySound(1,0);
				Combat_CallAttackAnimation();
				}else{
				// With nothing hit straight ahead, the archer's attack range is halved and the
				// archer moves in closer next frame. The range is never restored.
				distanceForArchers /= 2;
				}
		}else{
		attackSent = true;
		cAttackRating = attackRating+UnityEngine.Random.Range(0,2.0f);
		PlaySound(1,0);
		Combat_CallAttackAnimation();
		}
	}
	// The cooldown only counts down while this guard holds.
	cAttackRating -= Time.deltaTime;
	}
	}
	/// <summary>
	/// The hero attacks on the left mouse button with a fixed cooldown of attackRating and no
	/// random extra; it must be grounded and not already attacking.
	/// </summary>
	void Combat_HandleHeroAttack(){
		if(canMoveInScene && myPlayer && iHero && !dead && SceneManager.instance.GetNpcSelected() == null && !GameManager.instance.mouseActive){
			if(inputAttack && !attacking && cAttackRating <= 0 && !inAir){
				attacking = true;
				attackSent = true;
				cAttackRating = attackRating;
				PlaySound(1,0);
				Combat_ChangeHeroCombatIdle();
				Combat_CallAttackAnimation();
			}
		if(cAttackRating > 0){
				cAttackRating -= Time.deltaTime;
			}
		}
	}
	/// <summary>
	/// Chooses the clip by weapon. A sword also turns on the weapon trail sized by the weapon; bow
	/// and unarmed use their own clips.
	/// </summary>
	void Combat_CallAttackAnimation(){
		if(myPlayer && !dead){
			if(myCharClass.GetWeaponEquipped().GetWeaponType() == WeaponType.bow){
			anim_cAttackAnim = anim_bowAtk;
			}else if(myCharClass.GetWeaponEquipped().GetWeaponType() == WeaponType.sword){
			weaponMount.GetComponent<MeleeWeaponTrail>().TurnEmit(true,myCharClass.GetWeaponEquipped().GetWeaponSize());
			anim_cAttackAnim = anim_1hAttack1;
			}else{
			anim_cAttackAnim = anim_unarmedAtk;
			}
			// Starts the countdown that Combat_HandleSendHit uses to time the hit and the end of
			// the attack.
			attackAnimTime = charAnimation[anim_cAttackAnim].length; ///duração da animação
			charAnimation[anim_cAttackAnim].speed = 1.0f;
			charAnimation.CrossFade(anim_cAttackAnim);
		}
	}
	/// <summary>
	/// For a 1.2 second clip the hit check runs once at 0.6 seconds left. At zero the trail is
	/// turned off and all attack flags clear, which allows the next attack.
	/// </summary>
	void Combat_HandleSendHit(){
	if(myPlayer && !dead && attacking && attackSent && attackAnimTime > 0){
		attackAnimTime -= Time.deltaTime;
		if(attackAnimTime <= charAnimation[anim_cAttackAnim].length/2 && !attackHitSent){
			if(myCharClass.GetWeaponEquipped().GetWeaponType() == WeaponType.bow){
			Combat_CheckBowAttackHit();
			}else{
			Combat_CheckAttackHit();
			}
		attackHitSent = true;
		}
		if(attackAnimTime <= 0){
			weaponMount.GetComponent<MeleeWeaponTrail>().TurnEmit(false,WeaponSize.shortWeapon);
			attackAnimTime = 0;
			attackSent = false;
			attacking = false;
			attackHitSent = false;
		}
	}
	}
	public void Combat_CheckAttackHit(){
		RaycastHit hit;
        	// Does the ray intersect any objects
        	if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hit,hitMaxDistance)){
				Debug.DrawLine(hit.point,transform.position);
            	if(Combat_CheckAnEnemyTag(hit.transform.tag)){
					//aqui mandaria a função do personagem receber dano (dano recebido tem q ser calculado aqui)
					int normalDamage = myCharClass.GetNormalDamage()+UnityEngine.Random.Range(-2,2);
					if(normalDamage <= 0){
					normalDamage = 1;
					}
					targetHit = hit.transform.GetComponent<CharacterControl>();
					if(targetHit.GetMyCharClass().GetHP() > 0){
					targetDamage = normalDamage;
					Combat_SendTheDamage();
					}
            	}
        	}
	}
	/// <summary>
	/// An arrow is spawned on every shot, but damage applies only if the ray hits an enemy within
	/// hitMaxFromDistance.
	/// </summary>
	public void Combat_CheckBowAttackHit(){
	GameObject arrow = (GameObject)Instantiate(arrowObj,weaponMount.transform.position,transform.rotation);
	PlaySound(2,2);
	RaycastHit hit;
        	// Does the ray intersect any objects
        	if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hit,hitMaxFromDistance)){
            	if(Combat_CheckAnEnemyTag(hit.transform.tag)){
					//aqui mandaria a função do personagem receber dano (dano recebido tem q ser calculado aqui)
					int normalDamage = myCharClass.GetNormalDamage()+UnityEngine.Random.Range(-2,2);
					if(normalDamage <= 0){
					normalDamage = 1;
					}
					targetHit = hit.transform.GetComponent<CharacterControl>();
					if(targetHit.GetMyCharClass().GetHP() > 0){
					targetDamage = normalDamage;
					// Travel time: a hit at 17.5 units arrives after 0.5 seconds. The arrow is
					// told 0.4 seconds so it ends just before the damage.
					float dst = hit.distance/35; //35 é a velocidade da flecha
					arrow.GetComponent<ArrowMove>().SetNewTime(dst-0.1f);
					Invoke("Combat_SendTheDamage",dst);
					}
            	}
        	}
	}
	/// <summary>
	/// Uses whatever targetHit and targetDamage hold when it runs, including after an arrow's
	/// delay.
	/// </summary>
	private void Combat_SendTheDamage(){
	targetHit.Combat_ReceiveHitByCharacter(this,targetDamage,0);
	PlaySound(2,1);
	}
	/// <summary>
	/// Runs once, when HP first drops to zero or below. Integer Random.Range(0, Length-1) picks
	/// death clip index 0 or 1. The body stays for timeToRemove3DBody, and the last attacker gets
	/// this character's XP.
	/// </summary>
	private void Combat_CheckDeath(){
		if(!dead && myCharClass.GetHP() <= 0){
		int deadAnimId = UnityEngine.Random.Range(0,anim_deads.Length-1);
		anim_cDead = anim_deads[deadAnimId];
		dead = true;
		canMoveInScene = false;
		if(navmesh != null){
		navmesh.enabled = false;
		}
		Destroy(controller);
		Destroy(camPlayer);
		Destroy(camLight);
		
		Invoke("KillMe",timeToRemove3DBody);
		lastHitByCharacter.ReceiveXP(myCharClass.GetXPGiver());
		// The upper bound is exclusive, so humanDeath1 or humanDeath2 is picked.
		int cId = UnityEngine.Random.Range((int)SoundType.humanDeath1,(int)SoundType.humanDeath3);
		audio.clip = SceneSounds.instance.GetSound((SoundType)cId);
		audio.volume = 1.0f;
		audio.Play();
		SceneFx.instance.CreateBloodFx2(mainBody.transform.position);
		
		dead = true;

		    // The character is taken off the list that matches its tag.
		    if(tag == GameManager.instance.GetTagMonster()){
			GameManager.instance.enemyList.RemoveEnemyCharacter(myCharClass);
		    }else if(tag == GameManager.instance.GetTagCharacter()){
			GameManager.instance.myGamePlayer.RemoveNpcCharacter(myCharClass);
		    }else if(tag == GameManager.instance.GetTagHero()){
			GameManager.instance.myGamePlayer.RemoveHeroCharacter(myCharClass);
		    }
		  
		if(myDestination != null){
		Destroy(myDestination.gameObject);//DESTROI CAMINHO
		}
		if(myPatrolPoint1 != null){
		Destroy(myPatrolPoint1.gameObject);//DESTROI PATROL 1
		}
		if(myPatrolPoint2 != null){
		Destroy(myPatrolPoint2.gameObject);//DESTROI PATROL 2
		}
		}
	}
	
	/// <summary>
	/// Same tag rules as Combat_ReceiveTriggeredChar: monsters against heroes and characters, never
	/// the same tag.
	/// </summary>
	bool Combat_CheckAnEnemyTag(string tagReceived){
	bool b = false;
		if(tag != tagReceived){
			if(tag == GameManager.instance.GetTagMonster()){
				if(tagReceived == GameManager.instance.GetTagHero() || 
				tagReceived == GameManager.instance.GetTagCharacter()){
				b = true;
				}
			}else if(tag == GameManager.instance.GetTagHero() || 
				tag == GameManager.instance.GetTagCharacter()){
				if(tagReceived == GameManager.instance.GetTagMonster()){
				b = true;
				}
			}
		}
	return b;
	}
	
	//HELPER
	void Combat_ChangeHeroCombatIdle(){
		// The hero keeps combat clips for 4 seconds after its last attack or enemy contact.
		timeToCombatIdle = 4;
		HandleDefaultAnimation(false);
	}
	
	/// <summary>
	/// The marker is shown only for a selected controlled NPC that is still moving; in every other
	/// case it is hidden.
	/// </summary>
	void Combat_HandleDestinyFx(){
		if(!dead && navmesh != null){
		if(canMoveInScene && myPlayer && iControl && !iHero && navmesh.enabled){
			if(navmesh.remainingDistance > navmesh.stoppingDistance){
			myDestination.SendMessage("ChangeVisual",true);
			}else{
			myDestination.SendMessage("ChangeVisual",false);
			}
		}else{
		myDestination.SendMessage("ChangeVisual",false);
		}
		}
	}
	
	void Combat_HandleAttackRating(){
		// Attribute 1 shortens the cooldown: 10 gives 0.8 seconds, 25 gives 0.5, 50 gives 0, and
		// above 50 the value goes negative.
		attackRating = 1.0f - myCharClass.GetAttribute(1)/50.0f;
	}

	///NORMAL ACTIONS
	public void Combat_ReceiveHitByCharacter(CharacterControl attackerCC, int normalDamage = 0, int magicDamage = 0){
	lifeTimeShowing = 2;
		if(enemyTriggered == null){
		enemyTriggered = attackerCC;
		}
		lastHitByCharacter = attackerCC.myCharClass;
		int finalDamage = myCharClass.ReceiveDamage(normalDamage);
		SceneFx.instance.CreateBloodFx(transform.position);
		SceneFx.instance.CreateHitFx(transform.position);
		SceneFx.instance.CreateHitTextFx(transform.position,finalDamage.ToString());
		// Picks voiceImpact1 or voiceImpact2; the upper bound is exclusive.
		int cId = UnityEngine.Random.Range((int)SoundType.voiceImpact1,(int)SoundType.voiceImpact3);
		audio.clip = SceneSounds.instance.GetSound((SoundType)cId);
		audio.Play();
		Combat_CheckDeath();
	}
	
	public float Combat_GetAttackRating(){
	return attackRating;	
	}
}
