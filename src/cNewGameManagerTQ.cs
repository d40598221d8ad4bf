using UnityEngine;

public class cNewGameManagerTQ : cNewGameManager {
	public cMapPosition NEWGAME_STARTINGPOSITION = new cMapPosition (9.5f, 180.5f, 1);
	
	public cNewGameManagerTQ () {
		// Each construction replaces the global instance.
		cNewGameManager.mInstance = this;
	}
	
	/* --------------------------- reset entity and game save data ----------------------------- */
	
	public override void reset_Game () {
		base.reset_Game ();
	}
	
	public void reset_GameSave (cGameSaveDataTQ saveDataIn) {
		saveDataIn.reset ();
	}
	
	public void reset_PlayerEntity (cEntity e) {
		// reset playerData
		
		e.mEntityData = DBEntityTQ.rPlayer_NULL [0];
		e.mPlayerData.mLevel = 0;
		
		// reset map
		
		e.mMapPosition.set (NEWGAME_STARTINGPOSITION);
		// The spawn point starts out equal to the starting position.
		e.mPlayerData.mSpawnPosition.set (e.mMapPosition);
		
		// reset
		
		e.mInventory.resetToEmpty_ForLoading ();
		
		for (var a=0; a<e.mPlayerData.mSkill.Length; a++) { e.mPlayerData.mSkill[a].reset(); }
		for (var a=0; a<e.mPlayerData.mEquipSlot.Length; a++) { e.mPlayerData.mEquipSlot[a].reset(); }
		e.mPlayerData.mHotbarMain.resetToEmpty_ForLoading ();
	}

	/* --------------------- Create new game -------------------------------- */
	
	public override void newGame_Create (cGameSaveData saveDataIn)
	{
		// Throws InvalidCastException if a different save data type is passed.
		var a = (cGameSaveDataTQ)saveDataIn;
		
		// -
		
		this.reset_Game();
		this.reset_GameSave (a);
		
		// - setup as valid save data
		//		if we don't do this the save won't be recognized by menus
		
		a.mHasValidSaveData = true;
		
		// - add items
		
		cGameSaveManager.entity_Reset_PrepareForGameLoad();
		var e = cGameSaveManager.entity_GetNext ();
		this.reset_PlayerEntity (e);
		
		// This flag is set when any slot's header shows a completed game.
		if (cGameSettings.PLAYER_HASCOMPLETEDGAME) {
			e.mInventory.addItem (DBItemTQ.rThrone[4]); // give them a throne
		}
		
		e.mInventory.addItem(DBItemTQ.rCoin, 40); // let's give them coins
		e.mInventory.addItem(DBItemTQ.rPotionHP_S, 5);
		e.mInventory.addItem(DBItemTQ.rPotionSpecialMeter, 3);
		e.mInventory.addItem(DBItemTQ.rFood_Apple, 5); // something to eat
		// Hotbar slots 0 and 1 point at item types added just above.
		e.mPlayerData.mHotbarMain.getHotbarSlot (0).set (DBItemTQ.rFood_Apple);
		e.mPlayerData.mHotbarMain.getHotbarSlot (1).set (DBItemTQ.rPotionHP_S);
		
		// - save current game & load it
		//		loading is complex and will setup map and everything for us
		
		cGameSaveManager.saveCurrentGame (false);
		// The save writes the file first, so the full load then builds the game from it.
		cGameSaveManager.load_CurrentGameFully ();
	}
}
