/*
 * Holds the game-specific hooks the shared base code calls for demo map bounds, input setup, enemy
 * drops, save slots and class looks, plus a one-time importer for older-format saves. Constructing
 * it registers the instance in the base class's static slot, so it must be created before anything
 * reaches the hooks through that slot. IMPORTGODOTSAVEDATA first fills each slot header from one
 * header file. It then parses each valid slot's own file into a single pooled scratch entity and
 * writes every slot back through the slot's save, or renames it for deletion. The two resolver
 * methods map a skill's level onto a tier index into per-class tables.
 */
using UnityEngine;

public class cGameSpecificFunctionsTQ : cGameSpecificFunctions
{
	public cGameSpecificFunctionsTQ () : base ()
	{
		cGameSpecificFunctions.mInstance = this;
	}

	public override void demo_HandlePostMapLoadProcess ()
	{

	}

	public override void demo_EnsureWithinBounds (cEntity e)
	{
		// Past x 104 the entity gets floating text and an automove order back to x 103.5 on the
		// same row, with a 0.3 value and a 5 s walk timeout.
		if (e.mMapPosition.mX > 104f) {
			cMapPresenter.mapText_Spawn (e.mMapPosition, "FREE DEMO", cColor.mColor_Text_Blue);
			e.automove_Get (true).set (cEntityExtension_Automove.TYPE_WALKTO, cMapPosition.convertMapPositionToUnityPosition (103.5f, e.mMapPosition.mY), 0.3f, cEntityExtension_Automove.TIMEOUT_WALK_5s);
		}
	}

	public override cInputManager input_CreateInputManager (cPlayer pIn)
	{
		return new cInputManagerTQ (pIn);
	}

	public override void itemDrops_ProcessGenericDrops_Enemy_Instance (cEntity e)
	{
		// The coin count is truncated: a level 10 enemy with a random factor of 1.0 drops 8 coins,
		// and a level 1 enemy with 0.6 gives 0.48, so 0 coins.
		cGameChanger.itemMap_SpawnOntoGround (e.mMapPosition, DBItemTQ.rCoin, (int)(e.mEntityData.mLevel * 0.8f * cUtil.randomFloat (0.6f, 1.3f)));

		// randomInt's upper bound is exclusive, so below level 20 this drops 0-2 small meat,
		// below 40 it drops 0-3, and from 40 up 0-2 large meat.
		if (e.mEntityData.mLevel < 20) {
			cGameChanger.itemMap_SpawnOntoGround (e.mMapPosition, DBItemTQ.rFood_Meat_S, cUtil.randomInt (0, 3));
		} else if (e.mEntityData.mLevel < 40) {
			cGameChanger.itemMap_SpawnOntoGround (e.mMapPosition, DBItemTQ.rFood_Meat_S, cUtil.randomInt (0, 4));
		} else {
			cGameChanger.itemMap_SpawnOntoGround (e.mMapPosition, DBItemTQ.rFood_Meat_L, cUtil.randomInt (0, 3));
		}
	}

	public override void itemDrops_ProcessGenericDrops_MapObject_Instance (cMapObject mo)
	{

	}

	public override cGameSaveData[] gameSave_CreateHeaderData ()
	{
		// There is one header per save slot, and each header receives its slot index.
		cGameSaveDataTQ[] saves = new cGameSaveDataTQ[cGameSettings.GAMESAVE_MAXSAVESLOTS];

		for (int i = 0; i < saves.Length; i++) {
			saves [i] = new cGameSaveDataTQ (i);
		}

		return saves;
	}

	public override bool gameSave_CanSaveGame ()
	{
		// Any loaded entity that is non-null and fails isOK(true) blocks saving; with no loaded
		// entities the method returns true.
		for (int i = 0; i < cGameSaveManager.mLoadedEntities_Total; i++) {
			if (cGameSaveManager.mLoadedEntities [i] != null && !cGameSaveManager.mLoadedEntities [i].isOK (true)) {
				return false;
			}
		}

		return true;
	}

