/*
 * Replays command scripts through Run, which asserts that each command returns an empty string,
 * then checks scene state, sounds, XP and floating texts. Start can rebuild the scene from given
 * positions, and the frames commands let timed behaviour play out before the asserts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

//Slips that gave wrong results while their jobs ran
public class SlipTests : SceneTest {

	[Fact]
	public void AVillagerOrderedSeveralTimesHoldsOneHammer(){
		Run("order Villager 0 guarding", "frames 2", "order Villager 0 idle", "frames 2", "order Villager 0 guarding", "frames 2");
		Character villager = Char("Villager 0").GetMyCharClass();
		// The hammer is counted across both equipped items and the inventory, so it must appear
		// exactly once after repeated orders.
		Assert.Single(villager.GetItemsEquipped().Concat(villager.GetItemsInventory()), i => i.GetName() == "Worker Hammer");
	}

	[Fact]
	public void AnArcherShootsAnEnemyThatIsNotToTheNorth(){
		// This rebuilds the scene from six positions instead of the default layout.
		Start(new[]{ new Vector3(0, 0, 0), new Vector3(-40, 0, 0), new Vector3(-40, 0, 20), new Vector3(40, 0, -20), new Vector3(47, 0, -20), new Vector3(-20, 0, 40) });
		Run("frames 90");
		Assert.Contains("bowShot", AudioSource.played);
		Assert.True(Char("Bandit 0").GetMyCharClass().GetHP() < 14);
	}

	[Fact]
	public void AnArrowLandingOnABanditAlreadyDeadKillsItNoMore(){
		CharacterControl bandit = Char("Bandit 0");
		// The hero equips item 4, walks near the bandit and fires; 16 frames later the warrior
		// deals 100 damage, so the arrow lands on a bandit that is already dead.
		Run("equip 4", "goto Bandit 0 0 22", "frames 120", "input Mouse0 1", "frames 1", "input Mouse0 0", "frames 16");
		bandit.Combat_ReceiveHitByCharacter(Char("Warrior 1"), 100);
		Run("frames 30");
		// No XP and a single blood pool mean the late arrow did not kill it a second time.
		Assert.Equal(0, hero.GetMyCharClass().GetXP());
		Assert.Equal(1, Count("BloodPool2(Clone)"));
	}

	[Fact]
	public void AChangedResolutionIsKeptForTheNextRun(){
		GameManager.instance.resolution = 2;
		GameManager.instance.SaveConfigs();
		// Only the constructor clears PlayerPrefs, so the saved resolution survives this rebuild.
		Start(null);
		Assert.Equal(2, GameManager.instance.resolution);
	}

	[Fact]
	public void EachOrderSpeaksBothOfItsLines(){
		foreach(string order in new[]{"idle", "guarding", "inPatrol 0 0", "following", "gatheringFood_Fruit"}){
			// Each order is repeated eight times so both of its spoken lines show up.
			for(int i = 0; i < 8; i++){
				Run("order Villager 0 " + order, "frames 1");
			}
		}
		string[] said = Texts();
		string[] lines = {"Stoping here, sir!", "Yes, my Lord!", "Guarding with my life, sir!", "Enemies will not pass, my Lord!", "Patrolling set, sir!", "Patrolling as you command, my Lord!", "You take the lead, sir!", "Following you, my Lord!", "I'm going, sir!", "Alright, my Lord!"};
		// Except leaves any line that never appeared as floating text.
		Assert.Empty(lines.Except(said));
	}
}
