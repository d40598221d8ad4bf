/*
 * Plain record holding a map's index, name, base type and darkness.
 */
using UnityEngine;

public class cMapData
{
    public int mIndexInDatabase = 0;
	public string mName;
    
    public int mBaseType = 0;
    
    public float mDarknessVal_HigherIsDarker = 0;
}
