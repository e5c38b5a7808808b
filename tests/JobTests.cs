/*
 * xUnit facts that each work on the scene the SceneTest base sets up. They advance it with text
 * commands given to Run or with direct Loop.Frame calls. They then check the results through the
 * game's managers and through what the engine classes record, such as GUI.labels and
 * AudioSource.played. Inputs set in one Run stay in force for later Runs within the same fact, so
 * each check depends on everything run before it in that fact.
 */
using System.Linq;
using UnityEngine;
using Xunit;

//One test a job of the scene, through the project's own classes as the example joins them
public class JobTests : SceneTest {

	static int Food(){
		return GameManager.instance.myGamePlayer.GetResourceType((int)Resource_Type.food);
	}

	[Fact]
	public void FirstRunSavesTheSettingsALaterRunLoadsThemAndTheVersionShows(){
		// PlayerPrefs.GetInt is passed as a method group, so the four keys are read in the listed
		// order and compared with 1, 0, 1, 1 element by element.
		Assert.Equal(new[]{1, 0, 1, 1}, new[]{"firstPlay", "language", "resolution", "specialCamFx"}.Select(PlayerPrefs.GetInt));
		PlayerPrefs.SetInt("language", 1);
		PlayerPrefs.SetInt("specialCamFx", 0);
		Start(null);
		Assert.Equal(1, GameManager.instance.language);
		Assert.Equal(0, GameManager.instance.specialCamFx);

		GameManager first = GameManager.instance;
		GameObject second = new GameObject("GameManager");
		second.AddComponent<GameManager>();
		Loop.Frame();
		// The overloaded == on Object treats a destroyed object as null, so this holds once the
		// queued Destroy has run during Loop.Frame, even though the variable still holds the
		// reference.
		Assert.True(second == null);
		Assert.Same(first, GameManager.instance);
		// GUI.labels records each label as its text, then " at " and the rectangle as (x, y,
		// width, height).
		Assert.Contains("v0.0.3a at (462, 738, 100, 30)", GUI.labels);
	}

	[Fact]
	public void TheHeroTakesNoInputWhileTheMouseIsActiveOrAnNpcIsSelected(){
		Run("mouse on", "input Vertical 1", "frames 30");
		Assert.True(Screen.showCursor);
		Assert.False(Screen.lockCursor);
		// The third argument is a precision in decimal places, so any z that rounds to 0.00
		// passes.
		Assert.Equal(0, hero.transform.position.z, 2);
		Run("mouse off", "select Villager 0", "frames 30");
		Assert.False(Screen.showCursor);
		Assert.True(Screen.lockCursor);
		Assert.Equal(0, hero.transform.position.z, 2);
		// With nothing selected, the Vertical input from the first Run finally moves the hero 1
		// unit along z in 30 frames.
		Run("select none", "frames 30");
		Assert.Equal(1, hero.transform.position.z, 2);
	}

	[Fact]
	public void RostersTagTheCharactersAndGiveTheLowestFreeIds(){
		GamePlayer player = GameManager.instance.myGamePlayer;
		GameMonsters monsters = GameManager.instance.enemyList;
		Assert.Equal("Hero", hero.tag);
		Assert.Same(hero.transform, Camera.main.GetComponent<SceneCam>().target);
		Assert.NotNull(hero.GetComponent<AudioListener>());
		Assert.False(Camera.main.GetComponent<AudioListener>().enabled);
		Assert.Equal(hero.GetMyCharClass(), player.GetHeroCharacter(0));
		Assert.Equal(new[]{0, 1, 2}, player.GetNpcCharactersList().Select(c => c.GetID()));
		Assert.Equal("Character", Char("Warrior 1").tag);
		Assert.Equal(new[]{0, 1}, monsters.GetEnemiesList().Select(c => c.GetID()));
		Assert.Equal("Monster", Char("Bandit 1").tag);
		Assert.Equal(-1, player.GetNpcCharacter(7).GetID());

		// Freeing ID 1 leaves 0 and 2, so the archer appended next must take 1, the lowest free
		// ID, even though it sits last in the list.
		player.RemoveNpcCharacter(player.GetNpcCharacter(1));
		Assert.Equal(21, player.GetResourceType((int)Resource_Type.beds));
		GameObject newChar = (GameObject)Object.Instantiate(SceneManager.instance.characterPrefab, Vector3.zero, Quaternion.identity);
		player.AddCharacter(CharacterType.archer, newChar.GetComponent<CharacterControl>());
		Assert.Equal(1, player.GetNpcCharactersList().Last().GetID());

		// The same rule holds for monsters: with IDs 0 and 1 taken, freeing 0 makes the next
		// monster take 0, and the added clone is tagged Monster.
		monsters.RemoveEnemyCharacter(monsters.GetEnemyCharacter(0));
		newChar = (GameObject)Object.Instantiate(SceneManager.instance.characterPrefab, Vector3.zero, Quaternion.identity);
		monsters.AddMonster(CharacterType.monster, newChar.GetComponent<CharacterControl>());
		Assert.Equal("Monster", newChar.tag);
		Assert.Equal(0, monsters.GetEnemiesList().Last().GetID());
		player.RemoveHeroCharacter(hero.GetMyCharClass());
		Assert.Equal(0, player.GetHeroesCharactersLength());
	}

