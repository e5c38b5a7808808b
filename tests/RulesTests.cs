/*
 * Checks the data tables and arithmetic beneath characters, items and resources by building
 * objects directly and comparing their getters with fixed numbers. Expected values are written as
 * sums so each term of a derived stat stays visible. Logged errors are caught through Errors from
 * SceneTest, and the player's starting stock comes from the freshly built scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

//Characters, items and resources: the rules the jobs rest on
public class RulesTests : SceneTest {

	/// <summary>
	/// Assert.Equal on arrays compares element by element, so these name lists also pin the order
	/// of items.
	/// </summary>
	static string[] Names(System.Collections.Generic.List<GameItem> items){
		return items.Select(i => i.GetName()).ToArray();
	}

	[Fact]
	public void EachTypeGetsItsStatsEquipmentAndCosts(){
		Character villager = new Character(0, CharacterType.villager);
		Assert.Equal("Villager", villager.GetName());
		Assert.Equal(new[]{"Worker Hammer"}, Names(villager.GetItemsEquipped()));
		Assert.Equal(new[]{50, 0, 0, 0, 1}, villager.GetResourcesHireCosts().GetResources());
		Assert.Equal(new[]{3, 0, 0, 0, 0}, villager.GetResourcesDailyCosts().GetResources());

		Character warrior = new Character(0, CharacterType.warrior);
		Assert.Equal(new[]{"Long Sword", "Light Shield"}, Names(warrior.GetItemsEquipped()));
		Assert.Equal(20, warrior.GetHP());
		Assert.Equal(5 + 16, warrior.GetNormalDamage());
		Assert.Equal(5 + 1, warrior.GetNormalDefense());
		Assert.Equal(new[]{100, 0, 40, 0, 1}, warrior.GetResourcesHireCosts().GetResources());
		Assert.Equal(new[]{6, 0, 1, 0, 0}, warrior.GetResourcesDailyCosts().GetResources());

		//The bow takes its damage from the second attribute
		Character archer = new Character(0, CharacterType.archer);
		Assert.Equal(4 + 6, archer.GetNormalDamage());
		Assert.Equal(new[]{100, 0, 60, 0, 1}, archer.GetResourcesHireCosts().GetResources());

		Character knight = new Character(0, CharacterType.knight);
		Assert.Equal(10 + 14, knight.GetMaxHP());
		Assert.Equal(new[]{9, 0, 4, 0, 0}, knight.GetResourcesDailyCosts().GetResources());

		Character hero1 = new Character(0, CharacterType.hero1);
		Assert.Empty(hero1.GetItemsEquipped());
		// hero1 starts with nothing equipped and all five items in the inventory, in this order.
		Assert.Equal(new[]{"Worker Hammer", "Long Sword", "Light Shield", "Light Iron Shield", "Short Bow"}, Names(hero1.GetItemsInventory()));
		Assert.Equal(new[]{500, 0, 500, 0, 1}, hero1.GetResourcesHireCosts().GetResources());

		Character bandit = new Character(0, CharacterType.monster);
		Assert.Equal("Bandit", bandit.GetName());
		// InRange accepts either 6 or 7.
		Assert.InRange(bandit.GetXPGiver(), 6, 7);
	}

	[Fact]
	public void TypesWithoutASetupLogAnError(){
		// farmer has no setup, so the constructor writes the error to Console.Error, which Errors
		// captures.
		Assert.Contains("Character type not found", Errors(() => new Character(0, CharacterType.farmer)));
	}

	[Fact]
	public void BuildItemMakesTheArmourAndLogsUnknownIdsAndTypes(){
		GameItem armor = new GameItem();
		armor.BuildItem(1, ItemType.armor, WeaponType.none, ArmorType.bodyArmor);
		Assert.Equal("Light Armor", armor.GetName());
		Assert.Equal(3, armor.GetDefense());
		Assert.Equal(ItemBodyPosition.body, armor.GetBodyPosition());
		GameItem shield = new GameItem();
		shield.BuildItem(2, ItemType.armor, WeaponType.none, ArmorType.shield);
		Assert.Equal("Light Iron Shield", shield.GetName());

		// Each call uses an id or type the tables lack: weapon 4, shield 3, boots as an armour
		// type, and cure as an item type.
		Assert.Contains("Weapon not found", Errors(() => new GameItem().BuildItem(4, ItemType.weapon)));
		Assert.Contains("Shield not found", Errors(() => new GameItem().BuildItem(3, ItemType.armor, WeaponType.none, ArmorType.shield)));
		Assert.Contains("Armor Type not found", Errors(() => new GameItem().BuildItem(1, ItemType.armor, WeaponType.none, ArmorType.boots)));
		Assert.Contains("Item not found", Errors(() => new GameItem().BuildItem(1, ItemType.cure)));
	}

	[Fact]
	public void DamageGoesThroughDefenceButHurtsAtLeastOne(){
		Character warrior = new Character(0, CharacterType.warrior);
		// Defence is 6, so a hit of 3 still costs 1, and 12 costs 12 - 6 = 6, leaving 20 - 1 - 6 =
		// 13.
		Assert.Equal(1, warrior.ReceiveDamage(3));
		Assert.Equal(6, warrior.ReceiveDamage(12));
		Assert.Equal(13, warrior.GetHP());
		// Overkill stops HP at 0, not below.
		warrior.ReceiveDamage(100);
		Assert.Equal(0, warrior.GetHP());
		Assert.True(warrior.IsDead());
	}

	[Fact]
	public void AttributePointsAreSpentOnlyWhenThereAreEnough(){
		Character c = hero.GetMyCharClass();
		// 10 XP yields 3 points; spending 2 on attribute 0 takes it from 2 to 4 and leaves 1
		// point.
		c.ReceiveXP(10);
		Assert.Equal(3, c.GetLevelUpPoints());
		int damage = c.GetNormalDamage();
		c.GiveAttribute(0, 2);
		Assert.Equal(4, c.GetAttribute(0));
		Assert.Equal(damage + 2, c.GetNormalDamage());
		Assert.Equal(4, c.GetNormalDefense());
		// Max HP here is 28: 2 * 10 plus 4 * 2.
		Assert.Equal(2 * 10 + 4 * 2, c.GetMaxHP());
		Assert.Equal(1, c.GetLevelUpPoints());

		// Asking for 2 points with only 1 left is refused: the attribute and the points stay
		// unchanged.
		c.GiveAttribute(1, 2);
		Assert.Equal(2, c.GetAttribute(1));
		Assert.Equal(1, c.GetLevelUpPoints());
	}

	[Fact]
	public void HiringNeedsEveryCostCoveredAndResourcesNeverGoBelowZero(){
		Character warrior = new Character(0, CharacterType.warrior);
		// Lowering any single amount below the cost makes the hire fail.
		Assert.True(warrior.CheckIfCanHire(new GameResources(100, 0, 40, 1)));
		Assert.False(warrior.CheckIfCanHire(new GameResources(100, 0, 39, 1)));
		Assert.False(warrior.CheckIfCanHire(new GameResources(100, 0, 40, 0)));

		GamePlayer player = GameManager.instance.myGamePlayer;
		// The scene player starts with 100 food, so adding 10 gives 110.
		player.GiveResources(new GameResources(10, 0, 0, 0));
		Assert.Equal(110, player.GetResourceType((int)Resource_Type.food));
		// Removing 200 food from 110 logs an error for resource 0 and stops food at 0, but the 40
		// from the third resource is still taken, leaving 4960 of 5000.
		string errors = Errors(() => player.RemoveResources(new GameResources(200, 0, 40, 0)));
		Assert.Contains("Trying to remove a qtde out of the limit from the resource 0", errors);
		Assert.Equal(new[]{0, 5000, 4960, 0, 20}, player.GetResources().GetResources());
	}
}
