/*
 * Describes one click or press from a mouse, a touch or a joypad, with its screen-pixel position
 * and which button or action fired. Each setAs method calls reset first, so flags from an earlier
 * source never linger. It then fills in the fields for its own source and returns the same
 * instance, so the result can be passed straight into a call. cInputManager keeps one instance per
 * player and refills it for each click it dispatches.
 */
using UnityEngine;

public class cClickInfo
{
  public cPlayer mSourcePlayer;
  public Vector2 mScreenPixelPosition;

  public bool mIsMouse;
  public bool mMouse_LeftClick;
  public bool mMouse_MiddleClick;
  public bool mMouse_RightClick;

  public cTouch mTouch;

  public cJoypadManager mJoypad;
  public bool mJoypad_Submit;
  public bool mJoypad_Drag;
  public bool mJoypad_Cancel;

  public cClickInfo(cPlayer p)
  {
    mSourcePlayer = p;
    reset();
  }

  /// <summary>
  /// Clears the source references and all flags but leaves mSourcePlayer and mScreenPixelPosition
  /// as they were; every setAs method writes the position right after calling this.
  /// </summary>
  public void reset()
  {
    mIsMouse = false;
    mJoypad = null;
    mTouch = null;
    mMouse_LeftClick = false;
    mMouse_MiddleClick = false;
    mMouse_RightClick = false;
    mJoypad_Submit = false;
    mJoypad_Drag = false;
    mJoypad_Cancel = false;
  }

  /// <summary>
  /// Copies the source player, the position, the source references and the three mouse flags from c
  /// into this instance, then returns this.
  /// </summary>
  public cClickInfo copyClickInfo(cClickInfo c)
  {
    mSourcePlayer = c.mSourcePlayer;
    mScreenPixelPosition.x = c.mScreenPixelPosition.x; mScreenPixelPosition.y = c.mScreenPixelPosition.y;
    mIsMouse = c.mIsMouse;
    mJoypad = c.mJoypad;
    mTouch = c.mTouch;
    mMouse_LeftClick = c.mMouse_LeftClick;
    mMouse_MiddleClick = c.mMouse_MiddleClick;
    mMouse_RightClick = c.mMouse_RightClick;
    return this;
  }

  public cClickInfo setAsMouse_LeftClick(Vector2 screenPixelsPositionIn)
  {
    reset();
    mScreenPixelPosition.x = screenPixelsPositionIn.x; mScreenPixelPosition.y = screenPixelsPositionIn.y;
    mIsMouse = true;
    mMouse_LeftClick = true;
    return this;
  }
  public cClickInfo setAsMouse_MiddleClick(Vector2 screenPixelsPositionIn)
  {
    reset();
    mScreenPixelPosition.x = screenPixelsPositionIn.x; mScreenPixelPosition.y = screenPixelsPositionIn.y;
    mIsMouse = true;
    mMouse_MiddleClick = true;
    return this;
  }
  public cClickInfo setAsMouse_RightClick(Vector2 screenPixelsPositionIn)
  {
    reset();
    mScreenPixelPosition.x = screenPixelsPositionIn.x; mScreenPixelPosition.y = screenPixelsPositionIn.y;
    mIsMouse = true;
    mMouse_RightClick = true;
    return this;
  }

  /// <summary>
  /// mIsMouse stays false and mTouch holds a reference to the touch, so later reads of mTouch see
  /// that touch's current state, while the position is a snapshot taken now.
  /// </summary>
  public cClickInfo setAsTouch(cTouch touchIn)
  {
    reset();
    mScreenPixelPosition.x = touchIn.mPosition_UnityScreenPixels.x; mScreenPixelPosition.y = touchIn.mPosition_UnityScreenPixels.y;
    mTouch = touchIn;
    return this;
  }

  /// <summary>
  /// Unlike the other setters, the position comes from the caller, and cancel defaults to false.
  /// </summary>
  public cClickInfo setAsJoypad(cJoypadManager joypadIn, Vector2 posIn, bool submit, bool drag, bool cancel = false)
  {
    reset();
    mJoypad = joypadIn;
    mScreenPixelPosition = posIn;
    mJoypad_Submit = submit;
    mJoypad_Drag = drag;
    mJoypad_Cancel = cancel;
    return this;
  }


} //End of class.