	[Fact]
	public void EquippingSwapsBySlotRecomputesAndShowsTheParts(){
		Character c = hero.GetMyCharClass();
		Run("equip 1");
		Assert.Equal(2 + 16, c.GetNormalDamage());
		Assert.True(hero.objsWeapons[2].renderer.enabled);
		Run("equip 0");
		// After "equip 0" only the Worker Hammer is held, four items sit in the inventory and only
		// objsWeapons[1] is shown, so the new weapon replaced the old one rather than joining it.
		Assert.Equal(new[]{"Worker Hammer"}, c.GetItemsEquipped().Select(i => i.GetName()));
		Assert.Equal(new[]{"Light Shield", "Light Iron Shield", "Short Bow", "Long Sword"}, c.GetItemsInventory().Select(i => i.GetName()));
		Assert.Equal(2 + 4, c.GetNormalDamage());
		Assert.True(hero.objsWeapons[1].renderer.enabled);
		Assert.False(hero.objsWeapons[2].renderer.enabled);
		Run("equip 1");
		Assert.Equal(2 + 2, c.GetNormalDefense());
		Assert.True(hero.objsShields[2].renderer.enabled);
		Run("unequip 1");
		Assert.Equal(2, c.GetNormalDefense());
		Assert.False(hero.objsShields[2].renderer.enabled);
		Assert.Equal(4, c.GetItemsInventory().Count);
	}

	[Fact]
	public void TheHeroWalksRunsJumpsTurnsAndSteps(){
		Run("input Vertical 1", "frames 30");
		Assert.Equal(1, hero.transform.position.z, 2);
		// Holding LeftShift for 30 more frames takes the hero from z 1 to 5, four times the 1 unit
		// a walk covers in 30 frames.
		Run("input LeftShift 1", "frames 30");
		Assert.Equal(5, hero.transform.position.z, 2);
		Run("input Vertical 0", "input LeftShift 0", "input Space 1", "frames 5");
		Assert.True(hero.transform.position.y > 0);
		Assert.Equal("e_jump", hero.charAnimation.playing);
		Assert.Contains("jumpStart", AudioSource.played);
		Run("input Space 0", "frames 40", "anim FootTouchGround 0");
		Assert.Equal(0, hero.transform.position.y);
		Assert.Contains("jumpEnd", AudioSource.played);
		Assert.Equal(4, Count("StepDust(Clone)"));
		// Clearing the record first lets this one FootTouchGround event be checked alone. It must
		// play a single grass sound and add one step dust, counted by the "(Clone)" suffix
		// Instantiate adds, taking the count from 4 to 5.
		AudioSource.played.Clear();
		Run("anim FootTouchGround 1");
		Assert.Single(AudioSource.played, s => s == "grass1" || s == "grass2");
		Assert.Equal(5, Count("StepDust(Clone)"));

		// Mouse X at 2 for 9 frames turns the hero 90 degrees, 10 per frame on average, so the
		// next 30 walking frames move it 1 unit along x instead of z.
		Run("input Mouse X 2", "frames 9", "input Mouse X 0", "input Vertical 1", "frames 30");
		Assert.Equal(90, hero.transform.eulerAngles.y, 2);
		Assert.Equal(1, hero.transform.position.x, 2);
	}