	public override void gameSave_SyncToGUIButton (cGUIButton_GameSaveSlot buttonIn, cEntity entityIn, cGameSaveData saveDataIn)
	{
		cGameSaveDataTQ d = (cGameSaveDataTQ)saveDataIn;

		// These four elements show only for a slot with valid data; the completed image is then
		// narrowed by the completion state below, so this order matters.
		buttonIn.mImage_Entity.gameObject.SetActive (d.mHasValidSaveData);
		buttonIn.mImage_Completed.gameObject.SetActive (d.mHasValidSaveData);	
		buttonIn.mText_Level.gameObject.SetActive (d.mHasValidSaveData);
		buttonIn.mText_Time.gameObject.SetActive (d.mHasValidSaveData);

		if (d.mHasValidSaveData) {
			buttonIn.mLinkedEntityData = entityIn.mEntityData;

			// The sprite choice is given a random value between 0 and 1, so repeated syncs may
			// show different sprites.
			buttonIn.mImage_Entity.sprite = entityIn.mEntityData.resolveSprite (cUtil.randomFloat (0f, 1f));
			buttonIn.mText_Level.text = "Lv." + entityIn.mPlayerData.mLevel;
			buttonIn.mImage_Completed.gameObject.SetActive (d.mCompletionState > 0);

			// Hours and minutes are zero-padded to two digits, so 3 h 5 m shows as "03:05" and 125
			// h stays "125".
			buttonIn.mText_Time.text = string.Empty + (d.mTimePlayed_H >= 10 ? string.Empty + d.mTimePlayed_H : "0" + d.mTimePlayed_H);
			buttonIn.mText_Time.text += ":" + (d.mTimePlayed_M >= 10 ? string.Empty + d.mTimePlayed_M : "0" + d.mTimePlayed_M);		
		}
	}


