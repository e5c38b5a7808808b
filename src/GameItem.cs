/*
 * Describes one weapon or armor piece whose stats, body slot, icon path and sound clips are filled
 * from a hard-coded table. An item is created zeroed by the constructor and then given an id and
 * type through BuildItem, after which the getters only read the stored fields. Weapon ids and
 * armor ids are separate numbering spaces, and armor ids are further split by ArmorType.
 */
using UnityEngine;

public class GameItem {
	private int id = 0;
	private string nameItem = "";
	private int goldValue = 0;
	private int damage = 0;
	private int defense = 0;
	private int weight = 0;
	private ItemType itemType;
	private WeaponType weaponType;
	private WeaponSize weaponSize;
	private ArmorType armorType;
	private string iconTexture = "";
	private ItemBodyPosition itemBodyPosition;
	//SoundClips
	private AudioClip sndSwing;
	private AudioClip sndSwing2; //Arrow Shot
	private AudioClip sndAttackHit;
	
	//Geral
	public GameItem(){
		id = 0;
		nameItem = "";
		goldValue = 0;
		damage = 0;
		defense = 0;
		weight = 0;
		itemBodyPosition = ItemBodyPosition.none;
		weaponType = WeaponType.none;
		armorType = ArmorType.none;
		iconTexture = "";
	}
	/// <summary>
	/// Example: BuildItem(3, ItemType.weapon) gives the Short Bow; BuildItem(1, ItemType.armor,
	/// aType: ArmorType.shield) gives the Light Shield, while the same id with ArmorType.bodyArmor
	/// gives Light Armor.
	/// </summary>
	public void BuildItem(int newId, ItemType newType, WeaponType wType = WeaponType.none, ArmorType aType = ArmorType.none){
		id = newId;
		// id and itemType are stored before the type is checked, so they stay set even when the
		// type or id is not found.
		itemType = newType;
		if(newType == ItemType.weapon){
			BuildWeapon(newId);
		}else if(newType == ItemType.armor){
			BuildArmor(newId, aType);
		}else{
			// Types other than weapon or armor only log an error; every stat keeps the value it
			// had before the call.
			Debug.LogError("Item not found");
			return;
		}
	}
	
	//Weapons
	private void BuildWeapon(int newId){
		// Weapon ids are 1 for the hammer, 2 for the long sword and 3 for the short bow; any other
		// id logs an error and leaves the stats untouched.
		if(newId == 1){
			nameItem = "Worker Hammer";
			goldValue = 5;
			damage = 4;
			weight = 2;
			weaponType = WeaponType.sword;
			weaponSize = WeaponSize.shortWeapon;
			itemBodyPosition = ItemBodyPosition.armRight;
			// Clips are fetched from the scene sound singleton at build time, so
			// SceneSounds.instance must exist before a weapon is built.
			sndSwing = SceneSounds.instance.GetSound(SoundType.weaponSwing);
			sndSwing2 = SceneSounds.instance.GetSound(SoundType.weaponSwing);
			sndAttackHit = SceneSounds.instance.GetSound(SoundType.fist1Hit);
			iconTexture = "Icons/Weapons/hammer01";
		}else if(newId == 2){
			nameItem = "Long Sword";
			goldValue = 20;
			damage = 16;
			weight = 2;
			weaponType = WeaponType.sword;
			weaponSize = WeaponSize.longWeapon;
			itemBodyPosition = ItemBodyPosition.armRight;
			sndSwing = SceneSounds.instance.GetSound(SoundType.weaponSwing);
			sndSwing2 = SceneSounds.instance.GetSound(SoundType.weaponSwing);
			sndAttackHit = SceneSounds.instance.GetSound(SoundType.weapon1Hit);
			iconTexture = "Icons/Weapons/sword1h01";
		}else if(newId == 3){
			nameItem = "Short Bow";
			goldValue = 15;
			damage = 6;
			weight = 2;
			weaponType = WeaponType.bow;
			weaponSize = WeaponSize.longWeapon;
			itemBodyPosition = ItemBodyPosition.armLeft;
			sndSwing = SceneSounds.instance.GetSound(SoundType.bowSwing);
			// For the bow the second clip is the shot sound, while both melee weapons use the
			// swing clip twice.
			sndSwing2 = SceneSounds.instance.GetSound(SoundType.bowShot);
			sndAttackHit = SceneSounds.instance.GetSound(SoundType.weapon1Hit);
			iconTexture = "Icons/Weapons/bow01";
		}else{
			Debug.LogError("Weapon not found");
			return;
		}
	}
	
	//Armor
	private void BuildArmor(int newId, ArmorType aType){
		// Armor is chosen by aType first and by id second, so shields and body armor each count
		// their ids from 1.
		if(aType == ArmorType.bodyArmor){
			if(newId == 1){
				nameItem = "Light Armor";
				goldValue = 10;
				defense = 3;
				weight = 2;
				armorType = aType;
				itemBodyPosition = ItemBodyPosition.body;
				iconTexture = "Icons/Armor_Body/torso020";
			}else{
				Debug.LogError("Armor not found");
				return;
			}
		}else if(aType == ArmorType.shield){
			if(newId == 1){
				nameItem = "Light Shield";
				goldValue = 6;
				defense = 1;
				weight = 1;
				armorType = aType;
				itemBodyPosition = ItemBodyPosition.armLeft;
				iconTexture = "Icons/Shields/shield02";
			}else if(newId == 2){
				nameItem = "Light Iron Shield";
				goldValue = 10;
				defense = 2;
				weight = 1;
				armorType = aType;
				itemBodyPosition = ItemBodyPosition.armLeft;
				iconTexture = "Icons/Shields/shield01";
			}else{
				Debug.LogError("Shield not found");
				return;
			}
		}else{
			Debug.LogError("Armor Type not found");
			return;
		}
	}
	
	
	//Other Methods
	public int GetItemID(){
		return id;
	}
	public string GetName(){
		return nameItem;
	}
	public int GetGoldValue(){
		return goldValue;
	}
	public int GetDamage(){
		return damage;
	}
	public int GetDefense(){
		return defense;
	}
	public AudioClip GetSound_WeaponSwing(){
		return sndSwing;
	}
	public AudioClip GetSound_WeaponSwing2(){
		return sndSwing2;
	}
	public AudioClip GetSound_WeaponAttackHit(){
		return sndAttackHit;
	}
	public ItemType GetItemType(){
		return itemType;
	}
	public WeaponType GetWeaponType(){
		return weaponType;
	}
	public WeaponSize GetWeaponSize(){
		return weaponSize;
	}
	public ArmorType GetArmorType(){
		return armorType;
	}
	public string GetIconPath(){
		return iconTexture;
	}
	public ItemBodyPosition GetBodyPosition(){
		return itemBodyPosition;
	}
}