	[Fact]
	public void TheHeroKillsABanditWithTheSwordAndGainsItsXp(){
		CharacterControl bandit = Char("Bandit 0");
		Run("equip 1", "input Vertical 1", "input LeftShift 1", "frames 170", "input Vertical 0", "input LeftShift 0", "frames 30");
		Assert.Equal("inCombat", bandit.GetCurrentNpcState().ToString());
		Assert.Equal("w_ready_to_action", hero.charAnimation.playing);
		Run("input Mouse0 1", "frames 2");
		MeleeWeaponTrail trail = hero.weaponMount.GetComponent<MeleeWeaponTrail>();
		Assert.True(trail.emit);
		Assert.Equal(WeaponSize.longWeapon, trail.emitSize);
		Run("input Mouse0 0", "frames 30");
		Assert.False(trail.emit);

		Character banditChar = bandit.GetMyCharClass();
		Assert.Equal(0, banditChar.GetHP());
		Assert.StartsWith("w_death", bandit.charAnimation.playing);
		Assert.Contains(AudioSource.played, s => s.StartsWith("humanDeath"));
		Assert.Equal(1, Count("BloodPool2(Clone)"));
		// The hero's XP must equal the bandit's XPGiver value, and the same amount must appear as
		// a "+n XP" text.
		Assert.Equal(banditChar.GetXPGiver(), hero.GetMyCharClass().GetXP());
		Assert.Contains("+" + banditChar.GetXPGiver() + " XP", Texts());
		Assert.Equal(new[]{1}, GameManager.instance.enemyList.GetEnemiesList().Select(c => c.GetID()));
		Assert.Null(GameObject.Find("Bandit0 Destination"));
		Run("frames 600");
		Assert.True(bandit == null);
	}

	[Fact]
	public void ArrowsFlyAndHurtWhatIsAheadAfterTheirFlightAndTheHitBanditFightsBack(){
		CharacterControl bandit = Char("Bandit 0");
		// Sixteen frames after release the arrow is still flying and the bandit still has 14 HP;
		// the hit only lands within the next 20 frames, by which time the arrow is gone.
		Run("equip 4", "goto Bandit 0 0 22", "frames 120", "input Mouse0 1", "frames 1", "input Mouse0 0", "frames 16");
		Assert.Equal(1, Count("Arrow(Clone)"));
		Assert.Equal(14, bandit.GetMyCharClass().GetHP());
		Run("frames 20");
		Assert.Equal(0, Count("Arrow(Clone)"));
		int hp = bandit.GetMyCharClass().GetHP();
		// 14 - (2 + 6 + 1 - 2) is 7 and 14 - (2 + 6 - 2 - 2) is 10, so any HP from 7 to 10 passes.
		// The shown text must be the damage, 14 minus that HP.
		Assert.InRange(hp, 14 - (2 + 6 + 1 - 2), 14 - (2 + 6 - 2 - 2));
		Assert.Contains((14 - hp).ToString(), Texts());
		Assert.Equal(1, Count("BloodPool(Clone)"));
		Assert.True(bandit.lifeRenderer.renderer.enabled);
		// The life bar's x scale is 0.13 times the HP fraction, for example 0.065 at 7 of 14 HP,
		// checked to 4 decimal places.
		Assert.Equal(0.13f * hp / 14, bandit.lifeRenderer.localScale.x, 4);
		//The life bar faces the camera, which stands behind the hero
		Assert.Equal(180, bandit.lifeRenderer.parent.eulerAngles.y, 0);
		float z = bandit.transform.position.z;
		Run("frames 30");
		Assert.True(bandit.transform.position.z < z - 2);

		//An arrow that hits nothing removes itself after 2 s
		Run("goto Bandit 0 30 30", "frames 300", "input Mouse0 1", "frames 1", "input Mouse0 0", "frames 30");
		Assert.Equal(1, Count("Arrow(Clone)"));
		Run("frames 50");
		Assert.Equal(0, Count("Arrow(Clone)"));
	}

