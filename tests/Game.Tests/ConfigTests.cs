/*
 * Checks that the game's configuration tables load into their data classes as expected: section
 * and scenery-group content, shop goods and prices, rows keyed by id with map and list columns,
 * global values and switches, and the boss logic readers. xUnit makes a new ConfigTests for every
 * test, so each test gets its own GameRun, whose start loads the tables, and Dispose tears it down
 * afterwards. ReadSections instead builds a separate SectionData from a throwaway CSV by pointing
 * Application.dataPath at a temporary folder. That lets parsing edge cases be checked without
 * touching the loaded singleton.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[Collection("Resources")]
public class ConfigTests : IDisposable
{
    // The start loads every table.
    private readonly GameRun mRun = new GameRun();

    /// <summary>
    /// xUnit calls this after every test, ending the game started by the field initializer.
    /// </summary>
    public void Dispose()
    {
        mRun.Dispose();
    }

    // Reads a section table from a temporary Resources folder; the shipped file is left alone.
    private static SectionData ReadSections(string rows)
    {
        // Kept so the finally block can restore the real data path even when the constructor
        // throws.
        string original = Application.dataPath;
        // A new GUID folder per call keeps calls apart, and the recursive delete later removes
        // only this call's files.
        string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        string dir = Path.Combine(root, "Resources/Data/Config/Level/SectionConfig");
        Directory.CreateDirectory(dir);
        // The header row is prepended and a newline appended, so callers pass only data rows.
        File.WriteAllText(Path.Combine(dir, "SectionConfig.csv"), "ID,Content\n" + rows + "\n");
        // This must happen before construction, because the test relies on the constructor reading
        // its table from this path.
        Application.SetDataPath(root);
        try
        {
            // Passing true lets Activator reach a non-public constructor, giving a fresh instance
            // apart from SectionData.Instance. An exception in that constructor arrives wrapped in
            // TargetInvocationException, which SectionMissingColonThrows relies on.
            return (SectionData)Activator.CreateInstance(typeof(SectionData), true);
        }
        finally
        {
            Application.SetDataPath(original);
            // The folder is removed only after the path is restored; the tests go on reading the
            // returned object after deletion.
            Directory.Delete(root, true);
        }
    }

    [Fact]
    public void SectionRowsWithAndWithoutOffsets()
    {
        // In the shipped table, section 1's second piece is a road group with prefab Road0, and
        // its first piece has a null offset list rather than an empty one.
        List<ItemContentStru> plain = SectionData.Instance.GetContentList(1);
        Assert.Equal(ESECTION_DATA_TYPE.RoadGroup, plain[1].mType);
        Assert.Equal("Road0", plain[1].prefabName);
        Assert.Null(plain[0].offsetInfo);

        // In section 2, the first piece has offsets, the second offset's index being 2 and its y
        // 0.5. The second piece is a scenery group with an empty offset list and skin id kept as
        // the string "2".
        List<ItemContentStru> offset = SectionData.Instance.GetContentList(2);
        Assert.Equal(2, offset[0].offsetInfo[1].index);
        Assert.Equal(0.5f, offset[0].offsetInfo[1].offset.y);
        Assert.Equal(ESECTION_DATA_TYPE.SceneryGroup, offset[1].mType);
        Assert.Empty(offset[1].offsetInfo);
        Assert.Equal("2", offset[1].skinId);
    }

    [Fact]
    public void SectionUnknownTypeAndPieceWithoutStar()
    {
        // The prefix BoxGO names no known type, so the type falls back to the enum default. 1*2*3
        // parses to the position (1,2,3), and the single bracketed entry yields one offset with
        // index 1.
        SectionData data = ReadSections("7,BoxGO:Box0^1*2*3^0*0*0*1^[5/1*0*1*0]");
        ItemContentStru ics = data.GetContentList(7)[0];
        Assert.Equal(default(ESECTION_DATA_TYPE), ics.mType);
        Assert.Equal(new Vector3(1, 2, 3), ics.pos);
        Assert.Single(ics.offsetInfo);
        Assert.Equal(1, ics.offsetInfo[0].index);

        // A locale with a decimal comma reads the table's dotted decimals as written.
        CultureInfo culture = CultureInfo.CurrentCulture;
        // de-DE uses a comma as decimal separator, so a culture-sensitive parse would misread 1.5.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            Assert.Equal(new Vector3(1.5f, 2, 3), ReadSections("7,BoxGO:Box0^1.5*2*3^0*0*0*1").GetContentList(7)[0].pos);
        }
        finally
        {
            // Restored in finally so a failed assertion cannot leave de-DE set for later tests on
            // this thread.
            CultureInfo.CurrentCulture = culture;
        }
    }

    [Fact]
    public void SectionMissingColonThrows()
    {
        // Without the colon, the constructor fails with IndexOutOfRangeException, which reaches
        // the test wrapped by Activator.
        TargetInvocationException e = Assert.Throws<TargetInvocationException>(() => ReadSections("7,Box0^1*2*3^0*0*0*1"));
        Assert.IsType<IndexOutOfRangeException>(e.InnerException);
    }

    [Fact]
    public void RefreshDataKeepsStoredIds()
    {
        List<ItemContentStru> before = SectionData.Instance.GetContentList(1);
        // The list for id 1 must be the same object after RefreshData, still with two pieces, so
        // references held elsewhere stay valid.
        SectionData.Instance.RefreshData();
        Assert.Same(before, SectionData.Instance.GetContentList(1));
        Assert.Equal(2, before.Count);
    }

    [Fact]
    public void SceneryGroupScaleDefaultsToOne()
    {
        // Scenery group 1's first entry, id 30001, gets the default scale (1,1,1); the second has
        // scale (2,2,2).
        List<ItemContentStru> group = SceneryGroupData.Instance.GetContentList(1);
        Assert.Equal(30001, group[0].id);
        Assert.Equal(new Vector3(1, 1, 1), group[0].scale);
        Assert.Equal(new Vector3(2, 2, 2), group[1].scale);
    }

    [Fact]
    public void ShopSystemDataGoodsAndProperties()
    {
        // Shop 45 has no goods and gives null, not an empty list. GetProperty gives null both for
        // an unknown property name and for an unknown shop id.
        List<GoodsStruct> goods = ShopSystemData.Instance.GetPropContent(25);
        Assert.Equal(10011, goods[1].id);
        Assert.Null(ShopSystemData.Instance.GetPropContent(45));
        Assert.Equal(6f, ShopSystemData.Instance.GetPrice(25));
        Assert.Null(ShopSystemData.Instance.GetProperty("Nothing", 25));
        Assert.Null(ShopSystemData.Instance.GetProperty("Price", 999));
    }

    [Fact]
    public void ConfigDataRowsByIdWithMapsAndLists()
    {
        // GetData returns null for a missing id, while dataMap is indexed directly. Columns come
        // parsed: shop 25's getItem maps 10041 to 60, and role 1201's skillList holds three ids.
        Assert.Equal(60, ConfigDataT<ShopData>.GetData(25).getItem[10041]);
        Assert.True(ConfigDataT<ShopData>.GetData(25).spill);
        Assert.Null(ConfigDataT<ShopData>.GetData(999));
        RoleData role = ConfigDataT<RoleData>.dataMap[1201];
        Assert.Equal(new List<int> { 2101, 2102, 2103 }, role.skillList);
        Assert.Equal("20011", role.effect["skill1"]);
        Assert.Equal(12f, role.jumpCountY[2]);
        Assert.Equal(2, ConfigDataT<TaskData>.GetData(2).TaskGet.Count);
    }

    [Fact]
    public void GlobalDataAndSwitchesLoaded()
    {
        Assert.Equal("+", SingletonNoMono<GameGlobalData>.Instance.skillPropAddString);
        Assert.Equal(30f, SingletonNoMono<GameGlobalData>.Instance.flySprintSpeed);
        Assert.Equal(1, SystemCaller.Instance.PublishMentGame());
        Assert.Equal(3f, SystemCaller.Instance.PackageDelayTime());
    }

    [Fact]
    public void BossLogicReaderRows()
    {
        // Enter row 101's second action sits at local (8,0,0), and a missing dead-logic id gives
        // null.
        BL_EnterData enter = CfgCollectorManager.Instance.pBossLogicEnterCfgReader.GetData(101);
        Assert.Equal(new Vector3(8, 0, 0), enter.enterActionList[1].localPos);
        Assert.Equal(201, enter.logicList[0].logicId);
        Assert.Equal(4f, CfgCollectorManager.Instance.pBossLogicTauntCfgReader.GetData(401).tauntDistance);
        Assert.Null(CfgCollectorManager.Instance.pBossLogicDeadCfgReader.GetData(999));
    }
}
