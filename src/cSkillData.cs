using UnityEngine;

public class cSkillData
{
    public string mName;
    public int mIndexInDatabase;
}
//Enum key to File
//1 - Database .txt for editing
//2 - DB Save/Load
//3 - All CS code file references - Skill.cs
public class DBSkill
{
    public static int mTotal = 0;

    public static cSkillData[] mData = null;

    public static DBSkill mInstance = null;

    public static cSkillData mDefaultCombatSkill; //Establishes the default skill used for a base level character.

    public DBSkill() { }
    public virtual void loadDatabase() { }

    public static void setArraySize(int sizeIn)
    {
        if (DBSkill.mData == null) { DBSkill.mData = new cSkillData[sizeIn]; }
    }

    public static cSkillData get(int indexIn)
    {
        return DBSkill.mData[indexIn];
    }
    /// <summary>
    /// Returns null outside the array, a negative index included.
    /// </summary>
    public static cSkillData getSafe(int indexIn)
    {
        if (indexIn >= 0 && indexIn < DBSkill.mData.Length) { return DBSkill.mData[indexIn]; }
        return null;
    }

    /// <summary>
    /// Writes the new record into both the caller's variable and the next table slot, so fields
    /// like mDefaultCombatSkill can be filled as they register.
    /// </summary>
    public static void cr(ref cSkillData refIn, string nameIn)
    {
        refIn = new cSkillData();
        DBSkill.mData[DBSkill.mTotal] = refIn;

        refIn.mName = nameIn;
        refIn.mIndexInDatabase = DBSkill.mTotal;

        DBSkill.mTotal += 1;
    }
}