	[Fact]
	public void EnoughXpLevelsTheHeroUpOverSeveralLevelsInOneAward(){
		Character c = hero.GetMyCharClass();
		// The 5 damage comes first, so HP equal to its maximum afterwards shows that levelling up
		// refills it. The 35 XP leaves 5 unspent once level 3 is reached.
		c.ReceiveDamage(5);
		c.ReceiveXP(35);
		Assert.Equal(3, c.GetLevel());
		Assert.Equal(5, c.GetXP());
		Assert.Equal(3, c.GetLevelUpPoints());
		Assert.Equal(3 * 10 + 2 * 2, c.GetHP());
		Assert.Equal(c.GetMaxHP(), c.GetHP());
		Assert.Contains("Level UP!", Texts());
		Assert.Contains("levelUp", AudioSource.played);
		Run("input Vertical 1", "frames 30");
		Transform ring = GameObject.Find("LevelUpRing(Clone)").transform;
		Assert.Equal(hero.transform.position, ring.position);
	}

	[Fact]
	public void AWarriorFightsABanditThatComesNearAndGoesBackToItsState(){
		Start(new[]{ new Vector3(0, 0, 0), new Vector3(-40, 0, 0), new Vector3(20, 0, 0), new Vector3(-40, 0, -20), new Vector3(20, 0, 14), new Vector3(-20, 0, 40) });
		CharacterControl warrior = Char("Warrior 1");
		// Once the bandit is moved near the guarding warrior, 90 frames must bring the two into
		// combat. 150 frames later, enemy slot 0 reads ID -1, the warrior's target is cleared and
		// it guards again.
		Run("order Warrior 1 guarding", "goto Bandit 0 20 3", "frames 90");
		Assert.Equal(NPCState.inCombat, warrior.GetCurrentNpcState());
		Assert.Same(Char("Bandit 0"), warrior.enemyTriggered);
		Run("frames 150");
		Assert.Equal(-1, GameManager.instance.enemyList.GetEnemyCharacter(0).GetID());
		Assert.Null(warrior.enemyTriggered);
		Assert.Equal(NPCState.guarding, warrior.GetCurrentNpcState());
		Assert.True(warrior.GetMyCharClass().GetHP() > 0);
	}

	[Fact]
	public void FollowAndPatrolOrdersMoveTheNpcAndItSaysSo(){
		CharacterControl warrior = Char("Warrior 1");
		Run("order Warrior 1 following", "frames 1");
		Assert.Contains(Texts(), t => t == "You take the lead, sir!" || t == "Following you, my Lord!");
		Run("input Vertical 1", "input LeftShift 1", "frames 120", "input Vertical 0", "frames 60");
		Assert.True(Vector3.Distance(warrior.transform.position, hero.transform.position) < 2);

		CharacterControl archer = Char("Archer 2");
		Vector3 start = archer.transform.position;
		Run("order Archer 2 inPatrol 2 4", "frames 200");
		// The patrol point given as 2 4 is checked as (2, 0, 4). The archer first idles within 1
		// unit of it, then leaves, and ends back within 1 unit of where it started.
		Assert.True(Vector3.Distance(archer.transform.position, new Vector3(2, 0, 4)) <= 1);
		Assert.Equal("idle1", archer.charAnimation.playing);
		Run("frames 120");
		Assert.True(Vector3.Distance(archer.transform.position, new Vector3(2, 0, 4)) > 1);
		Run("frames 130");
		Assert.True(Vector3.Distance(archer.transform.position, start) <= 1);
	}

	[Fact]
	public void AControlledNpcShowsItsMarksAndBackspaceDismissesIt(){
		CharacterControl villager = Char("Villager 0");
		Run("select Villager 0", "goto Villager 0 -4 -6", "frames 5");
		Assert.True(Vector3.Distance(villager.transform.position, SceneManager.instance.selectedCharFx.transform.position) < 0.2f);
		Assert.True(GameObject.Find("Villager0 Destination").renderer.enabled);
		Assert.True(villager.lifeRenderer.renderer.enabled);
		Run("input Backspace 1", "frames 1");
		Assert.True(villager == null);
	}

	[Fact]
	public void AGatheringVillagerCarriesFiftyFoodHome(){
		Run("order Villager 0 gatheringFood_Fruit");
		// The loop stops at the first change in food or after 1200 frames, so a gatherer that
		// never returns fails the check below instead of hanging. Going from 100 to exactly 150
		// means one delivery of 50.
		for(int i = 0; i < 1200 && Food() == 100; i++){
			Loop.Frame();
		}
		Assert.Equal(150, Food());
		Assert.Contains("+50 Food", Texts());
		Assert.True(Vector3.Distance(Char("Villager 0").transform.position, GameObject.Find("NPC_GatherDestiny").transform.position) <= 2);
	}

