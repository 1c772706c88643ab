using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// 表格数据: a CSV table from Resources; the first row names the columns and the first column holds
/// each row's id.
/// </summary>
public class IData
{
    public List<int> IDList = new List<int>();

    private Dictionary<int, Dictionary<string, string>> mCells = new Dictionary<int, Dictionary<string, string>>();

    /// <summary>
    /// Adds the rows whose ids are not yet stored, then lets the subclass build its own data.
    /// </summary>
    protected void InitData(string path)
    {
        // Resources paths go without the extension that some callers give.
        TextAsset asset = Resources.Load<TextAsset>(Path.ChangeExtension(path, null));
        if (asset == null)
        {
            Logger.Error("table not found: " + path);
            return;
        }
        string[] lines = asset.text.Split('\n');
        string[] columns = lines[0].Trim().Split(',');
        for (int i = 1; i < lines.Length; i++)
        {
            string line = lines[i].Trim();
            if (line.Length == 0)
            {
                continue;
            }
            string[] cells = line.Split(',');
            int id = int.Parse(cells[0]);
            if (mCells.ContainsKey(id))
            {
                continue;
            }
            Dictionary<string, string> row = new Dictionary<string, string>();
            for (int j = 0; j < columns.Length && j < cells.Length; j++)
            {
                row[columns[j]] = cells[j];
            }
            IDList.Add(id);
            mCells.Add(id, row);
        }
        OnInitData();
    }

    protected virtual void OnInitData()
    {
    }

    /// <summary>
    /// Gives null for an unknown column or id.
    /// </summary>
    public string GetProperty(string column, int id)
    {
        Dictionary<string, string> row;
        string cell;
        if (mCells.TryGetValue(id, out row) && row.TryGetValue(column, out cell))
        {
            return cell;
        }
        return null;
    }
}
