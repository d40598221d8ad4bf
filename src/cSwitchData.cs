/*
 * One switch in DBSwitch's table; a positive mState counts as activated, and mIndexInDatabase
 * equals its slot.
 */
using UnityEngine;
using System;

#pragma warning disable 0649

public class cSwitchData
{
    public int mIndexInDatabase = 0;
    public String mName;
    public int mState = 0; //ZERO means uninitialized (not touched)
    public bool mIsPermanent = false;
    public cAction mAction_OnActivate = null;
    public cAction mAction_OnDeactivate = null;
}
