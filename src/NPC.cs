/*
 * Groups three enums for NPC activity states, skill kinds and sound effect identifiers.
 */
using UnityEngine;

public enum NPCState { idle, inCombat, gatheringFood_Fruit, gatheringOre, inPatrol, guarding, following };
public enum SkillType { none, damage, defense, speed, combo, gold, life, magic, experience }
/// <summary>
/// Members are numbered by position, so inserting one shifts every later value.
/// </summary>
public enum SoundType { grass1, grass2, grass3, jumpStart, jumpEnd, weaponSwing, fist1Hit, weapon1Hit,
						voiceImpact1, voiceImpact2, voiceImpact3, monsterAttack1, monsterAttack2, monsterAttack3, monsterDeath1, monsterDeath2, monsterDeath3, 
						humanDeath1, humanDeath2, humanDeath3, bowSwing, bowShot, levelUp}
