/*
 * Keeps one LocalSetting object and stores it as an XML record file under a directory chosen per
 * platform. Instance is created on first read; LoadConfig replaces it with the record read from
 * disk, and if nothing is read or anything throws, it falls back to InitConfig. InitConfig deletes
 * any existing file and writes the current Instance, so Init overwrites the stored settings with
 * the in-memory ones.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;
public class SystemConfig
{
    static LocalSetting m_instance;
    public static LocalSetting Instance
    {
        get
        {
            if (m_instance == null)
                m_instance = new LocalSetting();
            return m_instance;
        }
        set
        {
            m_instance = value;
        }
    }

    public static void Init()
    {
        InitConfig();
    }

    public const string PLATFORM_SSJJ = "pellador";
    #region config config config

    /// <summary>
    /// Computed once when the class is first used; on a platform with no listed path the base is
    /// empty, giving "/config.xml".
    /// </summary>
    public static readonly string ConfigPath = PlatFormPersistentDataPath + "/config.xml";
    public static readonly string AttackVerifyXMlPath = Application.dataPath + "/Resources/Data/XML/AttackVerifyData.xml";


    public static void InitConfig()
    {
        // The file is removed before writing, so the new file holds only the current Instance.
        if (File.Exists(ConfigPath))
            File.Delete(ConfigPath);
        SaveConfig();
    }

    public static void SaveConfig()
    {
        List<LocalSetting> configList = new List<LocalSetting>();
        configList.Add(Instance);
        XMLUtil.SaveXMLList(ConfigPath, configList, "record");
    }

    public static void LoadConfig()
    {
        try
        {
            // Records come back keyed by int.
            Dictionary<int, LocalSetting> configList = XMLUtil.LoadXML<LocalSetting>(ConfigPath, true);

            if (configList != null && configList.Count > 0)
            {
                // This looks up key 0, not the first entry; if no record has key 0, the lookup
                // throws and the catch below rewrites the file.
                Instance = configList[0];
            }
            else
            {
                InitConfig();
            }
        }
        catch (Exception)
        {
            InitConfig();
        }
    }
    #endregion

    #region persistentDataPath 获取路径

    public static string PCPath
    {
        get
        {
            // Removes every occurrence of "Assets", e.g. "C:/Game/Assets" becomes "C:/Game/".
            string dataPath = Application.dataPath.Replace("Assets", string.Empty);
            return dataPath;
        }
    }

    public static string AndroidPath
    {
        get
        {

            string outterPath = string.Empty;
            string androidPath = Application.persistentDataPath;

            // When NameType returns 2, the path is rebuilt from the last two segments, e.g.
            // ".../Android/data/pkg/files" becomes "/data/data/pkg/files/GameRes".
            if (SingletonNoMono<SystemCaller>.Instance.NameType() == 2)
            {

                int androidLength = androidPath.Length;
                string[] appPaths = androidPath.Split('/');
                int appPathLen = appPaths.Length;

                string outterData = "/data/data/" + appPaths[appPathLen - 2] + "/" + appPaths[appPathLen - 1];
                outterPath = outterData + "/GameRes";
            }
            else
            {
                outterPath = androidPath + "/GameRes";
            }
            return outterPath;
        }
    }

    public static string IOSPath
    {
        get
        {

            string androidPath = Application.persistentDataPath + "/GameRes";
            return androidPath;
        }
    }

    public static string ResOutterPath
    {
        get
        {
            return PlatFormPersistentDataPath;
        }
    }

    /// <summary>
    /// 获取跨平台 persistent的路径
    /// </summary>
    public static string PlatFormPersistentDataPath
    {
        get
        {
            string path = string.Empty;
            // Any platform not listed here gets an empty string.
            if (Application.platform == RuntimePlatform.Android)
            {
                path = AndroidPath;
            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                path = IOSPath;
            }
            else if (Application.platform == RuntimePlatform.WindowsPlayer
            || Application.platform == RuntimePlatform.WindowsEditor
            || Application.platform == RuntimePlatform.OSXEditor)
            {
                path = PCPath;
            }
            else
            {
                path = string.Empty;
            }
            return path;
        }
    }
    #endregion
}