	/// <summary>
	/// The import runs at most once, because the flag is set and saved before any file is read; a
	/// missing header or a failed slot is not retried on a later launch.
	/// </summary>
	public static void IMPORTGODOTSAVEDATA ()
	{
		if (cGameSettings.GODOT_IMPORTEDGAMESAVEDATA) {
			return;
		}

		cGameSettings.GODOT_IMPORTEDGAMESAVEDATA = true;
		cConfigManager.saveConfig ();

		string path = "/data/data/com.beltano.thronequest/files/";
		string fileName = "_headerData.txt";

		// On PC the base path is trimmed with parseSub at the given folder name, and a roaming
		// folder is appended; otherwise the fixed app data path is used.
		if (cUtil.isPC ()) {
			string p = Application.persistentDataPath;
			p = cUtil.parseSub (ref p, "AppData");

			path = p + "AppData/Roaming/Godot/app_userdata/ThroneQuest/";
			cUtil.log ("PC pat=" + path);
		}

		if (!cFile.openFile_Read_FromDisk (path + fileName)) {
			cUtil.log ("Save data false..");
			return;
		}

		cUtil.log ("GOT SAVE DATA!");

		// One pooled entity is reserved from the save manager and reused as a scratch container
		// for every slot.
		cGameSaveManager.entity_Reset_PrepareForGameLoad ();
		cEntity e = cGameSaveManager.entity_GetNext ();

		for (int i = 0; i < 4; i++) {
			// A line is read for all four header rows, even when the slot is skipped, so the file
			// position stays aligned with the rows.
			cFile.read_GetLineFromDisk_AsCurrent ();

			cGameSaveDataTQ s = i < cGameSettings.GAMESAVE_MAXSAVESLOTS ? (cGameSaveDataTQ)cGameSaveManager.mGameSaveData [i] : null;//if i >= 4 then it is cloud save data i don't care about
			if (s != null) {
				int saveVersion = cFile.parseInt ();

				// Version 0 rows hold a validity flag and four ints, and version 1 rows add a
				// completion flag; rows with other versions leave the slot header unchanged.
				if (saveVersion == 0) {
					s.mHasValidSaveData = cUtil.parseSubBool_SLOWSPECIALCASE_MIGHTBESAVEDASWORD (ref cFile.mWorkingString, "ï");

					if (s.mHasValidSaveData) {
						s.mTutorialState = cFile.parseInt ();
						s.mTimePlayed_S = cFile.parseInt ();
						s.mTimePlayed_H = cFile.parseInt ();
						s.mTimePlayed_M = cFile.parseInt ();
					}

				} else if (saveVersion == 1) {
					s.mHasValidSaveData = cUtil.parseSubBool_SLOWSPECIALCASE_MIGHTBESAVEDASWORD (ref cFile.mWorkingString, "ï");

					if (s.mHasValidSaveData) {
						s.mTutorialState = cFile.parseInt ();
						s.mTimePlayed_S = cFile.parseInt ();
						s.mTimePlayed_H = cFile.parseInt ();
						s.mTimePlayed_M = cFile.parseInt ();

						s.mCompletionState = cUtil.parseSubBool_SLOWSPECIALCASE_MIGHTBESAVEDASWORD (ref cFile.mWorkingString, "ï") ? 1 : 0;
					}
				}
			}
		}

		cFile.closeFile ();

		// The scratch entity is deactivated and given a fresh inventory, player data and a zero
		// position before any slot is parsed into it.
		e.setActive (false);
		e.mInventory = new cInventory (e, null);
		e.mPlayerData = new cPlayerData (e);
		e.mMapPosition = new cMapPosition (0.0f, 0f, 0);

		//parse each individual save...		
		for (int i = 0; i < 4; i++) {
			cGameSaveDataTQ s = i < cGameSettings.GAMESAVE_MAXSAVESLOTS ? (cGameSaveDataTQ)cGameSaveManager.mGameSaveData [i] : null;//if i >= 4 then it is cloud save data i don't care about
			if (s != null) {
				e.mEntityData = DBEntity.getSafe (s.mTimePlayed_S);//short state has been repurposed for SKINCOLOR
				e.mPlayerData.mLevel = s.mTutorialState;//tutorial state has been repurposed for level

				// After being copied onto the entity, the reused fields are cleared so the slot
				// header no longer carries skin and level values.
				s.mTutorialState = 0;
				s.mTimePlayed_S = 0;

				//reset the regular besantz save...
				e.mInventory.resetToEmpty_ForLoading ();
				e.mPlayerData.equip_ResetToEmpty_ForLoading ();
				e.mPlayerData.skill_ResetToEmpty_ForLoading ();
				e.mPlayerData.mHotbarMain.resetToEmpty_ForLoading ();

				if (s.mHasValidSaveData) {
					// Each slot's body lives in its own file named by its index, for example
					// "_gameSave2.txt" for slot 2.
					if (cFile.openFile_Read_FromDisk (path + "_gameSave" + i + ".txt")) {
						IMPORTGODOTSAVEDATA_Sub_ParseOldSave (e, e.mPlayerData, s);
						cFile.closeFile ();

						s.save ();//save to disk on a per slot basis...
					} else {
						// A slot marked valid whose file cannot be opened is demoted and renamed
						// for deletion, the same as an invalid slot.
						s.mHasValidSaveData = false;
						s.delete_RenameFileForDeletion ();
					}		
				} else {
					s.mHasValidSaveData = false;
					s.delete_RenameFileForDeletion ();
				}
			}
		}

		cUtil.log ("done");
	}

