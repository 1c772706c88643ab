/*
 * Loads section layouts from a CSV table through IData. Each row's Content text becomes a list of
 * ItemContentStru entries cached by row id. Every entry is tagged as an item, road or scenery
 * group by a prefix before ':'. It can also carry an offset list and a skin id. Construction and
 * RefreshData both call InitData with the same path. OnInitData fills mDictContent, which
 * GetContentList reads. Only ids missing from the dictionary are added, so a refresh keeps
 * existing lists.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class SectionData : IData
{
    private const string CONFIG_PATH = "Data/Config/Level/SectionConfig/SectionConfig.csv";
    private static SectionData instance;

    private Dictionary<int, List<ItemContentStru>> mDictContent = new Dictionary<int, List<ItemContentStru>>();
	
	private SectionData() {
        InitData(CONFIG_PATH);
    }

	public static SectionData Instance {
		get {
			if (instance == null) {
				instance = new SectionData();
			}
			return instance;
		}
	}


    public void RefreshData()
    {
        InitData(CONFIG_PATH);
    }

    public string GetContent(int Id) {
        return GetProperty("Content", Id);
    }

    protected override void OnInitData()
    {
        base.OnInitData();

        int nId = 0;
        string strContent = "";
        string[] strTemp;
        string[] strContent0;
        string[] strPos;
        string[] strRotate;
        ItemContentStru ics;
        List<ItemContentStru> icsList;
        List<OffsetUnit> oulist;
        for (int i=0; i<IDList.Count; i++) {
            nId = IDList[i];

            strContent = GetContent(nId);

            // A row with empty Content is logged and skipped, so GetContentList returns null for
            // that id.
            if (string.IsNullOrEmpty(strContent)) {
                Logger.Error("string null ID-" + nId);
                continue;
            }

            icsList = new List<ItemContentStru>();
            strTemp = strContent.Split('|');
            //ItemGruopGO:TheWall0^-330.2*0.03*-0.9^0.01*-0.01*-0.71*-0.71
            //SceneryGruopGO:TheWall0^-330.2*0.03*-0.9^0.01*-0.01*-0.71*-0.71^[0*1*1*1]
            for (int j=0; j<strTemp.Length; j++) {
                strContent0 = strTemp[j].Split('^');
                ics = new ItemContentStru();
                string t = strContent0[0];
                string[] kv = t.Split(':');
                // The type is chosen by exact text match, including the spellings "ItemGruopGO"
                // and "SceneryGruopGO". An unrecognized prefix leaves mType at the enum default. A
                // first field with no ':' makes kv[1] throw IndexOutOfRangeException.
                if (kv[0] == "ItemGruopGO")
                {
                    ics.mType = ESECTION_DATA_TYPE.ItemGroup;
                }
                else if (kv[0] == "RoadGroup")
                {
                    ics.mType = ESECTION_DATA_TYPE.RoadGroup;
                }
                else if (kv[0] == "SceneryGruopGO")
                {
                    ics.mType = ESECTION_DATA_TYPE.SceneryGroup;
                }
                // Unlike SceneryGroupData, no numeric id is parsed here, so id stays 0, and scale
                // is never read, so it stays at all zeros.
                ics.prefabName = kv[1];
                strPos = strContent0[1].Split('*');
                Vector3 pos = new Vector3(float.Parse(strPos[0], CultureInfo.InvariantCulture), float.Parse(strPos[1], CultureInfo.InvariantCulture), float.Parse(strPos[2], CultureInfo.InvariantCulture));
                ics.pos = pos;
                strRotate = strContent0[2].Split('*');
                Quaternion rot = new Quaternion(float.Parse(strRotate[0], CultureInfo.InvariantCulture), float.Parse(strRotate[1], CultureInfo.InvariantCulture), float.Parse(strRotate[2], CultureInfo.InvariantCulture), float.Parse(strRotate[3], CultureInfo.InvariantCulture));
                ics.rotate = rot;
                // The fourth field is an offset list. For example, "[0*1*1*1/2*0*0.5*0]" loses its
                // brackets and splits on '/' into index 0 with offset (1,1,1) and index 2 with
                // offset (0,0.5,0).
                if (strContent0.Length > 3)
                {
                    oulist = new List<OffsetUnit>();
					string strInfo = strContent0[3];
                    if (!string.IsNullOrEmpty(strContent0[3]))
                    {
                        strInfo = strInfo.Replace("[", string.Empty);
                        strInfo = strInfo.Replace("]", string.Empty);
                        // "/"[0] is the char '/', which selects the Split(char) overload.
                        string[] offsetInfo = strInfo.Split("/"[0]);
                        for (int k = 0; k < offsetInfo.Length; k++)
                        {
                            if (string.IsNullOrEmpty(offsetInfo[k]))
                            {
                                continue;
                            }
							OffsetUnit ou = new OffsetUnit();
                            string[] off = offsetInfo[k].Split('*');
							// Entries with no '*' are skipped. Entries with two or three parts
							// still reach the indexing below and throw IndexOutOfRangeException.
							if(off.Length==1)
							{
								continue;
							}
                            ou.index = int.Parse(off[0]);
                            ou.offset = new Vector3(float.Parse(off[1], CultureInfo.InvariantCulture), float.Parse(off[2], CultureInfo.InvariantCulture), float.Parse(off[3], CultureInfo.InvariantCulture));
                            oulist.Add(ou);
                        }
                    }
                    // Assigned even when the field was empty, which gives an empty list rather
                    // than null.
                    ics.offsetInfo = oulist;
                }
                if (strContent0.Length > 4)
                {
                    ics.skinId = strContent0[4];
                }
                icsList.Add(ics);

                // The list is registered at the row's first entry, and later entries are added to
                // the same object. A repeated id keeps its first list.
                if (!mDictContent.ContainsKey(nId))
                {
                    mDictContent.Add(nId, icsList);
                }
            }
        }
    }
    /// <summary>
    /// Returns the cached list itself, not a copy, or null for an unknown or skipped id.
    /// </summary>
    public List<ItemContentStru> GetContentList(int Id)
    {
        if (mDictContent.ContainsKey(Id))
        {
            return mDictContent[Id];
        }
        return null;
    }
}
