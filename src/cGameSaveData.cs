using UnityEngine;

/// <summary>
/// Base for one save slot; every member is a no-op or returns false/empty, so a game subclass must
/// override them for any real save or load.
/// </summary>
public class cGameSaveData
{
	public int mIndexInContainer;
	public virtual void reset(){}

	public bool mHasValidSaveData;
	public bool mHasHeaderBeenLoaded;
	
	public virtual string getPath()
	{
		return string.Empty;
	}

	public virtual void delete_RenameFileForDeletion(){}

	public virtual bool save(){return false;}
	
	/// <summary>
	/// Returns true if the save data could be loaded.
	/// </summary>
	public virtual bool load(bool onlyGetHeader, bool forceLoadHeader=false){return false;}

	public virtual void load_PostLoad_EnsureEntityIntegrity(cEntity e){}
}