	private static void IMPORTGODOTSAVEDATA_Sub_ParseOldSave (cEntity e, cPlayerData p, cGameSaveDataTQ s)
	{
		cFile.read_GetLineFromDisk_AsCurrent ();
		// Only version 3 bodies are parsed; other versions leave the entity as reset and go
		// straight to the equipment matching at the end.
		int saveVersion = cFile.parseInt ();

		// These arrays are indexed by equipment slot and hold the saved inventory index and item
		// data for each slot, for the matching loop at the end.
		int[] hotbarSlotToInventoryIndexBestGuess = new int[p.mEquipSlot.Length];
		cItemData[] hotbarSlotToItemData_itemsGetRenamed = new cItemData[p.mEquipSlot.Length];

		if (saveVersion == 3) {
			s.mTutorialState = cFile.parseInt ();
			s.mTimePlayed_H = cFile.parseInt ();
			s.mTimePlayed_M = cFile.parseInt ();

			cUtil.log (cFile.mWorkingString);

			e.mEntityData = DBEntity.getSafe (cFile.parseInt ());

			// Stored coordinates are divided by 12, so a stored x of 1248 becomes map x 104.
			e.mMapPosition.mX = cFile.parseFloat () / 12f;
			e.mMapPosition.mY = cFile.parseFloat () / 12f;
			e.mMapPosition.mMapIndex = cFile.parseInt ();

			e.mPlayerData.mSpawnPosition.mMapIndex = cFile.parseInt ();
			e.mPlayerData.mSpawnPosition.mX = cFile.parseFloat () / 12f;
			e.mPlayerData.mSpawnPosition.mY = cFile.parseFloat () / 12f;

			e.mStatHP = cFile.parseFloat();

			//player data	

			p.mLevel = cFile.parseInt ();

			p.mEXP = cFile.parseFloat ();
			e.mStatHP = cFile.parseFloat ();

			e.mIsDead = cUtil.parseSubBool_SLOWSPECIALCASE_MIGHTBESAVEDASWORD (ref cFile.mWorkingString, "ï");

			//titles... (DEPRICATED)
			cFile.parseInt ();

			//skills...
			int len = cFile.parseInt ();
			// Entries beyond the current skill count are still read and discarded, so the
			// following fields stay aligned.
			for (int i = 0; i < len; i++) {
				if (i < p.mSkill.Length) {
					p.mSkill [i].mLevel = cFile.parseInt ();
					p.mSkill [i].mEXP = cFile.parseFloat ();
				} else {
					cFile.parseInt ();
					cFile.parseFloat ();
				}
			}

			//equipment...
			len = cFile.parseInt ();
			for (int i = 0; i < len; i++) {
				string s_slot = cFile.parseSub ();

				// An "n" token marks an empty equipment slot and consumes nothing more; a filled
				// slot is followed by an item id. int.Parse throws on any other non-numeric token.
				if (s_slot != "n") {
					if (i < hotbarSlotToInventoryIndexBestGuess.Length) {
						hotbarSlotToInventoryIndexBestGuess [i] = int.Parse (s_slot);
						hotbarSlotToItemData_itemsGetRenamed [i] = DBItem.getSafe (cFile.parseInt ());
					} else {
						// Surplus slots consume their item id to keep the stream aligned.
						cFile.parseInt ();
					}
				}
			}

			//hotbar denormalized...
			len = cFile.parseInt ();
			// The hotbar keeps only item data links, with no counts; surplus or "n" entries are
			// skipped.
			for (int i = 0; i < len; i++) {
				string s_dbSlot = cFile.parseSub ();

				if (s_dbSlot != "n" && i < p.mHotbarMain.mHotbarSlot.Length) {
					p.mHotbarMain.mHotbarSlot [i].mLinkedItemData = DBItem.getSafe (int.Parse (s_dbSlot));
				}
			}
	

			//Inventory
			cFile.read_GetLineFromDisk_AsCurrent ();
			len = cFile.parseInt ();

			for (int i = 0; i < len; i++) {
				cItemData id = DBItem.getSafe (cFile.parseInt ());
				long am = cFile.parseLong ();
				int index = cFile.parseInt ();
				// This flag is read only to advance past it.
				cUtil.parseSubBool_SLOWSPECIALCASE_MIGHTBESAVEDASWORD (ref cFile.mWorkingString, "ï");

				e.mInventory.addItem_AtSpecificSlot (id, am, index, false);
			}

			//treasures
			cFile.read_GetLineFromDisk_AsCurrent();
			len = cFile.parseInt();
			for (int i = 0; i < len; i++) {
				// The treasure, switch and POI tables are global, so each slot's parse overwrites
				// the previous slot's values; each slot is saved before the next one is parsed.
				if (i < DBTreasure.mTotal) {
					DBTreasure.get (i).mHasBeenClaimed = cFile.parseFirstCharAsBool ();
				}  else {
					cFile.parseFirstCharAsBool ();
				}
			}

			//Flags/switches
			cFile.read_GetLineFromDisk_AsCurrent();
			len = cFile.parseInt();
			for (int i = 0; i < len; i++) {
				if (i < DBSwitch.mTotal) {
					DBSwitch.get (i).mState = cFile.parseFirstCharAsBool () ? 1 : 0;
				}  else {
					cFile.parseFirstCharAsBool ();
				}
			}

			//Discovered POIs
			len = cFile.parseInt();
			for (int i = 0; i < len; i++) {
				if (i < DBPOI.mTotal) {
					DBPOI.get (i).mHasBeenDiscovered = cFile.parseFirstCharAsBool ();
				}  else {
					cFile.parseFirstCharAsBool ();
				}
			}
		}

		// Example: if equipment slot 2 was saved at inventory index 7 with item X and index 7
		// still holds X, that item is bound. Otherwise the first inventory item with X is used,
		// and it is kept only if it is equipment.
		for (int i = 0; i < hotbarSlotToItemData_itemsGetRenamed.Length; i++) {
			cItem inventoryItem = e.mInventory.findItemWithSlotIndex (hotbarSlotToInventoryIndexBestGuess [i]);//does this index contain an item
			if (inventoryItem != null && inventoryItem.mItemData == hotbarSlotToItemData_itemsGetRenamed [i]) {//if the item still has the same name, we assume equipment is still located at same slot index
				p.mEquipSlot [i].mItem = inventoryItem;
				if (p.mEquipSlot [i].mItem != null) {
					p.mEquipSlot [i].mItem.mEquippedToSlot = i;
				}
			} else {//find equipment by name...
				p.mEquipSlot [i].mItem = e.mInventory.findFirstItemWithItemData (hotbarSlotToItemData_itemsGetRenamed [i]);
				if (p.mEquipSlot [i].mItem != null) {
					if (p.mEquipSlot [i].mItem.mItemData.mBaseType != DBItem.BASETYPE_EQUIPMENT) {
						p.mEquipSlot [i].mItem = null;
					} else {
						p.mEquipSlot [i].mItem.mEquippedToSlot = i;
					}
				}
			}
		}
	}