	[Fact]
	public void TheCameraFollowsFromBehindAndTheInventoryCameraTurnsOnAndOff(){
		Transform cam = Camera.main.transform;
		Run("input Vertical 1", "input LeftShift 1", "frames 60", "input Vertical 0");
		Assert.Equal(hero.transform.position.z - 10, cam.position.z, 1);
		Assert.Equal(5, cam.position.y, 1);
		Run("input Mouse X 2", "frames 9", "input Mouse X 0", "frames 1");
		// One frame after the turn the camera is only part of the way round, between 1 and 89
		// degrees. 120 frames later it sits 10 units behind the hero in x.
		Assert.InRange(cam.eulerAngles.y, 1, 89);
		Run("frames 120");
		Assert.Equal(hero.transform.position.x - 10, cam.position.x, 1);

		Run("inventory on");
		Assert.True(hero.camPlayer.GetComponent<Camera>().enabled);
		Assert.True(hero.camLight.GetComponent<Light>().enabled);
		Run("inventory off");
		Assert.False(hero.camPlayer.GetComponent<Camera>().enabled);
		Assert.False(hero.camLight.GetComponent<Light>().enabled);
	}

	[Fact]
	public void TheCutSceneFadesAndTakesTheCameraAfterTwoSeconds(){
		Run("cutscene 5 5", "frames 45");
		// The fade shows as a label with empty text over the whole 1024 by 768 screen. At 45
		// frames the camera still follows the hero; 20 frames later it follows CutScene1 and the
		// fade is gone.
		Assert.Contains(" at (0, 0, 1024, 768)", GUI.labels);
		Assert.Same(hero.transform, Camera.main.GetComponent<SceneCam>().target);
		Run("frames 20");
		Assert.Equal("CutScene1", Camera.main.GetComponent<SceneCam>().target.name);
		Assert.Null(GameObject.Find("FadeIn(Clone)"));
		Assert.DoesNotContain(" at (0, 0, 1024, 768)", GUI.labels);
	}

	[Fact]
	public void AmbiencePlaysTheClipOfTheDayPeriodAndTheCampFireFlickers(){
		// Only the opening clip has played so far. Setting dayTime to 350 reads as afternoon yet
		// starts no new clip, while 450 switches to the night clip.
		Assert.Equal(new[]{"forest_NoWind"}, AudioSource.played);
		SceneManager.instance.dayTime = 350;
		Run("frames 1");
		Assert.Equal(DayTimePeriod.afternoon, SceneManager.instance.GetDayPeriod());
		Assert.Equal(new[]{"forest_NoWind"}, AudioSource.played);
		SceneManager.instance.dayTime = 450;
		Run("frames 1");
		Assert.Equal("night_NoWind", AudioSource.played.Last());
		Object.FindObjectsOfType<Ambience>()[0].soundType = Ambience.SoundAmbience.campfire;
		Run("frames 1");
		Assert.Equal("campFire", AudioSource.played.Last());

		Light fire = Object.FindObjectsOfType<CampFire>()[0].light;
		int changes = 0;
		// Counts on-off changes of the light over 30 frames. A count from 6 to 15 means it
		// flickers without toggling every frame.
		for(int i = 0; i < 30; i++){
			bool was = fire.enabled;
			Loop.Frame();
			changes += was != fire.enabled ? 1 : 0;
		}
		Assert.InRange(changes, 6, 15);
	}

	[Fact]
	public void MapResourcesAreListedWithFoodAndTheDayClockRuns(){
		MapResource resource = SceneManager.instance.GetMapResources().Single();
		Assert.Equal("Resource_0", resource.GetMapResName());
		Assert.Equal(1000, resource.GetResources((int)Resource_Type.food));
		Assert.NotNull(GameObject.Find("Resource_0"));
		Assert.Equal(DayTimePeriod.morning, SceneManager.instance.GetDayPeriod());
		SceneManager.instance.dayTime = 599;
		Assert.Equal(DayTimePeriod.midnight, SceneManager.instance.GetDayPeriod());
		Run("frames 60");
		Assert.Equal(DayTimePeriod.dawn, SceneManager.instance.GetDayPeriod());
	}
}
