using UnityEngine;

/// <summary>
/// Swaps the default per-index input names for platform-specific ones.
/// </summary>
public class cJoypadMappingManager 
{
    /// <summary>
    /// Only these two values change anything; any other value leaves the names as they are.
    /// </summary>
    public static int MAPPING_IOS      = 1;
    public static int MAPPING_ANDROID = 2;
    		
    public static void setMapping(cJoypadManager joypad, int mappingTypeIn)
    {
        if(mappingTypeIn == MAPPING_IOS)
        {	
			joypad.mAxisName_MovementX = "Joypad_ios_MoveX";
			joypad.mAxisName_MovementY = "Joypad_ios_MoveY";

			joypad.mAxisName_CombatX = "Joypad_ios_CombatX";
			joypad.mAxisName_CombatY = "Joypad_ios_CombatY";

			// The iOS D-pad is four separate buttons, so all use mode 0, unlike the shared axes
			// used elsewhere.
			joypad.mButton_DPad_U.setMappingName("Joypad_ios_DPad_U", 0);
			joypad.mButton_DPad_D.setMappingName("Joypad_ios_DPad_D", 0);
			joypad.mButton_DPad_L.setMappingName("Joypad_ios_DPad_L", 0);
			joypad.mButton_DPad_R.setMappingName("Joypad_ios_DPad_R", 0);
			
			joypad.mButton_Start.setMappingName("Joypad_ios_Start"   , 0);
			joypad.mButton_Select.setMappingName("Joypad_ios_Select" , 0);

			joypad.mButton_Cross.setMappingName("Joypad_ios_Cross"   , 0);
			joypad.mButton_Circle.setMappingName("Joypad_ios_Circle"  , 0);
			joypad.mButton_Square.setMappingName("Joypad_ios_Square"  , 0);
			joypad.mButton_Triangle.setMappingName("Joypad_ios_Triangle", 0);

			joypad.mButton_L1.setMappingName("Joypad_ios_L1", 0);
			joypad.mButton_L2.setMappingName("Joypad_ios_L2", 0);
			joypad.mButton_L3.setMappingName("Joypad_ios_L3", 0);

			joypad.mButton_R1.setMappingName("Joypad_ios_R1", 0);
			joypad.mButton_R2.setMappingName("Joypad_ios_R2", 0);
			joypad.mButton_R3.setMappingName("Joypad_ios_R3", 0);
        }
        else if(mappingTypeIn == MAPPING_ANDROID)
        {	     	
			// The Android movement axes use the iOS names while every other Android entry uses
			// Android names.
			joypad.mAxisName_MovementX = "Joypad_ios_MoveX";
			joypad.mAxisName_MovementY = "Joypad_ios_MoveY";

			joypad.mAxisName_CombatX = "Joypad_Android_CombatX";
			joypad.mAxisName_CombatY = "Joypad_Android_CombatY";

			// Android keeps the shared D-pad axes, with 3 and 2 picking the side as in the default
			// setup.
			joypad.mButton_DPad_U.setMappingName("Joypad_Android_DPadY", 3);
			joypad.mButton_DPad_D.setMappingName("Joypad_Android_DPadY", 2);
			joypad.mButton_DPad_L.setMappingName("Joypad_Android_DPadX", 3);
			joypad.mButton_DPad_R.setMappingName("Joypad_Android_DPadX", 2);
			
			joypad.mButton_Start.setMappingName("Joypad_Android_Start"   , 0);
			joypad.mButton_Select.setMappingName("Joypad_Android_Select" , 0);

			joypad.mButton_Cross.setMappingName("Joypad_Android_Cross"   , 0);
			joypad.mButton_Circle.setMappingName("Joypad_Android_Circle"  , 0);
			joypad.mButton_Square.setMappingName("Joypad_Android_Square"  , 0);
			joypad.mButton_Triangle.setMappingName("Joypad_Android_Triangle", 0);

			joypad.mButton_L1.setMappingName("Joypad_Android_L1", 0);
			joypad.mButton_L2.setMappingName("Joypad_Android_L2", 0);
			joypad.mButton_L3.setMappingName("Joypad_Android_L3", 0);

			joypad.mButton_R1.setMappingName("Joypad_Android_R1", 0);
			joypad.mButton_R2.setMappingName("Joypad_Android_R2", 0);
			joypad.mButton_R3.setMappingName("Joypad_Android_R3", 0);
        }
    }
}
