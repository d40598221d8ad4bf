using System.IO;
using Xunit;

/// <summary>Rules that the jobs rest on: the file readers and parsers, the EXP curves, the special weapon's rank, the data container and the terrain's look as the camera moves.</summary>
public class RuleTests
{
    [Fact]
    public void ResourceLinesAreReadInOrderUntilTheEnd()
    {
        string folder = Path.Combine(Path.GetTempPath(), "rules-" + Path.GetRandomFileName());
        Directory.CreateDirectory(Path.Combine(folder, "Maps"));
        File.WriteAllText(Path.Combine(folder, "Maps", "x.txt"), "first\nsecond");
        UnityEngine.Engine.ResourcesFolder = folder;

        Assert.True(cFile.openFile_Read_FromResourceFolder("Maps/x"));
        Assert.True(cFile.read_GetLineAsCurrent());
        Assert.Equal("first", cFile.mWorkingString);
        Assert.Equal("second", cFile.read_GetLine());
        Assert.Null(cFile.read_GetLine());
        Assert.False(cFile.openFile_Read_FromResourceFolder("Maps/missing"));
    }

    [Fact]
    public void XmlHelpersReadValuesAndTagContent()
    {
        string line = "<entity hp=\"5\" name=\"rat\"><lvl>7</lvl>";
        Assert.Equal("rat", cFile.xml_GetValue(ref line, "name"));
        Assert.Equal(5, cFile.xml_GetValueInt(ref line, "hp"));
        Assert.Equal(0, cFile.xml_GetValueInt(ref line, "mp"));
        Assert.Equal(7, cFile.xml_GetTagContentInt(ref line, "<lvl"));
        Assert.Equal(string.Empty, cFile.xml_GetTagContent(ref line, "<none"));
        Assert.True(cFile.xml_DoesElementExist(ref line, "lvl"));
        // A tag at the very start of the line counts too.
        Assert.True(cFile.xml_DoesElementExist(ref line, "<entity"));
        Assert.False(cFile.xml_DoesElementExist(ref line, "<none"));
    }

    [Fact]
    public void ParseHelpersTakeFieldsOffTheFrontUpToTheSeparator()
    {
        string s = "12ï3000000000ï1ïwordïtail";
        Assert.Equal(12, cUtil.parseSubInt(ref s));
        Assert.Equal(3000000000L, cUtil.parseSubLong(ref s));
        Assert.True(cUtil.parseSubBool(ref s));
        Assert.Equal("word", cUtil.parseSub(ref s));
        // No separator left: the field stays and a default comes back.
        Assert.Equal(0, cUtil.parseSubInt(ref s));
        Assert.Equal("tail", s);
        string word = "trueïxï";
        Assert.True(cUtil.parseSubBool_SLOWSPECIALCASE_MIGHTBESAVEDASWORD(ref word));
    }

    [Fact]
    public void ExpToNextLevelGrowsWithTheSquareOfTheLevel()
    {
        var formulas = new cFormulaManagerTQ();
        // Only the level counts; the databases a full player needs are not loaded here.
        var player = (cPlayerData)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(typeof(cPlayerData));
        player.mLevel = 0;
        Assert.Equal(50f, formulas.calcEXPTNL(player));
        player.mLevel = 3;
        Assert.Equal(500f, formulas.calcEXPTNL(player));
    }

    [Fact]
    public void SkillExpRollsOverByTheThresholdPassedAndTheSpecialWeaponRanksWithTheLook()
    {
        cGameSettings.init();
        cBuff.init();
        DBSkill.mInstance.loadDatabase();
        DBItem.mInstance.loadDatabase();
        DBEntity.mInstance.loadDatabase();
        // A player as recalc needs it: skills, empty equipment, and the entity it recalculates.
        var player = (cPlayerData)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(typeof(cPlayerData));
        player.mLinkedEntity = new UnityEngine.GameObject("player").AddComponent<cEntity>();
        player.mLinkedEntity.mPlayerData = player;
        player.mEquipSlot = new cEquipSlot[cGameSettings.EQUIP_MAXSLOTS];
        for (int i = 0; i < player.mEquipSlot.Length; i++) player.mEquipSlot[i] = new cEquipSlot(i);
        player.mSkill = System.Array.ConvertAll(DBSkill.mData, d => new cSkill(d));
        player.mLinkedEntity.recalc();
        cSkill mage = player.mSkill[DBSkillTQ.rMage.mIndexInDatabase];

        // Level 0 ends at 1 EXP: 34.5 earned is level 1 with 33.5 towards the next threshold of 51.
        cGameChanger.skill_GiveExp(player.mLinkedEntity, mage, 34.5f);
        Assert.Equal(1, mage.mLevel);
        Assert.Equal(33.5f, mage.mEXP);
        Assert.Equal(51f, mage.mEXPTNL);

        for (mage.mLevel = 0; mage.mLevel <= 100; mage.mLevel++)
        {
            int look = System.Array.IndexOf(DBEntityTQ.rPlayer_MAGE, cGameSpecificFunctions.weaponChangesClass_ResolveEntityDataFromCurrentCombatSkill(mage));
            Assert.Equal(look, System.Array.IndexOf(DBItemTQ.rEquip_Weapon_MAGE_Special, cGameSpecificFunctions.skillDeterminesSpecialWeapon_ResolveSpecialWeaponItemDataFromCurrentCombatSkill(mage)));
        }
    }

    [Fact]
    public void DataContainerFillsHolesGrowsAndShrinks()
    {
        var c = new cDataContainer(2);
        cData a = new cData(), b = new cData(), d = new cData();
        c.add(a); c.add(b);
        c.add(d, 1);
        Assert.Equal(3, c.mTotal);
        Assert.Equal(2, d.mIndexInContainer);

        c.deleteAtIndex(0);
        Assert.Null(c.getSafe(0));
        var e = new cData();
        c.add(e);
        Assert.Same(e, c.get(0));

        c.deleteAtIndex(0, true);
        Assert.Same(b, c.get(0));
        Assert.Equal(0, b.mIndexInContainer);
        Assert.Equal(2, c.mTotal);
        Assert.Null(c.getSafe(2));

        // An insert past the end leaves holes and counts up to the inserted item.
        var f = new cData();
        Assert.True(c.insertAtIndex(f, 4));
        Assert.Equal(5, c.mTotal);
        Assert.Same(f, c.getSafe(4));
    }

    [Fact]
    public void TerrainVariationsFollowTheCameraStepEitherWayOnEachAxis()
    {
        cMapManager.init();
        cMapPresenter.mTilesOnShowX = 3;
        cMapPresenter.mTilesOnShowY = 3;
        foreach (int dx in new[] { 1, -1 })
        {
            foreach (int dy in new[] { 1, -1 })
            {
                for (int x = 0; x < 5; x++) for (int y = 0; y < 5; y++) cMapManager.mTileData[x, y].mVariation = x * 10 + y;
                cMapPresenter.terrain_CopyTerrainVariationsFromCameraMovement(1 + dx, 1 + dy, 1, 1);
                // Each tile takes the variation of the tile one step along; those with none off the map get a random one.
                for (int x = 0; x < 3; x++) for (int y = 0; y < 3; y++) if (x + dx >= 0 && y + dy >= 0) Assert.Equal((x + dx) * 10 + y + dy, cMapManager.mTileData[x, y].mVariation);
            }
        }
    }
}
