/*
 * Saves and loads one numbered player save slot as a text file of fields separated by 'ï'. save
 * takes the first loaded entity and writes it to a TEMP file in a fixed order: a header line, an
 * inventory line, one line holding skills, equipment and hotbar, then one line each for treasure,
 * switch and POI state. It then renames the old file aside and renames the TEMP file into place.
 * load reads the header first and stops there for header-only requests; a version "2" file is then
 * read back line by line into the next entity from cGameSaveManager, and equipment the entity can
 * no longer use is removed. The field order in save and load must match exactly, or every later
 * field is misread.
 */
using UnityEngine;

public class cGameSaveDataTQ : cGameSaveData
{
	public int mTimePlayed_H;
	public int mTimePlayed_M;
	public int mTimePlayed_S;
	public int mCompletionState; // 0 - not complete, 1 - complete
	public int mTutorialState;
	

	private cEntity mEntity;

	/// <summary>
	/// The index names this slot's file, game_&lt;index&gt;.txt, inside the save folder.
	/// </summary>
	public cGameSaveDataTQ (int indexIn)
	{
		this.mIndexInContainer = indexIn;
	}
	/// <summary>
	/// Clearing mHasHeaderBeenLoaded makes a later header-only load read the file again rather than
	/// return early.
	/// </summary>
	public override void reset ()
	{
		this.mHasValidSaveData = false;
		this.mHasHeaderBeenLoaded = false;
		mTimePlayed_H = 0;
		mTimePlayed_M = 0;
		mTimePlayed_S = 0;
		mCompletionState = 0;
		mTutorialState = 0;
	}
	/// <summary>
	/// Callers append the file name directly to this result without adding a separator.
	/// </summary>
	public override string getPath ()
	{
		return Application.persistentDataPath + "/" + cGameSettings.PATH_GAMESAVE;
	}
	/// <summary>
	/// The file is renamed rather than removed, and the outcome is only logged; nothing is
	/// returned.
	/// </summary>
	public override void delete_RenameFileForDeletion ()
	{
		cUtil.log("DELETE GAME SAVE - BEGIN");
		// For slot 2 this gives "game_2_DEL_<timestamp>_<random>.txt"; the random part lowers the
		// chance of a clash when two renames share a timestamp.
		var newFileName = this.getPath()+"game_"+mIndexInContainer+"_DEL_"+cUtil.getTimeStamp_ForFileName()+"_"+cUtil.randomInt(0,1000)+".txt";
		if (cFile.path_Raname(this.getPath()+"game_"+mIndexInContainer+".txt", newFileName)) {
			cUtil.log("DELETE GAME SAVE - COMPLETE!");
		} else {
			cUtil.log("Delete game save.. not complete");
		}
	}
	public override bool save ()
	{
		// Requires cGameSaveManager.mLoadedEntities to already hold the player at index 0.
		cEntity player = cGameSaveManager.mLoadedEntities[0];
		
		cFile.path_EnsureExists(this.getPath());
		
		// Writing to a .txtTEMP file leaves the existing save untouched until the new file is
		// closed; if opening fails, false is returned and nothing is renamed.
		if (cFile.openFile_Write(this.getPath()+"game_"+mIndexInContainer+".txtTEMP", false) == false) {
			return false;
		}
		
		// ------ header => line1
		
		var s = cUtil.subData ("2", 'ï');
		cUtil.subData (ref s, player.mPlayerData.mLevel, 'ï');
		cUtil.subData (ref s, player.mEntityData.mIndexInContainer, 'ï');
		
		cUtil.subData (ref s, mTimePlayed_H, 'ï');
		cUtil.subData (ref s, mTimePlayed_M, 'ï');
		cUtil.subData (ref s, mTimePlayed_S, 'ï');
		cUtil.subData (ref s, mCompletionState, 'ï');
		cUtil.subData (ref s, mTutorialState, 'ï');
		
		// ------
		
		player.mMapPosition.toSaveString (ref s);
		player.mPlayerData.mSpawnPosition.toSaveString (ref s);
		
		cUtil.subDataFloat (ref s, player.mStatHP, 'ï');
		cUtil.subData (ref s, player.mPlayerData.mLevel, 'ï');
		cUtil.subDataFloat (ref s, player.mPlayerData.mEXP, 'ï');
		cUtil.subData (ref s, player.mIsDead, 'ï');
		
		cFile.write_WriteLine(ref s); // - END LINE
		
		// ------ inventory
		
		s = string.Empty;
		// The inventory line is the item count followed by each item in core-item form.
		cUtil.subData (ref s, player.mInventory.mTotal, 'ï');
		
		// -
		
		for (var a=0; a<player.mInventory.mTotal; a++) {
			player.mInventory.mItem[a].toSaveString_AsCoreItem (ref s);
		}
				
		// -
		
		cFile.write_WriteLine(ref s); // - END LINE
		
		// ------ skill
		
		s = string.Empty;
		// Skills, equipment and hotbar share this one line because no line is written between
		// them, so load parses all three from a single read.
		cUtil.subData (ref s, player.mPlayerData.mSkill.Length, 'ï');
		
		// -
		
		for (var a=0; a<player.mPlayerData.mSkill.Length; a++) {
			cUtil.subData (ref s, player.mPlayerData.mSkill[a].mLevel, 'ï');
			cUtil.subDataFloat (ref s, player.mPlayerData.mSkill[a].mEXP, 'ï');
		}
		
		// ------ equipSlot
		cUtil.subData (ref s, player.mPlayerData.mEquipSlot.Length, 'ï');
		
		// -
		
		for (var a=0; a<player.mPlayerData.mEquipSlot.Length; a++) {
			if (player.mPlayerData.mEquipSlot[a].mItem == null)
			{
				// An empty slot becomes a bare "n" with no separator; load passes this span to
				// parseFromString_GetItemRef like any other slot.
				s += "n";
				continue;
			}
			// An equipped item is stored as a reference into the inventory, which is why the
			// inventory line comes first.
			player.mInventory.saveToString_AsItemRef(ref s, player.mPlayerData.mEquipSlot[a].mItem);
		}
		
		// ------ hotbarSlot
		cUtil.subData (ref s, player.mPlayerData.mHotbarMain.mHotbarSlot.Length, 'ï');
		
		// -
		
		for (var a=0; a<player.mPlayerData.mHotbarMain.mHotbarSlot.Length; a++) {
			player.mPlayerData.mHotbarMain.mHotbarSlot[a].toSaveString(ref s);
		}
		
		// -
		
		cFile.write_WriteLine(ref s); // - END LINE
		
		// ------ treasureOpened
		
		s = string.Empty;
		DBTreasure.mInstance.toSaveString(ref s);
		
		cFile.write_WriteLine(ref s); // - END LINE
		
		// ------ switchStatus
		
		s = string.Empty;
		DBSwitch.mInstance.toSaveString(ref s);
		
		cFile.write_WriteLine(ref s); // - END LINE
		
		// ------ POIs (ex. Restore Save Point POIs )
		
		s = string.Empty;
		DBPOI.mInstance.toSaveString(ref s);
		
		cFile.write_WriteLine(ref s); // - END LINE
		s = string.Empty;

		// ------ end stuff
		
		cFile.closeFile();
		
		// - delete old file, rename temp-file to new file
		
		cFile.path_Raname(
			this.getPath()+"game_"+mIndexInContainer+".txt",
			this.getPath()+"game_"+mIndexInContainer+"_DEL_"+cUtil.getTimeStamp_ForFileName ()+"_"+cUtil.randomInt(0,1000)+".txt"
		);
		
		// The old file has already been renamed aside, so this puts the new data under the real
		// name; neither rename result is checked, and true is returned either way.
		cFile.path_Raname(
			this.getPath()+"game_"+mIndexInContainer+".txtTEMP",
			this.getPath()+"game_"+mIndexInContainer+".txt"
		);
		
		// -
		
		return true;
	}
	/// <summary>
	/// onlyGetHeader stops after the header line; forceLoadHeader makes a header-only request
	/// re-read the file even when the header is already loaded.
	/// </summary>
	public override bool load (bool onlyGetHeader, bool forceLoadHeader = false)
	{
		if (mHasHeaderBeenLoaded && onlyGetHeader && forceLoadHeader == false) {
			return true;
		}

		// State and the entity pool are reset before the file is opened, so a failed load still
		// leaves this slot cleared.
		this.reset();
		cGameSaveManager.entity_Reset_PrepareForGameLoad ();
		var entity = cGameSaveManager.entity_GetNext();
		
		// - if file doesn't exist return false
		
		if (cFile.openFile_Read_FromDisk(this.getPath()+"game_"+mIndexInContainer+".txt") == false) {
			if (onlyGetHeader == false) {
				cUtil.log("Could not load "+((onlyGetHeader==true)?"Header":"Game")+", path="+this.getPath()+"game_"+mIndexInContainer+".txt");
			}
			return false;
		}
		
		// -
		
		this.mHasHeaderBeenLoaded = true;
		
		// - header line
		
		string s = string.Empty;
		cFile.read_GetLineFromDisk(ref s);
		
		// The first field picks the branch; any value other than "1" or "2" closes the file and
		// returns false at the end.
		string version = cUtil.parseSub (ref s, "ï");
		
		// -
		
		if (version == "1")
		{
			// Version 1 stores a validity flag after the version; a false flag ends the load.
			this.mHasValidSaveData = cUtil.parseSubBool(ref s, "ï");
			if (this.mHasValidSaveData == false) {
				cFile.closeFile ();
				return false;
			}
			
			// Version 1 has no seconds or tutorial field, and even a full load stops after its
			// header.
			entity.mPlayerData.mLevel = cUtil.parseSubInt(ref s, "ï");
			entity.mEntityData = DBEntity.getSafe(cUtil.parseSubInt(ref s, "ï"));
			
			mTimePlayed_H = cUtil.parseSubInt(ref s, "ï");
			mTimePlayed_M = cUtil.parseSubInt(ref s, "ï");
			
			mCompletionState = cUtil.parseSubInt(ref s, "ï");
			
			// -
			
			if (onlyGetHeader) {
				cUtil.log("Header loaded! Path="+this.getPath()+"game_"+mIndexInContainer+".txt");
				cFile.closeFile ();
				return true; // we are done
			}
			
			// -
			
				
			cUtil.log ("Game loaded! Path="+this.getPath()+"game_"+mIndexInContainer+".txt");
			cFile.closeFile ();
			return true;
		}
		else if (version == "2")
		{
			// Version 2 files carry no validity flag and are taken as valid.
			this.mHasValidSaveData = true;
			
			entity.mPlayerData.mLevel = cUtil.parseSubInt(ref s, "ï");
			entity.mEntityData = DBEntity.getSafe(cUtil.parseSubInt(ref s, "ï"));
			
			mTimePlayed_H = cUtil.parseSubInt(ref s, "ï");
			mTimePlayed_M = cUtil.parseSubInt(ref s, "ï");
			mTimePlayed_S = cUtil.parseSubInt(ref s, "ï");
			
			mCompletionState = cUtil.parseSubInt(ref s, "ï");
			mTutorialState = cUtil.parseSubInt(ref s, "ï");	
			
			// -
			
			if (mCompletionState > 0) {
				// This code never sets the flag back to false, so any slot found complete leaves
				// it set.
				cGameSettings.PLAYER_HASCOMPLETEDGAME = true; // sets in main menu device user has completed game
			}
			
			// -
			
			if (onlyGetHeader) {
				cUtil.log("Header loaded! Path="+this.getPath()+"game_"+mIndexInContainer+".txt");
				cFile.closeFile ();
				return true; // we are done
			}
			
			// - map
			
			entity.mMapPosition.parseFromSaveString(ref s);
			entity.mPlayerData.mSpawnPosition.parseFromSaveString(ref s);
			
			// -
			
			entity.mStatHP = cUtil.parseSubFloat(ref s, "ï");
			// The level is parsed a second time and overwrites the value read from the start of
			// the header.
			entity.mPlayerData.mLevel = cUtil.parseSubInt(ref s, "ï");
			entity.mPlayerData.mEXP = cUtil.parseSubFloat(ref s, "ï");
			entity.mIsDead = cUtil.parseSubBool(ref s, "ï");
			
			// - inventory
			
			cFile.read_GetLineFromDisk(ref s);
			
			entity.mInventory.resetToEmpty_ForLoading ();
			var v = cUtil.parseSubInt(ref s, "ï");
			// The array is sized to the saved count plus 20; for example, 12 saved items asks for
			// 32.
			entity.mInventory.array_EnsureHasSize (v + 20);
			for (var a=0; a<v; a++) {
				entity.mInventory.getItemIndex_CreateIfNull(a).parseFromString_AsCoreItem(ref s, ref version);
			}
			entity.mInventory.forceCountCurrency();
			
			// - skill
			
			cFile.read_GetLineFromDisk(ref s);
			
			entity.mPlayerData.skill_ResetToEmpty_ForLoading ();
			
			v = cUtil.parseSubInt(ref s, "ï");
			// When the save holds more skills than the current array, the extra pairs are still
			// read and dropped, which keeps the later equipment fields in place. For example, 10
			// saved skills against an array of 8 reads the last 2 and discards them.
			for (var a=0; a<v; a++) {
				if (a < entity.mPlayerData.mSkill.Length) {
					entity.mPlayerData.mSkill[a].mLevel = cUtil.parseSubInt(ref s, "ï");
					entity.mPlayerData.mSkill[a].mEXP = cUtil.parseSubFloat(ref s, "ï");
				} else {
					cUtil.parseSubInt(ref s, "ï"); // prevents startup errors if user does a downgrade and in DB we reduced the size
					cUtil.parseSubFloat(ref s, "ï");
				}
			}
			
			// - equipSlot
			
			entity.mPlayerData.equip_ResetToEmpty_ForLoading ();
			
			v = cUtil.parseSubInt(ref s, "ï");
			// References resolve against the inventory loaded just before; surplus entries are
			// read and dropped for the same alignment reason.
			for (var a=0; a<v; a++) {
				if (a < entity.mPlayerData.mEquipSlot.Length) {
					entity.mPlayerData.mEquipSlot[a].mItem = entity.mInventory.parseFromString_GetItemRef(ref s);
				} else {
					entity.mInventory.parseFromString_GetItemRef(ref s);
				}
			}
			
			// - hotbar
			
			entity.mPlayerData.mHotbarMain.resetToEmpty_ForLoading ();
			
			v = cUtil.parseSubInt (ref s, "ï");
			for (var a=0; a<v; a++) {
				if (a < entity.mPlayerData.mHotbarMain.mHotbarSlot.Length) {
					entity.mPlayerData.mHotbarMain.mHotbarSlot[a].parseFromString(ref s, entity.mInventory);
				} else {
					// A throwaway slot consumes surplus hotbar entries so the read position stays
					// correct.
					new cHotbarSlot().parseFromString(ref s, entity.mInventory);
				}
			}
			
			// - treasureOpened
			
			cFile.read_GetLineFromDisk(ref s);
			DBTreasure.mInstance.parseFromSaveString(ref s);
			
			// - switchStatus
			
			cFile.read_GetLineFromDisk(ref s);
			DBSwitch.mInstance.parseFromSaveString(ref s);
			
			// - POIs (ex. Restore Save Point POIs )
			
			cFile.read_GetLineFromDisk(ref s);
			DBPOI.mInstance.parseFromSaveString(ref s);
				
			// - end done!
			
			cUtil.log("Game loaded! Path="+this.getPath()+"game_"+mIndexInContainer+".txt");
			cFile.closeFile ();
			
			// - 
			
			this.load_PostLoad_EnsureEntityIntegrity (entity);
			
			// -
			
			return true;
		}

		cFile.closeFile ();
		return false;
	}
	/// <summary>
	/// For each filled slot that cGameChanger.equip_CanEquipItem rejects, the item's
	/// mEquippedToSlot is set to -1 and the slot is emptied. For example, an item in slot 3 that
	/// fails the check stays in the inventory but is no longer equipped.
	/// </summary>
	public override void load_PostLoad_EnsureEntityIntegrity (cEntity e)
	{
		for (var a=0; a<e.mPlayerData.mEquipSlot.Length; a++) {
			if (e.mPlayerData.mEquipSlot[a].mItem == null) {continue;}
			
			if (cGameChanger.equip_CanEquipItem (e.mPlayerData.mEquipSlot[a].mItem, e, a) == false) {
				e.mPlayerData.mEquipSlot[a].mItem.mEquippedToSlot = -1;
				e.mPlayerData.mEquipSlot[a].mItem = null;
			}
		}
	}
}
