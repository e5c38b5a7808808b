/*
 * Models one game unit: its level, HP and MP, three attributes, equipped and carried items, weapon
 * sounds, and the resources it costs to hire and keep each day. The constructor sets every
 * attribute to 1, then MakeCharacter applies the per-type stats, starting gear and costs, and ends
 * by recomputing damage, defense and max HP/MP. Items move between the equipped and inventory
 * lists through EquipItem, RemoveItemFromEquipped and RemoveItemFromInventory, and each of these
 * recomputes the derived totals. Items are matched by slot (weapon, or armor subtype) plus item
 * ID, and a fresh GameItem with ID 0 is treated as "no item". Only the hero1 type gains XP and
 * levels, earning points that GiveAttribute spends on attributes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Character
{
	/// <summary>
	/// Defaults to -1 from the constructor and is appended to the label built by GetCharNameType.
	/// </summary>
	int id;
	string myName;
	CharacterType myType;
	CharacterControl myCharControl;
	
	int level = 1;
	int hp;
	int mp;
	int maxHp = 100;
	int maxMp = 100;
	int xpTotal;
	/// <summary>
	/// XP needed for the next level is level times this value, so level 3 needs 30.
	/// </summary>
	int xpModifier = 10;
	/// <summary>
	/// Unspent attribute points: ReceiveXP adds pointsPerLevelUp per level-up event and
	/// GiveAttribute spends them.
	/// </summary>
	int attPointsLevel;
	int xpGiver = 1; //how much XP a monster will give if killed by an user
	
	int pointsPerLevelUp = 3;
		
	AudioClip sndWeaponHit;
	AudioClip sndWeaponSwing;
	AudioClip sndWeaponSwing2;
	
	/// <summary>
	/// Every resource slot starts at zero; CheckIfCanHire compares these per slot, and the monster
	/// branch never adds to them.
	/// </summary>
	GameResources costsToHire = new GameResources(0, 0, 0, 0);
	GameResources dailyCosts = new GameResources(0, 0, 0, 0);
		
	//attributes
	int[] attributes;
	//list of items
	List<GameItem> equippedItems = new List<GameItem>();
	/// <summary>
	/// Items carried but not worn; EquipItem moves a displaced item here when a slot is already
	/// taken.
	/// </summary>
	List<GameItem> inventoryItems = new List<GameItem>();
	//skills
	List<SkillClass> skillList = new List<SkillClass>();
	//spells
	List<SpellClass> spellList = new List<SpellClass>();
	
	//total/normal damages
	int totalNormalDamage;
	/// <summary>
	/// Cached totals, refreshed by CalculateDamages and CalculateDefense; the public getters
	/// recompute before returning.
	/// </summary>
	int totalNormalDefense;
	
	
	/// <summary>
	/// The attributes array is filled before MakeCharacter runs because the type setup adds to it
	/// through SetAttributes rather than assigning.
	/// </summary>
	public Character(int newId = -1, CharacterType newType = CharacterType.villager) {
		id = newId;
		myName = "Character";
		myType = newType;
		
		//attributes:
		attributes = new int[3];
		// Index 0 feeds melee damage, defense and max HP, index 1 bow damage, index 2 max MP.
		for (int i = 0; i < attributes.Length; i++) {
			attributes[i] = 1;
		}
		//-----------End of attributes
		
		MakeCharacter(newType);
		
	}
	
	/// <summary>
	/// True at zero or below; ReceiveDamage clamps hp to 0, so zero is the usual dead value.
	/// </summary>
	public bool IsDead() {
		bool cStatus = false;
		
		if (hp <= 0) {
			cStatus = true;
		}
		
		return cStatus;
	}
	
	/// <summary>
	/// Adds valor to the slot instead of replacing it and does not recompute totals; attPos outside
	/// 0..2 throws IndexOutOfRangeException.
	/// </summary>
	public void SetAttributes(int attPos, int valor){
		attributes[attPos] += valor;
	}
	
	void CalculateDamages() {
		int tResult = 0;
		
		// A bow adds attributes[1], anything else (including the empty item returned when no
		// weapon is worn) adds attributes[0]; every equipped item's damage is then summed, armor
		// included. Example: attributes[0]=5 and items with damage 3 and 0 give 8.
		if (GetWeaponEquipped().GetWeaponType() == WeaponType.bow) {
			tResult += attributes[1];
		} else {
			tResult += attributes[0];
		}
		
		foreach (GameItem tItem in equippedItems) {
			tResult += tItem.GetDamage();
		}
		
		totalNormalDamage = tResult;
	}
	
	/// <summary>
	/// Defense is attributes[0] plus the defense of each equipped item.
	/// </summary>
	void CalculateDefense() {
		int tResult = 0;
		
		tResult += attributes[0];
		
		foreach (GameItem tItem in equippedItems) {
			tResult += tItem.GetDefense();
		}
		
		totalNormalDefense = tResult;
	}
	
	
	/// <summary>
	/// Example: level 2 with attributes[0]=5 gives maxHp 20+10=30, and attributes[2]=1 gives maxMp
	/// 20+2=22. Without restoreAll, current hp and mp are left as they are.
	/// </summary>
	void CalculateMaxHpMp(bool restoreAll = false) {
		//fnc (level, attributes) hp = level * 10 + att.fot * 2;
		//fnc (level, attributes) mp = level * 10 + att.mag * 2;
		maxHp = level * 10 + attributes[0]*2;
		maxMp = level * 10 + attributes[2]*2;
		if (restoreAll) {
			hp = maxHp;
			mp = maxMp;
		}
	}
	
	/// <summary>
	/// The hp and max values set in each branch are overwritten by the CalculateMaxHpMp(true) at
	/// the end, so the final maxima come from the formula.
	/// </summary>
	void MakeCharacter(CharacterType newType) {
		
		if (newType == CharacterType.villager) {
			myName = "Villager";
			level = 1;
			hp = 10;
			mp = 10;
			maxHp = 10;
			maxMp = 10;
			xpTotal = 0;
			xpGiver = 1;
			
			GameItem tempItem = new GameItem();
			tempItem.BuildItem(1,ItemType.weapon,WeaponType.none,ArmorType.none);
			// EquipItem may already set sounds from the weapon; the three lines after it overwrite
			// them with scene sounds.
			EquipItem(tempItem);
			sndWeaponSwing = SceneSounds.instance.GetSound(SoundType.weaponSwing);
			sndWeaponSwing2 = SceneSounds.instance.GetSound(SoundType.weaponSwing);
			sndWeaponHit = SceneSounds.instance.GetSound(SoundType.fist1Hit);
			
			//costs to hire:
			costsToHire = new GameResources(0,0,0,0);
			dailyCosts = new GameResources(0,0,0,0);
			
			// A villager costs 50 food to hire and 3 food per day.
			costsToHire.GiveResourceQtd(50, (int)Resource_Type.food);
			// Each hire cost adds an amount to a resource slot; these types also take 1 of
			// the beds.
			costsToHire.GiveResourceQtd(1, (int)Resource_Type.beds);
			
			dailyCosts.GiveResourceQtd(3, (int)Resource_Type.food);
		} else if (newType == CharacterType.warrior) {
			myName = "Warrior";
			level = 1;
			hp = 20;
			mp = 10;
			maxHp = 20;
			maxMp = 10;
			xpTotal = 0;
			xpGiver = 1;
			// Attributes become 5,1,1, so the final recalculation gives maxHp 10+10=20 and maxMp
			// 10+2=12.
			SetAttributes(0,4);
			
			GameItem tempItem = new GameItem();
			GameItem tempItem1 = new GameItem();
			tempItem.BuildItem(2,ItemType.weapon,WeaponType.none,ArmorType.none);
			tempItem1.BuildItem(1,ItemType.armor,WeaponType.none,ArmorType.shield);
			EquipItem(tempItem);
			EquipItem(tempItem1);
			// These take the clips from the built weapon, replacing whatever EquipItem picked.
			sndWeaponSwing = tempItem.GetSound_WeaponSwing();
			sndWeaponSwing2 = tempItem.GetSound_WeaponSwing();
			sndWeaponHit = tempItem.GetSound_WeaponAttackHit();
			
			//costs to hire:
			costsToHire = new GameResources(0,0,0,0);
			dailyCosts = new GameResources(0,0,0,0);
			costsToHire.GiveResourceQtd(100, (int)Resource_Type.food);
			costsToHire.GiveResourceQtd(40, (int)Resource_Type.gold);
			costsToHire.GiveResourceQtd(1, (int)Resource_Type.beds);
			
			dailyCosts.GiveResourceQtd(6, (int)Resource_Type.food);
			dailyCosts.GiveResourceQtd(1, (int)Resource_Type.gold);
		} else if (newType == CharacterType.archer) {
			myName = "Archer";
			level = 1;
			hp = 10;
			mp = 10;
			maxHp = 10;
			maxMp = 10;
			xpTotal = 0;
			xpGiver = 1;
			// Attributes become 4,4,1: maxHp 18 and maxMp 12 after the final recalculation.
			SetAttributes(0,3);
			SetAttributes(1,3);
			
			GameItem tempItem = new GameItem();
			tempItem.BuildItem(3,ItemType.weapon,WeaponType.none,ArmorType.none);
			EquipItem(tempItem);
			sndWeaponSwing = tempItem.GetSound_WeaponSwing();
			sndWeaponSwing2 = tempItem.GetSound_WeaponSwing2();
			sndWeaponHit = SceneSounds.instance.GetSound(SoundType.fist1Hit);
			
			//costs to hire: 
			costsToHire = new GameResources(0,0,0,0);
			dailyCosts = new GameResources(0,0,0,0);
			costsToHire.GiveResourceQtd(100, (int)Resource_Type.food);
			costsToHire.GiveResourceQtd(60, (int)Resource_Type.gold);
			costsToHire.GiveResourceQtd(1, (int)Resource_Type.beds);
			
			dailyCosts.GiveResourceQtd(6, (int)Resource_Type.food);
			dailyCosts.GiveResourceQtd(2, (int)Resource_Type.gold);
		} else if (newType == CharacterType.knight) {
			myName = "Knight";
			level = 1;
			hp = 30;
			mp = 20;
			maxHp = 30;
			maxMp = 20;
			xpTotal = 0;
			xpGiver = 1;
			// Attributes become 7,4,1, so the final recalculation gives maxHp 10+14=24 and maxMp
			// 12, not the 30 and 20 set above.
			SetAttributes(0,6);
			SetAttributes(1,3);
			
			GameItem tempItem = new GameItem();
			GameItem tempItem1 = new GameItem();
			tempItem.BuildItem(2,ItemType.weapon,WeaponType.none,ArmorType.none);
			tempItem1.BuildItem(1,ItemType.armor,WeaponType.none,ArmorType.shield);
			EquipItem(tempItem);
			EquipItem(tempItem1);
			// No second swing clip is set here, so sndWeaponSwing2 keeps whatever EquipItem
			// assigned, or null.
			sndWeaponSwing = SceneSounds.instance.GetSound(SoundType.weaponSwing);
			sndWeaponHit = SceneSounds.instance.GetSound(SoundType.fist1Hit);
			
			//costs to hire: 
			costsToHire = new GameResources(0,0,0,0);
			dailyCosts = new GameResources(0,0,0,0);
			costsToHire.GiveResourceQtd(300, (int)Resource_Type.food);
			costsToHire.GiveResourceQtd(100, (int)Resource_Type.gold);
			costsToHire.GiveResourceQtd(1, (int)Resource_Type.beds);
			
			dailyCosts.GiveResourceQtd(9, (int)Resource_Type.food);
			dailyCosts.GiveResourceQtd(4, (int)Resource_Type.gold);
		} else if (newType == CharacterType.hero1) {
			// Attributes become 2,2,1, giving maxHp 14 and maxMp 12; the hero's items go to the
			// inventory, not equipped, and no daily costs are added, so they stay zero.
			myName = "Hero";
			level = 1;
			hp = 10;
			mp = 10;
			maxHp = 10;
			maxMp = 10;
			attPointsLevel = 0;
			xpTotal = 0;
			xpGiver = 1;
			SetAttributes(0,1);
			SetAttributes(1,1);
			
			CalculateMaxHpMp(true);
			
			GameItem tempItem = new GameItem();
			GameItem tempItem1 = new GameItem();
			GameItem tempItem2 = new GameItem();
			GameItem tempItem3 = new GameItem();
			GameItem tempItem4 = new GameItem();
			tempItem.BuildItem(1,ItemType.weapon,WeaponType.none,ArmorType.none);
			tempItem1.BuildItem(2,ItemType.weapon,WeaponType.none,ArmorType.none);
			tempItem2.BuildItem(1,ItemType.armor,WeaponType.none,ArmorType.shield);
			tempItem3.BuildItem(2,ItemType.armor,WeaponType.none,ArmorType.shield);
			tempItem4.BuildItem(3,ItemType.weapon,WeaponType.none,ArmorType.none);
			AddItemToInventory(tempItem);
			AddItemToInventory(tempItem1);
			AddItemToInventory(tempItem2);
			AddItemToInventory(tempItem3);
			AddItemToInventory(tempItem4);
			// Sounds come from the first inventory weapon even though nothing is equipped.
			sndWeaponSwing = tempItem.GetSound_WeaponSwing();
			sndWeaponSwing2 = tempItem.GetSound_WeaponSwing2();
			sndWeaponHit = tempItem.GetSound_WeaponAttackHit();
			
			//costs to hire: 
			costsToHire = new GameResources(0,0,0,0);
			dailyCosts = new GameResources(0,0,0,0);
			costsToHire.GiveResourceQtd(500, (int)Resource_Type.food);
			costsToHire.GiveResourceQtd(1, (int)Resource_Type.beds);
			costsToHire.GiveResourceQtd(500, (int)Resource_Type.gold);
		} else if (newType == CharacterType.monster) {
			myName = "Bandit";
			level = 1;
			hp = 20;
			mp = 10;
			maxHp = 20;
			maxMp = 10;
			xpTotal = 0;
			// The integer overload of Random.Range excludes its maximum, so this yields 6 or 7.
			xpGiver = UnityEngine.Random.Range(6,8);
			SetAttributes(0,1);
			SetAttributes(1,1);
			
			GameItem tempItem = new GameItem();
			tempItem.BuildItem(2,ItemType.weapon,WeaponType.none,ArmorType.none);
			EquipItem(tempItem);
			sndWeaponSwing = SceneSounds.instance.GetSound(SoundType.weaponSwing);
			sndWeaponHit = SceneSounds.instance.GetSound(SoundType.weapon1Hit);
			
		} else {
			// An unknown type only logs; the recalculation below still runs on the field defaults.
			Debug.LogError("Character type not found");
		}
		
		// CalculateDamages reads GetWeaponEquipped, which yields an empty item when nothing is
		// worn.
		CalculateDamages();
		CalculateDefense();
		CalculateMaxHpMp(true);
	}
	
	/// <summary>
	/// If the slot of newItem is occupied, the old item goes to the inventory and newItem takes its
	/// place; with cameFromInventory, newItem is also taken out of the inventory by type and ID.
	/// </summary>
	void EquipItem(GameItem newItem, bool cameFromInventory = false) {
		GameItem tempItemEqui = CheckIfHasItemEquipped(newItem);
		
		// An ID of 0 from CheckIfHasItemEquipped means the slot is free.
		if (tempItemEqui.GetItemID() != 0) {
			//Has item equipped
			//need to remove it from inventory, put a new item equipped, and put the old item in inventory
			if (cameFromInventory) {
				RemoveItemFromInventory(newItem);
			}
			RemoveItemFromEquipped(tempItemEqui);
			AddItemToInventory(tempItemEqui);
			equippedItems.Add(newItem);
		} else {
			//Does NOT have item equipped
			equippedItems.Add(newItem);
			if (cameFromInventory) {
				RemoveItemFromInventory(newItem);
			}
		}
		
		//if weapon, get sounds for weapons:
		if (newItem.GetWeaponType() != WeaponType.none) {
			sndWeaponSwing = newItem.GetSound_WeaponSwing();
			sndWeaponSwing2 = newItem.GetSound_WeaponSwing2();
			sndWeaponHit = newItem.GetSound_WeaponAttackHit();
		}
		//------------End of weapon if
		
		CalculateDamages();
		CalculateDefense();
		CalculateMaxHpMp(false);
	}
	
	/// <summary>
	/// Removes the first inventory entry with the same item type and ID, and for armor also the
	/// same armor subtype; if none matches, nothing is removed but totals are still recomputed.
	/// </summary>
	void RemoveItemFromInventory(GameItem itemTemp) {
		int tempCounter = 0;
		foreach (GameItem newItem in inventoryItems) {
			if (itemTemp.GetItemType() == newItem.GetItemType()) {
				if (itemTemp.GetItemType() == ItemType.weapon && newItem.GetItemType() == ItemType.weapon) {
					if (itemTemp.GetItemID() == newItem.GetItemID()) {
						// The break right after RemoveAt stops the foreach before it advances over
						// the changed list, which would throw InvalidOperationException.
						inventoryItems.RemoveAt(tempCounter);
						break;
					}
				} else if (itemTemp.GetItemType() == ItemType.armor && newItem.GetItemType() == ItemType.armor) {
					if (itemTemp.GetArmorType() == ArmorType.bodyArmor && newItem.GetArmorType() == ArmorType.bodyArmor) {
						if (itemTemp.GetItemID() == newItem.GetItemID()) {
							inventoryItems.RemoveAt(tempCounter);
							break;
						}
					} else if (itemTemp.GetArmorType() == ArmorType.boots && newItem.GetArmorType() == ArmorType.boots) {
						if (itemTemp.GetItemID() == newItem.GetItemID()) {
							inventoryItems.RemoveAt(tempCounter);
							break;
						}
					} else if (itemTemp.GetArmorType() == ArmorType.gloves && newItem.GetArmorType() == ArmorType.gloves) {
						if (itemTemp.GetItemID() == newItem.GetItemID()) {
							inventoryItems.RemoveAt(tempCounter);
							break;
						}
					} else if (itemTemp.GetArmorType() == ArmorType.helmet && newItem.GetArmorType() == ArmorType.helmet) {
						if (itemTemp.GetItemID() == newItem.GetItemID()) {
							inventoryItems.RemoveAt(tempCounter);
							break;
						}
					} else if (itemTemp.GetArmorType() == ArmorType.shield && newItem.GetArmorType() == ArmorType.shield) {
						if (itemTemp.GetItemID() == newItem.GetItemID()) {
							inventoryItems.RemoveAt(tempCounter);
							break;
						}
					}
				}
			}
			// Counts positions so RemoveAt hits the element the loop is on.
			tempCounter++;
		}
		
		CalculateDamages();
		CalculateDefense();
		CalculateMaxHpMp(false);
	}
	
	/// <summary>
	/// Same matching rules as RemoveItemFromInventory, applied to the equipped list.
	/// </summary>
	void RemoveItemFromEquipped(GameItem itemTemp) {
		int tempCounter = 0;
		foreach (GameItem newItem in equippedItems) {
			if (itemTemp.GetItemType() == newItem.GetItemType()) {
				if (itemTemp.GetItemType() == ItemType.weapon && newItem.GetItemType() == ItemType.weapon) {
					if (itemTemp.GetItemID() == newItem.GetItemID()) {
						equippedItems.RemoveAt(tempCounter);
						break;
					}
				} else if (itemTemp.GetItemType() == ItemType.armor && newItem.GetItemType() == ItemType.armor) {
					if (itemTemp.GetArmorType() == ArmorType.bodyArmor && newItem.GetArmorType() == ArmorType.bodyArmor) {
						if (itemTemp.GetItemID() == newItem.GetItemID()) {
							equippedItems.RemoveAt(tempCounter);
							break;
						}
					} else if (itemTemp.GetArmorType() == ArmorType.boots && newItem.GetArmorType() == ArmorType.boots) {
						if (itemTemp.GetItemID() == newItem.GetItemID()) {
							equippedItems.RemoveAt(tempCounter);
							break;
						}
					} else if (itemTemp.GetArmorType() == ArmorType.gloves && newItem.GetArmorType() == ArmorType.gloves) {
						if (itemTemp.GetItemID() == newItem.GetItemID()) {
							equippedItems.RemoveAt(tempCounter);
							break;
						}
					} else if (itemTemp.GetArmorType() == ArmorType.helmet && newItem.GetArmorType() == ArmorType.helmet) {
						if (itemTemp.GetItemID() == newItem.GetItemID()) {
							equippedItems.RemoveAt(tempCounter);
							break;
						}
					} else if (itemTemp.GetArmorType() == ArmorType.shield && newItem.GetArmorType() == ArmorType.shield) {
						if (itemTemp.GetItemID() == newItem.GetItemID()) {
							equippedItems.RemoveAt(tempCounter);
							break;
						}
					}
				}
			}
			tempCounter++;
		}
		
		CalculateDamages();
		CalculateDefense();
		CalculateMaxHpMp(false);
	}
	
	/// <summary>
	/// Returns the first equipped item in the same slot (any weapon for a weapon, the same armor
	/// subtype for armor), ignoring ID; otherwise a new empty GameItem.
	/// </summary>
	public GameItem CheckIfHasItemEquipped(GameItem itemTemp) {
		GameItem tempResult = new GameItem();
		foreach (GameItem newItem in equippedItems) {
			if (itemTemp.GetItemType() == newItem.GetItemType()) {
				if (itemTemp.GetItemType() == ItemType.weapon && newItem.GetItemType() == ItemType.weapon) {
					tempResult = newItem;
					break;
				} else if (itemTemp.GetItemType() == ItemType.armor && newItem.GetItemType() == ItemType.armor) {
					if (itemTemp.GetArmorType() == ArmorType.bodyArmor && newItem.GetArmorType() == ArmorType.bodyArmor) {
						tempResult = newItem;
						break;
					} else if (itemTemp.GetArmorType() == ArmorType.boots && newItem.GetArmorType() == ArmorType.boots) {
						tempResult = newItem;
						break;
					} else if (itemTemp.GetArmorType() == ArmorType.gloves && newItem.GetArmorType() == ArmorType.gloves) {
						tempResult = newItem;
						break;
					} else if (itemTemp.GetArmorType() == ArmorType.helmet && newItem.GetArmorType() == ArmorType.helmet) {
						tempResult = newItem;
						break;
					} else if (itemTemp.GetArmorType() == ArmorType.shield && newItem.GetArmorType() == ArmorType.shield) {
						tempResult = newItem;
						break;
					}
				}
			}
		}
		return tempResult;
	}
	
	/********* Functions to Communicate to other Scripts ***********/
	public void SetCharControl(CharacterControl cc) {
		myCharControl = cc;
	}
	
	/// <summary>
	/// Example: dmg 8 against defense 6 removes 2; dmg 3 against 6 still removes 1. The returned
	/// amount is before hp is clamped to 0, so it can exceed the HP actually lost.
	/// </summary>
	public int ReceiveDamage(int dmg) {
		int hpRemoved = dmg - totalNormalDefense;
		if (hpRemoved <= 0) {
			hpRemoved = 1;
		}
		hp -= hpRemoved;
		if (hp < 0) {
			hp = 0;
		}
		return hpRemoved;
	}
	
	/// <summary>
	/// Fails as soon as any resource slot's hire cost is more than the offered amount; the loop
	/// length comes from resToHire, so costsToHire needs at least as many slots.
	/// </summary>
	public bool CheckIfCanHire(GameResources resToHire) {
		bool ok = true;
		
		for (int i = 0; i < resToHire.GetResources().Length; i++) {
			if (costsToHire.GetResources()[i] > resToHire.GetResources()[i]) {
				ok = false;
				break;
			}
		}
		
		return ok;
	}
	
	public void AddItemToInventory(GameItem newItem) {
		inventoryItems.Add(newItem);
	}
	
	/********* Returns / Gets Information ***********/
	public CharacterType GetCharType() {
		return myType;
	}
	
	/// <summary>
	/// Knight and monster types fall through and get an empty string.
	/// </summary>
	public string GetCharNameType() {
		string tempStr = String.Empty;
		if (myType == CharacterType.hero1) {
			tempStr = "Hero " + id;
		} else if (myType == CharacterType.villager) {
			tempStr = "Villager " + id;
		} else if (myType == CharacterType.warrior) {
			tempStr = "Warrior " + id;
		} else if (myType == CharacterType.archer) {
			tempStr = "Archer " + id;
		}
		
		return tempStr;
	}
	
	public AudioClip GetSndWeaponHit() {
		return sndWeaponHit;
	}
	
	public AudioClip GetSndWeaponSwing() {
		return sndWeaponSwing;
	}
	
	public AudioClip GetSndWeaponSwing2() {
		return sndWeaponSwing2;
	}
	
	public CharacterControl GetMyCharControl() {
		return myCharControl;
	}
	
	public string GetName() {
		return myName;
	}
	
	/// <summary>
	/// Returns the live list; changes made through it skip the stat recalculation.
	/// </summary>
	public List<GameItem> GetItemsEquipped() {
		return equippedItems;
	}
	
	public List<GameItem> GetItemsInventory() {
		return inventoryItems;
	}
	
	public int GetID() {
		return id;
	}
	
	public int GetLevel() {
		return level;
	}
	
	public int GetHP() {
		return hp;
	}
	
	public int GetMaxHP() {
		return maxHp;
	}
	
	public int GetMP() {
		return mp;
	}
	
	public int GetMaxMP() {
		return maxMp;
	}
	
	public int GetXP() {
		return xpTotal;
	}
	
	public int GetXPGiver() {
		return xpGiver;
	}
	
	/// <summary>
	/// Example: level 1 needs 10 XP, level 2 needs 20.
	/// </summary>
	public int GetNextLevelXP() {
		//each level the XP to next level increases
		int tResult = level * xpModifier;
		
		return tResult;
	}
	
	public int GetAttribute(int nr) {
		return attributes[nr];
	}
	
	/// <summary>
	/// Recomputes first, so the cached total is never stale here.
	/// </summary>
	public int GetNormalDamage() {
		CalculateDamages();
		return totalNormalDamage;
	}
	
	public int GetNormalDefense() {
		CalculateDefense();
		return totalNormalDefense;
	}
	
	public GameResources GetResourcesHireCosts() {
		return costsToHire;
	}
	
	public GameResources GetResourcesDailyCosts() {
		return dailyCosts;
	}
	
	/// <summary>
	/// resNr is a resource slot index, as in the Resource_Type casts in MakeCharacter.
	/// </summary>
	public int GetResourceHireCost(int resNr) {
		return costsToHire.GetResources(resNr);
	}
	public int GetResourceDailyCost(int resNr) {
		return dailyCosts.GetResources(resNr);
	}
	
	public int GetLevelUpPoints() {
		return attPointsLevel;
	}
	
	/// <summary>
	/// Adds to the inventory, then removes the matching equipped entry; myCharControl must have
	/// been set through SetCharControl or the visual update throws NullReferenceException.
	/// </summary>
	public void PutItemInInventory(GameItem tempItem) {
		AddItemToInventory(tempItem);
		RemoveItemFromEquipped(tempItem);
		myCharControl.ChangeCharacterVisual();
	}
	
	/// <summary>
	/// Needs myCharControl set, like PutItemInInventory.
	/// </summary>
	public void PutItemInEquipped(GameItem tempItem, bool cameFromInventory = false) {
		EquipItem(tempItem, cameFromInventory);
		myCharControl.ChangeCharacterVisual();
	}
	/// <summary>
	/// First weapon in the equipped list, or an empty GameItem with ID 0 when none is worn.
	/// </summary>
	public GameItem GetWeaponEquipped() {
		GameItem tempItem = new GameItem();
		
		foreach(GameItem ntemp in equippedItems) {
			if (ntemp.GetItemType() == ItemType.weapon) {
				tempItem = ntemp;
				break;
			}
		}
		
		return tempItem;
	}
	
	public GameItem GetWeaponInventory() {
		GameItem tempItem = new GameItem();
		
		foreach(GameItem ntemp in inventoryItems) {
			if (ntemp.GetItemType() == ItemType.weapon) {
				tempItem = ntemp;
				break;
			}
		}
		
		return tempItem;
	}
	
	/// <summary>
	/// Only villagers are affected; the ID check skips the move when no weapon is worn.
	/// </summary>
	public void RemoveNpcWeaponEquipped() {
		if (myType == CharacterType.villager) {
			GameItem tempItem = GetWeaponEquipped();
			if (tempItem.GetItemID() != 0) {
				PutItemInInventory(tempItem);
			}
		}
	}
	
	/// <summary>
	/// Equips the first inventory weapon and removes it from the inventory via cameFromInventory.
	/// </summary>
	public void EquipNpcWeaponFromInventory() {
		if (myType == CharacterType.villager) {
			GameItem tempItem = GetWeaponInventory();
			if (tempItem.GetItemID() != 0) {
				PutItemInEquipped(tempItem, true);
			}
		}
	}
	
	/// <summary>
	/// Only hero1 gains XP, and leftover XP carries over. Example: level 1, 0 XP, receive 35:
	/// 35-10=25 at level 2, 25-20=5 at level 3, 5 is below 30 so it stops; one level-up event adds
	/// 3 points and restores HP/MP. myCharControl must be set for the effect position.
	/// </summary>
	public void ReceiveXP(int xpQty) {
		if (myType == CharacterType.hero1) {
			xpTotal += xpQty;
			int tempNextLevelXp = GetNextLevelXP();
			int startingLevel = level;
			while(xpTotal >= tempNextLevelXp) {
				xpTotal -= tempNextLevelXp;
				level++;
				tempNextLevelXp = GetNextLevelXP();
			}
			if(startingLevel != level) {
				SceneFx.instance.CreateLevelUpText(myCharControl.transform.position);
				SceneSounds.instance.PlayMiscSound(SoundType.levelUp);
				CalculateMaxHpMp(true);
				attPointsLevel += pointsPerLevelUp;
			} else {
				SceneFx.instance.CreateXpTextFx(myCharControl.transform.position, xpQty.ToString());
				// No level gained: maxima are recomputed but current hp and mp are not restored.
				CalculateMaxHpMp();
			}
	
			CalculateDamages();
			CalculateDefense();
		}
	}
	
	/// <summary>
	/// Spends only when enough points remain; otherwise nothing changes.
	/// </summary>
	public void GiveAttribute(int atPos, int pValue) {
		if (attPointsLevel >= pValue) {
			attributes[atPos] += pValue;
			attPointsLevel -= pValue;
			CalculateDamages();
			CalculateDefense();
			CalculateMaxHpMp();
		}
	}
}