	public override void mapObject_RotatingShoot_SetArrowShooterGameObject_Instance (cMapObject mo)
	{
		// This requires the object's first-child chain to be at least four levels deep, because
		// GetChild throws on a missing index.
		mo.mTransform_MiscSignificantTransform = mo.transform.GetChild (0).GetChild (0).GetChild (0).GetChild (0);
	}

	public override cEntityData weaponChangesClass_ResolveEntityDataFromCurrentCombatSkill_Instance (cSkill skillIn)
	{
		// Example: level 37 gives 1.85, truncated to 1; level 100 gives 5, clamped to 4.
		int levelIndex = (int)((skillIn.mLevel / 100f)*5f);
		levelIndex = Mathf.Min (levelIndex, 4);

		if (skillIn.mSkillData == DBSkillTQ.rPeasant) {
			return DBEntityTQ.rPlayer_NULL [levelIndex];
		} else if (skillIn.mSkillData == DBSkillTQ.rWarrior) {
			return DBEntityTQ.rPlayer_WARRIOR [levelIndex];
		} else if (skillIn.mSkillData == DBSkillTQ.rRogue) {
			return DBEntityTQ.rPlayer_ROGUE [levelIndex];
		} else if (skillIn.mSkillData == DBSkillTQ.rMage) {
			return DBEntityTQ.rPlayer_MAGE [levelIndex];
		} else if (skillIn.mSkillData == DBSkillTQ.rBard) {
			return DBEntityTQ.rPlayer_BARD [levelIndex];
		} else if (skillIn.mSkillData == DBSkillTQ.rBlacksmith) {
			return DBEntityTQ.rPlayer_BLACKSMITH [levelIndex];
		} else if (skillIn.mSkillData == DBSkillTQ.rChef) {
			return DBEntityTQ.rPlayer_CHEF [levelIndex];
		} else if (skillIn.mSkillData == DBSkillTQ.rNinja) {
			return DBEntityTQ.rPlayer_NINJA [levelIndex];
		} else if (skillIn.mSkillData == DBSkillTQ.rMetalist) {
			return DBEntityTQ.rPlayer_METALIST [levelIndex];
		} else if (skillIn.mSkillData == DBSkillTQ.rMermaid) {
			return DBEntityTQ.rPlayer_MERMAID [levelIndex];
		} else if (skillIn.mSkillData == DBSkillTQ.rCat) {
			return DBEntityTQ.rPlayer_CAT [levelIndex];
		} else if (skillIn.mSkillData == DBSkillTQ.rPirate) {
			return DBEntityTQ.rPlayer_PIRATE [levelIndex];
		} else if (skillIn.mSkillData == DBSkillTQ.rNerd) {
			return DBEntityTQ.rPlayer_NERD [levelIndex];
		}

		// An unmatched skill is logged and yields null, so callers receive no entity data.
		cUtil.log ("ERROR! No entity data found for skill index=" + skillIn.mSkillData.mIndexInDatabase);
		return null;
	}

