/*
 * Holds a skill's id, name, type, icon, current level, unlock level and XP cost; it declares no
 * methods.
 */
using UnityEngine;

public class SkillClass {
	private int id = 0;
	private string nameSkill = "";
	private SkillType skillType;
	private string iconTexture = "";
	private int level = 0;
	private int levelRequired = 0; //For unlock
	private int xpCosts;
}
