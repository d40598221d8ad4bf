/*
 * Persists player settings to a single line in config.txt under the app's persistent data folder.
 * Fields are joined with a delimiter character, and a version tag comes first. Saving always
 * writes the v5 layout. Loading reads the first line, picks the field order from the tag, and
 * assigns each value straight into cGameSettings in that order. Older tags carry fewer fields, so
 * settings they lack keep their current values. An unknown tag reads nothing but still returns
 * true.
 */
using System;

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Tilemaps;

using TMPro;

using Spine;
using Spine.Unity;


public class cConfigManager {

    public static string getPath()
    {
        return Application.persistentDataPath + "/";
    }

    public static bool saveConfig()
    {
        // Makes sure the folder exists before opening the file.
        cFile.path_EnsureExists(getPath());
        // If the file cannot be opened for writing, nothing is written and false is returned.
        if (cFile.openFile_Write(getPath() + "config.txt") == false)
        {
            return false;
        }

        // Every field, the version tag included, is separated by this character.
        const char charToDel = 'ï';

        // The tag written here must match the branch in loadConfig whose read order equals the
        // writes below: shake, invert aim, floating thumbsticks, music, SFX, movement multiplier,
        // battery saver, imported save flag.
        string saveLine = cUtil.subData("v5", charToDel);
        cUtil.subData(ref saveLine, cGameSettings.CAMERA_SHAKE_ENABLED, charToDel);
        cUtil.subData(ref saveLine, cGameSettings.COMBAT_INVERTAIM, charToDel);
        cUtil.subData(ref saveLine, cGameSettings.INPUT_TOUCH_FLOATINGTHUMBSTICKS, charToDel);
        cUtil.subDataFloat(ref saveLine, cGameSettings.AUDIO_VOLUMEMULT_MUSIC, charToDel);
        cUtil.subDataFloat(ref saveLine, cGameSettings.AUDIO_VOLUMEMULT_SFX, charToDel);
        cUtil.subDataFloat(ref saveLine, cGameSettings.PLAYER_MOVEMENT_CURRENTOPTIONALMULT, charToDel);
        cUtil.subData(ref saveLine, cGameSettings.RULE_BATTERYSAVER_ENABLED_MOBILEONLY, charToDel);
        cUtil.subData(ref saveLine, cGameSettings.GODOT_IMPORTEDGAMESAVEDATA, charToDel);

        cFile.write_WriteLine(ref saveLine);
        cFile.closeFile();

        return true;
    }
    public static bool loadConfig()
    {
        //Error opening file?
        if(cFile.openFile_Read_FromDisk(cConfigManager.getPath() + "config.txt") == false)
        {
            //Set mobile only default here
            if(cUtil.isMobile())
            {
                // A missing or unreadable file keeps every default except this mobile-only one and
                // returns false.
                cGameSettings.COMBAT_INVERTAIM = true;  
            }
            return false;
        }

        //read values
        cFile.read_GetLineFromDisk_AsCurrent();
        string currentVersion = cFile.parseSub();
        // v2 holds five values. v3 adds the imported save flag. v4 adds the movement multiplier
        // before that flag. v5 adds battery saver between the two. Each branch must read in
        // exactly its own order.
        if (string.Equals(currentVersion, "v2"))
        {
            cGameSettings.CAMERA_SHAKE_ENABLED = cFile.parseBool();
            cGameSettings.COMBAT_INVERTAIM = cFile.parseBool();
            cGameSettings.INPUT_TOUCH_FLOATINGTHUMBSTICKS = cFile.parseBool();
            cGameSettings.AUDIO_VOLUMEMULT_MUSIC = cFile.parseFloat();
            cGameSettings.AUDIO_VOLUMEMULT_SFX = cFile.parseFloat();
        }
        else if (string.Equals(currentVersion, "v3"))
        {
            cGameSettings.CAMERA_SHAKE_ENABLED = cFile.parseBool();
            cGameSettings.COMBAT_INVERTAIM = cFile.parseBool();
            cGameSettings.INPUT_TOUCH_FLOATINGTHUMBSTICKS = cFile.parseBool();
            cGameSettings.AUDIO_VOLUMEMULT_MUSIC = cFile.parseFloat();
            cGameSettings.AUDIO_VOLUMEMULT_SFX = cFile.parseFloat();
            cGameSettings.GODOT_IMPORTEDGAMESAVEDATA = cFile.parseBool();
        }
        else if (string.Equals(currentVersion, "v4"))
        {
            cGameSettings.CAMERA_SHAKE_ENABLED = cFile.parseBool();
            cGameSettings.COMBAT_INVERTAIM = cFile.parseBool();
            cGameSettings.INPUT_TOUCH_FLOATINGTHUMBSTICKS = cFile.parseBool();
            cGameSettings.AUDIO_VOLUMEMULT_MUSIC = cFile.parseFloat();
            cGameSettings.AUDIO_VOLUMEMULT_SFX = cFile.parseFloat();
            cGameSettings.PLAYER_MOVEMENT_CURRENTOPTIONALMULT = cFile.parseFloat();
            cGameSettings.GODOT_IMPORTEDGAMESAVEDATA = cFile.parseBool();
        }
        else if (string.Equals(currentVersion, "v5"))
        {
            cGameSettings.CAMERA_SHAKE_ENABLED = cFile.parseBool();
            cGameSettings.COMBAT_INVERTAIM = cFile.parseBool();
            cGameSettings.INPUT_TOUCH_FLOATINGTHUMBSTICKS = cFile.parseBool();
            cGameSettings.AUDIO_VOLUMEMULT_MUSIC = cFile.parseFloat();
            cGameSettings.AUDIO_VOLUMEMULT_SFX = cFile.parseFloat();
            cGameSettings.PLAYER_MOVEMENT_CURRENTOPTIONALMULT = cFile.parseFloat();
            cGameSettings.RULE_BATTERYSAVER_ENABLED_MOBILEONLY = cFile.parseBool();
            cGameSettings.GODOT_IMPORTEDGAMESAVEDATA = cFile.parseBool();
        }
        // Also reached for an unrecognised version, with no settings changed.
        return true;
    }

}
