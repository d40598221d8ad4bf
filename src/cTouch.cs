using UnityEngine;

#pragma warning disable CS0168 // Variable is created but will not be used
#pragma warning disable 219 //variables is assigned but never used

/// <summary>
/// One tracked finger slot, refreshed each frame from a Unity Touch matched by finger id.
/// </summary>
public class cTouch
{
    public Vector2 mPosition_UnityScreenPixels;
    public bool mIsActive;
    public int mFingerID;
    public bool isFreshPress; //this will be set to false after 1 cycle of updating
    public void setTouch(ref Touch t)
    {
        mFingerID = t.fingerId;
        mIsActive = true;
    }
    public void reset()
    {
        mIsActive = false;
        isFreshPress = false;
    }
    public void updateManual(ref Touch t)
    {
        mPosition_UnityScreenPixels = t.position;
        // On end or cancel the thumbpad and any pending drag-and-drop are released before the slot
        // is cleared, so both still see the last position.
        if(t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) //deactivate it, this will be deactivated permanently
        {
            cWindow_Thumbpads.resetThumbpadFromLostTouch(this);
            if((cPlayer.mFirstPlayerDetected != null) && (cPlayer.mFirstPlayerDetected.mDragAndDropManager != null))
            {
                cPlayer.mFirstPlayerDetected.mDragAndDropManager.processDrop(this , mPosition_UnityScreenPixels);
            }
            reset();
        }
        //check for fresh press (will be true on the frame after the first pressed detected
        isFreshPress = (t.phase == TouchPhase.Began);
    }
}
