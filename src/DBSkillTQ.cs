/*
 * Registers the Tourist Quest skills. loadDatabase sizes storage for 13, passes each static field
 * by ref to cr along with its name, and then sets rPeasant as the default combat skill.
 */
using UnityEngine;

/// <summary>
/// Skill database. Tourist Quest Variant
/// </summary>
public class DBSkillTQ : DBSkill
{

/// <summary>
/// Each field starts null and is handed by ref to cr in loadDatabase.
/// </summary>
public static cSkillData rPeasant = null;
public static cSkillData rWarrior = null;
public static cSkillData rRogue = null;
public static cSkillData rMage = null;
public static cSkillData rBard = null;
public static cSkillData rBlacksmith = null;
public static cSkillData rChef = null;
public static cSkillData rNinja = null;
public static cSkillData rMetalist = null;
public static cSkillData rMermaid = null;
public static cSkillData rCat = null;
public static cSkillData rPirate = null;
public static cSkillData rNerd = null;



public DBSkillTQ()
{
	// To make the constructor initializes the instance (`mInstance`) of this Singleton
	mInstance = this;
}

public override void loadDatabase()
{
	setArraySize(13);
	cr(ref rPeasant, "Peasant");
	cr(ref rWarrior, "Warrior");
	cr(ref rRogue, "Rogue");
	cr(ref rMage, "Mage");
	cr(ref rBard, "Bard");
	cr(ref rBlacksmith, "Blacksmith");
	cr(ref rChef, "Chef");
	cr(ref rNinja, "Ninja");
	cr(ref rMetalist, "Metalist");
	cr(ref rMermaid, "Mermaid");
	cr(ref rCat, "Cat");
	cr(ref rPirate, "Pirate");
	cr(ref rNerd, "Nerd");

	// Must come after the cr call for rPeasant. Before that call the field still holds its initial
	// null.
	mDefaultCombatSkill = rPeasant;

	cUtil.log("Databse skill TQ loaded! Total=" + mTotal);
}

}
