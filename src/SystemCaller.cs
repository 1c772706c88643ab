/*
 * Loads the build's switches once, when the singleton is first made, from the first record of an
 * XML file, and answers each switch by name. Text switches come back as stored, and numeric ones
 * are parsed. The platform is fixed to TV. The event and UI calls write only a log line.
 */
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// 平台调用: the switches of this build, read from its settings file, and the platform's calls,
/// which a plain build only logs.
/// </summary>
public class SystemCaller : SingletonNoMono<SystemCaller>
{
    private const string SETTING_PATH = "Data/XML/SystemCaller";

    private Dictionary<string, string> mSettings;

    public SystemCaller()
    {
        List<Dictionary<string, string>> records = XMLUtil.ReadRecords(SETTING_PATH, false);
        // Only the first record is used; a file with no records leaves an empty table, so every
        // lookup falls back to its default.
        mSettings = records.Count > 0 ? records[0] : new Dictionary<string, string>();
    }

    public int GamePlatform()
    {
        // The settings file is not consulted here; the value is constant.
        return (int)E_PLATFORM.TV;
    }

    public string AboutInfo()
    {
        return GetString("AboutInfo");
    }

    public string StateMent_Function()
    {
        return GetString("StateMent_Function");
    }

    /// <summary>
    /// The announcements that the platform hands in, parted by '|'.
    /// </summary>
    public List<string> Announcements()
    {
        string text = GetString("Announcement");
        // Empty text gives an empty list rather than one empty entry; for example, a|b gives two
        // items, and a||b gives three with an empty middle one.
        return text.Length == 0 ? new List<string>() : new List<string>(text.Split('|'));
    }

    /// <summary>
    /// The activity server's address.
    /// </summary>
    public string ActivityServer()
    {
        return GetString("ActivityServer");
    }

    public string TouShuQQEmail()
    {
        return GetString("TouShuQQEmail");
    }

    public int Buy_Function()
    {
        return GetInt("Buy_Function");
    }

    public int ChannelVersion_Function()
    {
        return GetInt("ChannelVersion_Function");
    }

    public int DropC_Function()
    {
        return GetInt("DropC_Function");
    }

    public int DropD_Function()
    {
        return GetInt("DropD_Function");
    }

    public int EAni_Function()
    {
        return GetInt("EAni_Function");
    }

    public int FingerCtl_Function()
    {
        return GetInt("FingerCtl_Function");
    }

    public int LimitGift_Function()
    {
        return GetInt("LimitGift_Function");
    }

    public int NameType()
    {
        return GetInt("NameType");
    }

    public int NewHand_Function()
    {
        return GetInt("NewHand_Function");
    }

    public int OSneeds_Function()
    {
        return GetInt("OSneeds_Function");
    }

    public int PackageType()
    {
        return GetInt("PackageType");
    }

    public float PackageDelayTime()
    {
        float value;
        // Parsed with the invariant culture, so 1.5 reads as 1.5 under any locale; missing or
        // malformed text leaves value at 0, since TryParse sets it on failure.
        float.TryParse(GetString("PackageDelayTime"), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        return value;
    }

    public int PublishMentGame()
    {
        return GetInt("PublishMentGame");
    }

    public int ShowTipHD_Function()
    {
        return GetInt("ShowTipHD_Function");
    }

    public int ShowTip_Function()
    {
        return GetInt("ShowTip_Function");
    }

    public int WeixinShop_Function()
    {
        return GetInt("WeixinShop_Function");
    }

    public void FinishLevel(string level)
    {
        Logger.Log("FinishLevel " + level);
    }

    public void OnEvent(string eventId, string label, string value)
    {
        Logger.Log("OnEvent " + eventId + " " + label + " " + value);
    }

    public void GameAnClick_Function(string text)
    {
        Logger.Log("GameAnClick " + text);
    }

    public void PackageBuy_Click()
    {
        Logger.Log("PackageBuy_Click");
    }

    public void ShowAndroidTip()
    {
        Logger.Log("ShowAndroidTip");
    }

    public void TouShuPhoneUI_Show()
    {
        Logger.Log("TouShuPhoneUI_Show");
    }

    public void TouShuQQUI_Show()
    {
        Logger.Log("TouShuQQUI_Show");
    }

    /// <summary>
    /// A switch that the file lacks reads as empty text, or as 0.
    /// </summary>
    private string GetString(string name)
    {
        string value;
        // A key present with an empty value reads the same as a missing one.
        return mSettings.TryGetValue(name, out value) ? value : string.Empty;
    }

    private int GetInt(string name)
    {
        int value;
        // Text that is not a whole number, such as 1.5 or abc, also gives 0, because a failed
        // TryParse leaves value at 0.
        int.TryParse(GetString(name), out value);
        return value;
    }
}
