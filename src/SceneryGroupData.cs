/*
 * Loads scenery group layouts from a CSV table through IData. It turns each row's Content text
 * into a list of placed prefabs, cached by row id. Construction and RefreshData both call InitData
 * with the same path. OnInitData walks IDList, parses every row and stores the lists in
 * mDictContent, which GetContentList reads. Because mDictContent is never cleared and only ids not
 * yet present are added, a refresh leaves lists for already cached ids unchanged.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class SceneryGroupData : IData
{
    private const string CONFIG_PATH = "Data/Config/Level/SceneryGroupConfig/SceneryGroupConfig.csv";
    private static SceneryGroupData instance;

	private Dictionary<int, List<ItemContentStru>> mDictContent = new Dictionary<int, List<ItemContentStru>>();

    private SceneryGroupData() {
        InitData(CONFIG_PATH);
    }

	/// <summary>
	/// Created on first access, which also loads the CSV, so the first caller pays the parsing
	/// cost.
	/// </summary>
	public static SceneryGroupData Instance {
		get {
			if (instance == null) {
				instance = new SceneryGroupData();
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
        string[] strScale;
        ItemContentStru ics;
        List<ItemContentStru> icsList;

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

            // Entries are separated by '|', fields by '^', and vector components by '*'. For
            // example, "1001^1*2*3^0*0*0*1" gives id 1001, position (1,2,3), rotation (0,0,0,1)
            // and, with no fourth field, scale (1,1,1).
            strTemp = strContent.Split('|');
            for (int j=0; j<strTemp.Length; j++) {
                strContent0 = strTemp[j].Split('^');
                ics = new ItemContentStru();
                ics.prefabName = strContent0[0];
                // The prefab name must be an integer string. Otherwise int.Parse throws
                // FormatException and the rest of the load stops.
                ics.id = int.Parse(ics.prefabName);
                strPos = strContent0[1].Split('*');
                Vector3 pos = new Vector3(float.Parse(strPos[0], CultureInfo.InvariantCulture), float.Parse(strPos[1], CultureInfo.InvariantCulture), float.Parse(strPos[2], CultureInfo.InvariantCulture));
                ics.pos = pos;
                strRotate = strContent0[2].Split('*');
                // The four numbers are taken as x, y, z, w, exactly as written, without
                // normalization.
                Quaternion rot = new Quaternion(float.Parse(strRotate[0], CultureInfo.InvariantCulture), float.Parse(strRotate[1], CultureInfo.InvariantCulture), float.Parse(strRotate[2], CultureInfo.InvariantCulture), float.Parse(strRotate[3], CultureInfo.InvariantCulture));
                ics.rotate = rot;
                if (strContent0.Length >= 4)
                {
                    strScale = strContent0[3].Split('*');
                    Vector3 sca = new Vector3(float.Parse(strScale[0], CultureInfo.InvariantCulture), float.Parse(strScale[1], CultureInfo.InvariantCulture), float.Parse(strScale[2], CultureInfo.InvariantCulture));
                    ics.scale = sca;
                }
                else
                {
                    ics.scale = new Vector3(1,1,1);
                }
                icsList.Add(ics);

                // The list is registered at the row's first entry. Later entries are added to the
                // same list object, so they still appear in the dictionary. A repeated id in
                // IDList keeps its first list.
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
