/*
 * The base set of game-specific hooks, reached through the static mInstance. The static wrappers
 * forward to virtual _Instance methods, so mInstance must hold an object before any wrapper runs.
 * The default bodies do nothing or return null, true or a plain cInputManager, and a game subclass
 * overrides them to supply real behaviour.
 */
using UnityEngine;

public class cGameSpecificFunctions
{
	/// <summary>
	/// Stays null until assigned; the static wrappers use it without a null check.
	/// </summary>
	public static cGameSpecificFunctions mInstance = null;


	//MapEvents
	public virtual void demo_HandlePostMapLoadProcess(){}
	public virtual void demo_EnsureWithinBounds(cEntity e){}

	//InputManager 
	public virtual cInputManager input_CreateInputManager(cPlayer pIn)
	{
		// The default gives a standard input manager for the player.
		return new cInputManager(pIn);
	}

	//Items
	public static void itemDrops_ProcessGenericDrops_Enemy(cEntity e)
	{
		mInstance.itemDrops_ProcessGenericDrops_Enemy_Instance(e);
	}
	public virtual void itemDrops_ProcessGenericDrops_Enemy_Instance(cEntity e){}

	public static void itemDrops_ProcessGenericDrops_MapObject(cMapObject mo)
	{
		mInstance.itemDrops_ProcessGenericDrops_MapObject_Instance(mo);
	}
	public virtual void itemDrops_ProcessGenericDrops_MapObject_Instance(cMapObject mo){}

	//Saving 
	public virtual cGameSaveData[] gameSave_CreateHeaderData()
	{
		// Returning null here leaves cGameSaveManager.mGameSaveData null after init.
		return null;
	}
	public virtual bool gameSave_CanSaveGame()
	{
		// By default this allows an autosave whenever autosaving is enabled.
		return true;
	}
	public virtual void gameSave_SyncToGUIButton(cGUIButton_GameSaveSlot buttonIn,cEntity entityIn,cGameSaveData saveDataIn)
	{}

	//Other 
	public virtual void IMPORTGODOTSAVEDATA(){}

	//Map Objects 
	public static void mapObject_RotatingShoot_SetArrowShooterGameObject(cMapObject mo)
	{
		mInstance.mapObject_RotatingShoot_SetArrowShooterGameObject_Instance(mo);
	}
	public virtual void mapObject_RotatingShoot_SetArrowShooterGameObject_Instance(cMapObject mo){}

	//Weapon changes 
	public static cEntityData weaponChangesClass_ResolveEntityDataFromCurrentCombatSkill(cSkill skillIn)
	{
		return mInstance.weaponChangesClass_ResolveEntityDataFromCurrentCombatSkill_Instance(skillIn);
	}	
	public virtual cEntityData weaponChangesClass_ResolveEntityDataFromCurrentCombatSkill_Instance(cSkill skillIn)
	{
		// The default means no entity data is resolved from a skill.
		return null;
	}


	public static cItemData skillDeterminesSpecialWeapon_ResolveSpecialWeaponItemDataFromCurrentCombatSkill(cSkill skillIn)
	{
		return mInstance.skillDeterminesSpecialWeapon_ResolveSpecialWeaponItemDataFromCurrentCombatSkill_Instance(skillIn);
	}	
	public virtual cItemData skillDeterminesSpecialWeapon_ResolveSpecialWeaponItemDataFromCurrentCombatSkill_Instance(cSkill skillIn)
	{
		// The default means no special weapon item is resolved from a skill.
		return null;
	}
}
