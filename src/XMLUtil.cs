/*
 * Reads XML tables into objects and writes lists back, all by reflection. ReadRecords turns each
 * element under the root into a name-to-text map of its attributes, and LoadXML builds a new T for
 * each map and passes every cell to SetValue. SetValue finds the public member of that name and
 * converts the text with Parse, which recurses for Dictionary and List members, so their keys and
 * elements may be any type it handles.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Xml;
using UnityEngine;

/// <summary>
/// XML表: a root element holding one element per record, each cell an attribute named after the
/// member it sets. A map cell is written as PackMap writes it ("k,v|k,v"), a list as PackList.
/// </summary>
public static class XMLUtil
{
    /// <summary>
    /// Reads the records of a file (isFile) or of a Resources text asset, numbered from 0.
    /// </summary>
    public static Dictionary<int, T> LoadXML<T>(string path, bool isFile) where T : new()
    {
        Dictionary<int, T> records = new Dictionary<int, T>();
        // Records keep document order, so the keys 0, 1, 2… are positions in the table, not ids
        // from its cells.
        List<Dictionary<string, string>> cells = ReadRecords(path, isFile);
        for (int i = 0; i < cells.Count; i++)
        {
            // T's parameterless constructor runs first, so a member with no attribute keeps the
            // value the constructor gives it.
            T record = new T();
            foreach (KeyValuePair<string, string> kv in cells[i])
            {
                SetValue(record, kv.Key, kv.Value);
            }
            records.Add(i, record);
        }
        return records;
    }

    public static void SaveXMLList<T>(string path, List<T> list, string nodeName)
    {
        XmlDocument doc = new XmlDocument();
        // Both element names are free: ReadRecords reads only attributes, whatever the root and
        // record elements are called.
        XmlElement root = doc.CreateElement(typeof(T).Name);
        doc.AppendChild(root);
        foreach (T item in list)
        {
            XmlElement node = doc.CreateElement(nodeName);
            foreach (PropertyInfo p in typeof(T).GetProperties())
            {
                // A null value becomes an empty attribute; invariant culture writes 1.5 with a
                // point on any locale, the same way Parse reads it.
                node.SetAttribute(p.Name, Convert.ToString(p.GetValue(item, null), CultureInfo.InvariantCulture));
            }
            foreach (FieldInfo f in typeof(T).GetFields())
            {
                node.SetAttribute(f.Name, Convert.ToString(f.GetValue(item), CultureInfo.InvariantCulture));
            }
            root.AppendChild(node);
        }
        doc.Save(path);
    }

    /// <summary>
    /// The cells of each record by attribute name; a missing table gives no records.
    /// </summary>
    public static List<Dictionary<string, string>> ReadRecords(string path, bool isFile)
    {
        List<Dictionary<string, string>> records = new List<Dictionary<string, string>>();
        XmlDocument doc = new XmlDocument();
        if (isFile)
        {
            // A missing file throws here, while a missing asset in the other branch logs an error
            // and gives no records.
            doc.Load(path);
        }
        else
        {
            TextAsset asset = Resources.Load<TextAsset>(path);
            if (asset == null)
            {
                Logger.Error("XML not found: " + path);
                return records;
            }
            doc.LoadXml(asset.text);
        }
        foreach (XmlNode node in doc.DocumentElement.ChildNodes)
        {
            // Comments and text between records are skipped, so only elements count towards the
            // numbering.
            if (node.NodeType != XmlNodeType.Element)
            {
                continue;
            }
            Dictionary<string, string> cells = new Dictionary<string, string>();
            foreach (XmlAttribute attr in node.Attributes)
            {
                cells[attr.Name] = attr.Value;
            }
            records.Add(cells);
        }
        return records;
    }

    /// <summary>
    /// Sets the public property or field of that name from its text; other names are ignored.
    /// </summary>
    public static void SetValue(object target, string name, string text)
    {
        // GetProperty by name alone is case-sensitive and matches public members only; a property
        // wins over a field of the same name.
        PropertyInfo p = target.GetType().GetProperty(name);
        if (p != null)
        {
            p.SetValue(target, Parse(p.PropertyType, text), null);
            return;
        }
        FieldInfo f = target.GetType().GetField(name);
        if (f != null)
        {
            f.SetValue(target, Parse(f.FieldType, text));
        }
    }

    private static object Parse(Type type, string text)
    {
        if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Dictionary<,>))
        {
            Type[] args = type.GetGenericArguments();
            IDictionary map = (IDictionary)Activator.CreateInstance(type);
            // Example: "1,10|2,20" into Dictionary<int,int> gives {1:10, 2:20}; a trailing '|'
            // leaves no empty pair, and a repeated key keeps its last value.
            foreach (string pair in text.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] kv = pair.Split(',');
                map[Parse(args[0], kv[0])] = Parse(args[1], kv[1]);
            }
            return map;
        }
        if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
        {
            IList list = (IList)Activator.CreateInstance(type);
            // Example: "3,,5" into List<int> gives [3, 5], since empty entries are dropped; an
            // empty cell gives an empty list.
            foreach (string e in text.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                list.Add(Parse(type.GetGenericArguments()[0], e));
            }
            return list;
        }
        if (type == typeof(string))
        {
            return text;
        }
        if (type == typeof(bool))
        {
            // Only "1" or "true" in any case is true; "0", "yes" and an empty cell are all false.
            return text == "1" || text.Equals("true", StringComparison.OrdinalIgnoreCase);
        }
        // Numbers and other convertible types parse in invariant culture; text that does not
        // parse, such as an empty cell for an int, throws and stops the load.
        return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }
}
