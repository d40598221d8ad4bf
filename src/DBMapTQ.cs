using UnityEngine;
using UnityEngine.U2D;


public class DBMapTQ : DBMap
{
    public DBMapTQ() { mInstance = this; }

    /// <summary>
    /// Registers the five maps.
    /// </summary>
    public override void loadDatabase()
    {

        // The size has to match the five cr calls below, which use indices 0 to 4.
        setArraySize(cGameSettings.MAPPING_MAXMAPS);

        // Map 0 is the overworld; maps 1 to 4 are dungeons, each darker than the one before.
        cr(0, BASETYPE_OVERWORLD, 0f, string.Empty);
        cr(1, BASETYPE_DUNGEON, 0.48f, string.Empty );
        cr(2, BASETYPE_DUNGEON, 0.59f, string.Empty );
        cr(3, BASETYPE_DUNGEON, 0.65f, string.Empty );
        cr(4, BASETYPE_DUNGEON, 0.79f, string.Empty );
        
        cUtil.log("Databse map TQ loaded! Total=" + mTotal);

    }
}
