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
        setArraySize(5);

        // Map 0 differs from the rest, with 0 and 0f where maps 1 to 4 share 1.
        cr(0, 0, 0f, string.Empty);
        // The float value rises from map to map: 0.48, 0.59, 0.65, 0.79.
        cr(1, 1, 0.48f, string.Empty );
        cr(2, 1, 0.59f, string.Empty );
        cr(3, 1, 0.65f, string.Empty );
        cr(4, 1, 0.79f, string.Empty );
        
        cUtil.log("Databse map TQ loaded! Total=" + mTotal);

    }
}
