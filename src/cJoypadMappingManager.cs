/*
 * Replaces a joypad's default input names with platform names. cJoypadManager's constructor calls
 * setMapping with MAPPING_IOS or MAPPING_ANDROID, and any other value changes nothing. Each branch
 * sets the four stick axis names and calls setMappingName on all sixteen buttons with a name and
 * update type. None of the new names contain the joypad index.
 */
using UnityEngine;

public class cJoypadMappingManager 
{
    /// <summary>
    /// Compared by value in setMapping, where they only select a branch.
    /// </summary>
    public static int MAPPING_IOS      = 1;
    public static int MAPPING_ANDROID = 2;
    		
    public static void setMapping(cJoypadManager joypad, int mappingTypeIn)
    {
        if(mappingTypeIn == MAPPING_IOS)
        {	
			// Every iOS name is fixed, so several joypads would all read the same inputs.
			joypad.mAxisName_MovementX = "Joypad_ios_MoveX";
			joypad.mAxisName_MovementY = "Joypad_ios_MoveY";

			joypad.mAxisName_CombatX = "Joypad_ios_CombatX";
			joypad.mAxisName_CombatY = "Joypad_ios_CombatY";

			// The iOS D-pad is four separate buttons, so all are normal buttons, unlike the shared
			// axes used elsewhere.
			joypad.mButton_DPad_U.setMappingName("Joypad_ios_DPad_U", cInputManagerButton.UPDATETYPE_NORMAL);
			joypad.mButton_DPad_D.setMappingName("Joypad_ios_DPad_D", cInputManagerButton.UPDATETYPE_NORMAL);
			joypad.mButton_DPad_L.setMappingName("Joypad_ios_DPad_L", cInputManagerButton.UPDATETYPE_NORMAL);
			joypad.mButton_DPad_R.setMappingName("Joypad_ios_DPad_R", cInputManagerButton.UPDATETYPE_NORMAL);
			
			joypad.mButton_Start.setMappingName("Joypad_ios_Start"   , cInputManagerButton.UPDATETYPE_NORMAL);
			joypad.mButton_Select.setMappingName("Joypad_ios_Select" , cInputManagerButton.UPDATETYPE_NORMAL);

			joypad.mButton_Cross.setMappingName("Joypad_ios_Cross"   , cInputManagerButton.UPDATETYPE_NORMAL);
			joypad.mButton_Circle.setMappingName("Joypad_ios_Circle"  , cInputManagerButton.UPDATETYPE_NORMAL);
			joypad.mButton_Square.setMappingName("Joypad_ios_Square"  , cInputManagerButton.UPDATETYPE_NORMAL);
			joypad.mButton_Triangle.setMappingName("Joypad_ios_Triangle", cInputManagerButton.UPDATETYPE_NORMAL);

			joypad.mButton_L1.setMappingName("Joypad_ios_L1", cInputManagerButton.UPDATETYPE_NORMAL);
			// On iOS the triggers become normal buttons, whereas the default setup reads them as
			// axes.
			joypad.mButton_L2.setMappingName("Joypad_ios_L2", cInputManagerButton.UPDATETYPE_NORMAL);
			joypad.mButton_L3.setMappingName("Joypad_ios_L3", cInputManagerButton.UPDATETYPE_NORMAL);

			joypad.mButton_R1.setMappingName("Joypad_ios_R1", cInputManagerButton.UPDATETYPE_NORMAL);
			joypad.mButton_R2.setMappingName("Joypad_ios_R2", cInputManagerButton.UPDATETYPE_NORMAL);
			joypad.mButton_R3.setMappingName("Joypad_ios_R3", cInputManagerButton.UPDATETYPE_NORMAL);
        }
        else if(mappingTypeIn == MAPPING_ANDROID)
        {	     	
			// Movement uses the same axis names as the iOS branch, while combat uses Android
			// names.
			joypad.mAxisName_MovementX = "Joypad_ios_MoveX";
			joypad.mAxisName_MovementY = "Joypad_ios_MoveY";

			joypad.mAxisName_CombatX = "Joypad_Android_CombatX";
			joypad.mAxisName_CombatY = "Joypad_Android_CombatY";

			// Android keeps the shared D-pad axes, with the axis update types picking the side as in
			// the default setup.
			joypad.mButton_DPad_U.setMappingName("Joypad_Android_DPadY", cInputManagerButton.UPDATETYPE_AXIS_NEGATIVE_IS_TRUE);
			joypad.mButton_DPad_D.setMappingName("Joypad_Android_DPadY", cInputManagerButton.UPDATETYPE_AXIS_POSITIVE_IS_TRUE);
			joypad.mButton_DPad_L.setMappingName("Joypad_Android_DPadX", cInputManagerButton.UPDATETYPE_AXIS_NEGATIVE_IS_TRUE);
			joypad.mButton_DPad_R.setMappingName("Joypad_Android_DPadX", cInputManagerButton.UPDATETYPE_AXIS_POSITIVE_IS_TRUE);
			
			joypad.mButton_Start.setMappingName("Joypad_Android_Start"   , cInputManagerButton.UPDATETYPE_NORMAL);
			joypad.mButton_Select.setMappingName("Joypad_Android_Select" , cInputManagerButton.UPDATETYPE_NORMAL);

			joypad.mButton_Cross.setMappingName("Joypad_Android_Cross"   , cInputManagerButton.UPDATETYPE_NORMAL);
			joypad.mButton_Circle.setMappingName("Joypad_Android_Circle"  , cInputManagerButton.UPDATETYPE_NORMAL);
			joypad.mButton_Square.setMappingName("Joypad_Android_Square"  , cInputManagerButton.UPDATETYPE_NORMAL);
			joypad.mButton_Triangle.setMappingName("Joypad_Android_Triangle", cInputManagerButton.UPDATETYPE_NORMAL);

			joypad.mButton_L1.setMappingName("Joypad_Android_L1", cInputManagerButton.UPDATETYPE_NORMAL);
			// Android also reads L2 and R2 as normal buttons, unlike the default axis type.
			joypad.mButton_L2.setMappingName("Joypad_Android_L2", cInputManagerButton.UPDATETYPE_NORMAL);
			joypad.mButton_L3.setMappingName("Joypad_Android_L3", cInputManagerButton.UPDATETYPE_NORMAL);

			joypad.mButton_R1.setMappingName("Joypad_Android_R1", cInputManagerButton.UPDATETYPE_NORMAL);
			joypad.mButton_R2.setMappingName("Joypad_Android_R2", cInputManagerButton.UPDATETYPE_NORMAL);
			joypad.mButton_R3.setMappingName("Joypad_Android_R3", cInputManagerButton.UPDATETYPE_NORMAL);
        }
    }
}
