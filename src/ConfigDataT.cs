using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// 配置表: the rows of table T, read from the XML named by T.fileName and keyed by their id.
/// </summary>
public class ConfigDataT<T> where T : ConfigDataT<T>, new()
{
    public static Dictionary<int, T> dataMap = new Dictionary<int, T>();

    /// <summary>
    /// Gives null for an id that the table lacks.
    /// </summary>
    public static T GetData(int id)
    {
        T data;
        dataMap.TryGetValue(id, out data);
        return data;
    }

    public static void Load()
    {
        string fileName = (string)typeof(T).GetField("fileName", BindingFlags.Public | BindingFlags.Static).GetValue(null);
        PropertyInfo id = typeof(T).GetProperty("id");
        dataMap.Clear();
        foreach (T row in XMLUtil.LoadXML<T>(fileName, false).Values)
        {
            dataMap[(int)id.GetValue(row, null)] = row;
        }
    }
}
