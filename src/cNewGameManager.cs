/// <summary>
/// reset_Game empties the treasure, switch, POI and dialogue chapter databases for a new game;
/// newGame_Create does nothing here, and both are virtual.
/// </summary>
public class cNewGameManager
{
    public static cNewGameManager mInstance;

    public cNewGameManager(){}

    public virtual void reset_Game()
    {//i.e. new game
        DBTreasure.resetToEmpty_ForNewGame();
        DBSwitch.resetToEmpty_ForNewGame();
        DBPOI.resetToEmpty_ForNewGame();
        DBDialogueChapter.resetToEmpty_ForNewGame();
    }

    public virtual void newGame_Create(cGameSaveData saveDataIn)
    {

    }
}