	public override cItemData skillDeterminesSpecialWeapon_ResolveSpecialWeaponItemDataFromCurrentCombatSkill_Instance (cSkill skillIn)
	{
		// As the look: level 0-19 maps to weapon 0, and 20 steps per weapon. Level 80 and above
		// all clamp to weapon 4.
		int levelIndex = (int)((skillIn.mLevel / (float)cGameSettings.SKILL_MAXLEVEL) * cGameSettings.SKILL_MAXSPECIALTIERS);
		levelIndex = Mathf.Min (levelIndex, cGameSettings.SKILL_MAXSPECIALTIERS - 1);

		if (skillIn.mSkillData == DBSkillTQ.rWarrior) {
			return DBItemTQ.rEquip_Weapon_WARRIOR_Special [levelIndex];
		} else if (skillIn.mSkillData == DBSkillTQ.rRogue) {
			return DBItemTQ.rEquip_Weapon_ROGUE_Special [levelIndex];
		} else if (skillIn.mSkillData == DBSkillTQ.rMage) {
			return DBItemTQ.rEquip_Weapon_MAGE_Special [levelIndex];
		} else if (skillIn.mSkillData == DBSkillTQ.rBard) {
			return DBItemTQ.rEquip_Weapon_BARD_Special [levelIndex];
		} else if (skillIn.mSkillData == DBSkillTQ.rBlacksmith) {
			return DBItemTQ.rEquip_Weapon_BLACKSMITH_Special [levelIndex];
		} else if (skillIn.mSkillData == DBSkillTQ.rChef) {
			return DBItemTQ.rEquip_Weapon_CHEF_Special [levelIndex];
		} else if (skillIn.mSkillData == DBSkillTQ.rNinja) {
			return DBItemTQ.rEquip_Weapon_NINJA_Special [levelIndex];
		} else if (skillIn.mSkillData == DBSkillTQ.rMetalist) {
			return DBItemTQ.rEquip_Weapon_METALIST_Special [levelIndex];
		} else if (skillIn.mSkillData == DBSkillTQ.rMermaid) {
			return DBItemTQ.rEquip_Weapon_MERMAID_Special [levelIndex];
		} else if (skillIn.mSkillData == DBSkillTQ.rCat) {
			return DBItemTQ.rEquip_Weapon_CAT_Special [levelIndex];
		} else if (skillIn.mSkillData == DBSkillTQ.rPirate) {
			return DBItemTQ.rEquip_Weapon_PIRATE_Special [levelIndex];
		} else if (skillIn.mSkillData == DBSkillTQ.rNerd) {
			return DBItemTQ.rEquip_Weapon_NERD_Special [levelIndex];
		}

		// Any skill not listed, including the peasant skill that the class-look resolver does
		// handle, falls back to the default combat projectile.
		return DBItem.mDefaultCombatProjectile;
	}
}
