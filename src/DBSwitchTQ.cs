using UnityEngine;

/// <summary>
/// Switches Database. Tourist Quest Variant
/// </summary>
public class DBSwitchTQ : DBSwitch
{

/// <summary>
/// Assigning the shared instance here makes this subclass the one reached through mInstance.
/// </summary>
public DBSwitchTQ()
{
	// To make the constructor initializes the instance (`mInstance`) of this Singleton
	mInstance = this;
}



/// <summary>
/// Switches are identified by position, and saves store them in this order. New switches should
/// only be appended at the end.
/// </summary>
public override void loadDatabase()
{
	// 94 slots for switches 0 to 93.
	setArraySize(94);
//(1) MAIN
	cr(true); //0
	cr(true); //1
	cr(true); //2
	cr(true); //3
	cr(true); //4
	cr(true); //5
	cr(true); //6
	cr(true); //7
	cr(true); //8
	cr(true); //9
//(2) Subjectives (UNUSED)
cr(true)			; //10
cr(true)			; //11
cr(true)			; //12

	cr(true); //13
	cr(true); //14
	cr(true); //15
	cr(true); //16
	cr(true); //17
	cr(true); //18
	cr(true); //19

cr(true) ; //20
cr(true) ; //21
cr(true) ; //22
cr(true) ; //23
cr(true) ; //24

cr(true); //25
//(3) OBJECTIVES
cr(true); //26
cr(true); //27
cr(true); //28
cr(true); //29
cr(true); //30
cr(true); //31

cr(true); //32
cr(true); //33
cr(true); //34

cr(true); //35
cr(true); //36
cr(true); //37

cr(true); //38
cr(true); //39

cr(true); //40
cr(true); //41
cr(true); //42
cr(true); //43
cr(true); //44
cr(true); //45

cr(true); //46
cr(true); //47

cr(true); //48
cr(true); //49
cr(true); //50

cr(true); //51
cr(true); //52

cr(true); //53
cr(true); //54

cr(true); //55
cr(true); //56
// One of the two switches created with false.
cr(false); //57

cr(true); //58
cr(true); //59
//(4) INTERACTIONS

cr(true); //60
cr(true); //61
// The other switch created with false.
cr(false); //62
cr(true); //63
cr(true); //64
cr(true); //65
cr(true); //66
cr(true); //67
cr(true); //68
cr(true); //69
cr(true); //70
cr(true); //71

cr(true); //72

cr(true); //73
cr(true); //74
cr(true); //75


cr(true); //76
cr(true); //77
cr(true); //78
cr(true); //79
cr(true); //80
cr(true); //81
cr(true); //82
cr(true); //83
cr(true); //84
cr(true); //85
cr(true); //86
cr(true); //87

cr(true); //88
cr(true); //89
cr(true); //90
cr(true); //91
cr(true); //92

cr(true); //93

	cUtil.log("Databse switch TQ loaded! Total=" + mTotal);
}

//===========================
// 				SAVELOAD
//===========================
public override void toSaveString(ref string s)
{
	// The number of switches in the database
	cUtil.subData(ref s, mTotal, 'ï');
	// Save the values for each switch chronologically
	for (int i = 0; i < mTotal; ++i)
	{
		// Each state is written with a trailing 'ï' separator, so values are not limited to one
		// character.
		cUtil.subData(ref s, mData[i].mState, 'ï');
		// Order matters!
	}
}
/// <summary>
/// The save holds a count, then one 'ï'-separated integer per switch, in table order.
/// </summary>
public override void parseFromSaveString(ref string s)
{
	// The number of switches in the save string
	int totalInSave = cUtil.parseSubInt(ref s, "ï");

	for (int i = 0; i < totalInSave; ++i)
	{
		// Values must be read in the same order they were written, or states land on the wrong
		// switches.
		mData[i].mState = cUtil.parseSubInt(ref s, "ï");
		// Order matters!
	}
	// Reset the rest, if the current database is longer than the save file data
	for (int i = totalInSave; i < mTotal; ++i)
	{
		// Switches newer than the save start at 0. Example: 80 saved against 94 now leaves
		// switches 80 to 93 at 0.
		mData[i].mState = 0;
	}
}

}
