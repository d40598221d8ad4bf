/*
 * Plain record for one level, filled in by DBLevel.cr.
 */
using UnityEngine;

public class cLevelData
{
    public int mIndexInDatabase = 0;
	public string mName;
    
    public int mBaseType = 0;
    
    public float mDarknessVal_HigherIsDarker = 0;

	
}
