/*
 * Applies game-specific actions chosen by action index: healing potions, a mana potion, foods, and
 * the game-completion event. Each consumable branch returns false when there is no entity or the
 * stat is already full. Otherwise it applies the effect through cGameChanger and returns true, so
 * the caller can tell whether the item was actually used. Unmatched indices fall through to false.
 */
using UnityEngine;
using UnityEngine.Playables;

public class cActionManagerTQ : cActionManager
{
    /// <summary>
    /// Item actions start at 1000 and game events at 2000. These values are compared with
    /// cAction.mActionIndex.
    /// </summary>
    public const int ACTION_ITEM_POTION_HP_S = 1000;
    public const int ACTION_ITEM_POTION_HP_M = 1001;
    public const int ACTION_ITEM_POTION_HP_L = 1002;
    public const int ACTION_ITEM_POTION_SPECIAL = 1003;

    public const int ACTION_ITEM_FOOD_APPLE = 1021;
    public const int ACTION_ITEM_FOOD_ORANGE = 1022;
    public const int ACTION_ITEM_FOOD_MEAT_S = 1023;
    public const int ACTION_ITEM_FOOD_MEAT_L = 1024;
    public const int ACTION_ITEM_FOOD_CHEESE = 1025;
    public const int ACTION_ITEM_FOOD_CARROT = 1026;

    public const int ACTION_GAME_COMPLETE = 2000;

    public cActionManagerTQ()
    {
        mInstance = this;
    }

    public override bool processAction_GameSpecific(cAction actionIn, cEntity entityIn, cPlayer playerIn = null)
    {
        if (actionIn.mActionIndex == ACTION_ITEM_POTION_HP_S)
        {
            // The bool test on a Unity object treats a destroyed entity the same as null.
            if (!entityIn) { return false; }

            if (entityIn.mStatHP >= entityIn.mStatTHP) { return false; }

            // Heal is a share of max HP plus a flat amount, scaled by the potion multiplier. At
            // 1000 max HP and a multiplier of 1, the small potion gives 1000 × 0.15 + 100 = 250.
            cGameChanger.modifyHP(entityIn, (entityIn.mStatTHP * 0.15f + 100.0f) * cGameSettings.ITEM_USAGE_POTION_RECOVER_MULT);

            return true;
        }
        if (actionIn.mActionIndex == ACTION_ITEM_POTION_HP_M)
        {
            if (!entityIn) { return false; }

            if (entityIn.mStatHP >= entityIn.mStatTHP) { return false; }

            // The medium potion gives 20% plus 600, which is 800 at 1000 max HP before the
            // multiplier.
            cGameChanger.modifyHP(entityIn, (entityIn.mStatTHP * 0.2f + 600.0f) * cGameSettings.ITEM_USAGE_POTION_RECOVER_MULT);

            return true;
        }
        if (actionIn.mActionIndex == ACTION_ITEM_POTION_HP_L)
        {
            if (!entityIn) { return false; }

            if (entityIn.mStatHP >= entityIn.mStatTHP) { return false; }

            // The large potion gives 40% plus 1500, which is 1900 at 1000 max HP before the
            // multiplier.
            cGameChanger.modifyHP(entityIn, (entityIn.mStatTHP * 0.4f + 1500.0f) * cGameSettings.ITEM_USAGE_POTION_RECOVER_MULT);

            return true;
        }
        if (actionIn.mActionIndex == ACTION_ITEM_POTION_SPECIAL)
        {
            if (!entityIn) { return false; }
            // Mana is stored on player data, so non-player entities cannot use this.
            if (entityIn.mPlayerData == null) { return false; }
            if (entityIn.mPlayerData.mStatMP >= entityIn.mPlayerData.mStatTMP) { return false; }


            // Passes the full max MP as the amount, whatever the current MP is.
            cGameChanger.modifyMP(entityIn, entityIn.mPlayerData.mStatTMP);

            return true;
        }


        if (actionIn.mActionIndex == ACTION_ITEM_FOOD_APPLE)
        {
            if (!entityIn) { return false; }

            if (entityIn.mStatHP >= entityIn.mStatTHP) { return false; }

            // Foods use the same share-plus-flat form with smaller numbers and the food
            // multiplier. An apple at 1000 max HP gives 20 + 15 = 35.
            cGameChanger.modifyHP(entityIn, (entityIn.mStatTHP * 0.02f + 15.0f) * cGameSettings.ITEM_USAGE_FOOD_RECOVER_MULT);

            return true;
        }

        if (actionIn.mActionIndex == ACTION_ITEM_FOOD_ORANGE)
        {
            if (!entityIn) { return false; }

            if (entityIn.mStatHP >= entityIn.mStatTHP) { return false; }

            cGameChanger.modifyHP(entityIn, (entityIn.mStatTHP * 0.02f + 35.0f) * cGameSettings.ITEM_USAGE_FOOD_RECOVER_MULT);

            return true;
        }
        if (actionIn.mActionIndex == ACTION_ITEM_FOOD_MEAT_S)
        {
            if (!entityIn) { return false; }

            if (entityIn.mStatHP >= entityIn.mStatTHP) { return false; }

            // Small meat leans on the flat part: 1% plus 45, which is 55 at 1000 max HP.
            cGameChanger.modifyHP(entityIn, (entityIn.mStatTHP * 0.01f + 45.0f) * cGameSettings.ITEM_USAGE_FOOD_RECOVER_MULT);

            return true;
        }
        if (actionIn.mActionIndex == ACTION_ITEM_FOOD_MEAT_L)
        {
            if (!entityIn) { return false; }

            if (entityIn.mStatHP >= entityIn.mStatTHP) { return false; }

            cGameChanger.modifyHP(entityIn, (entityIn.mStatTHP * 0.04f + 35.0f) * cGameSettings.ITEM_USAGE_FOOD_RECOVER_MULT);

            return true;
        }
        if (actionIn.mActionIndex == ACTION_ITEM_FOOD_CHEESE)
        {
            if (!entityIn) { return false; }

            if (entityIn.mStatHP >= entityIn.mStatTHP) { return false; }

            // Cheese gives 0.8% plus 25, which is 33 at 1000 max HP.
            cGameChanger.modifyHP(entityIn, (entityIn.mStatTHP * 0.008f + 25.0f) * cGameSettings.ITEM_USAGE_FOOD_RECOVER_MULT);

            return true;
        }
        if (actionIn.mActionIndex == ACTION_ITEM_FOOD_CARROT)
        {
            if (!entityIn) { return false; }

            if (entityIn.mStatHP >= entityIn.mStatTHP) { return false; }

            cGameChanger.modifyHP(entityIn, (entityIn.mStatTHP * 0.04f + 30.0f) * cGameSettings.ITEM_USAGE_FOOD_RECOVER_MULT);

            return true;
        }


        // Marks the save as completed with state 1, sets the global completion flag, and shows an
        // OK message with empty text and a throne sprite. This needs rThrone to hold at least five
        // entries.
        if (actionIn.mActionIndex == ACTION_GAME_COMPLETE)
        {
            cAudioSFX.play(cAudioSFX.sEntity_LevelUp, 1.0f);

            ((cGameSaveDataTQ)cGameSaveManager.mCurrentGameSave).mCompletionState = 1;

            cGameSettings.PLAYER_HASCOMPLETEDGAME = true;

            cWindow_Message.mSpecificClassInstance.request_OK(playerIn, string.Empty, DBItemTQ.rThrone[4].mSprite);
        }

        // The completion branch reaches this line too, so it also returns false.
        return false;
    }
}
