/*
 * Holds the window this joypad extension belongs to, set once in the constructor.
 */
using UnityEngine;

public class cJoypadExtension_Window 
{
    public cWindow mParentWindow = null;
    //---------------------------------------------
    //---------------------------------------------
    public cJoypadExtension_Window(cWindow parentWindowIn)
    {
        mParentWindow = parentWindowIn;
    }
}
