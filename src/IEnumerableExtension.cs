/*
 * Joins lists and key-value sequences into delimited strings, with a Count helper that PackMap
 * uses to detect an empty sequence.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
public static class IEnumerableExtension
{
    public static string PackList<T>(this System.Collections.Generic.List<T> list, char listSpriter = ',')
    {
        if (0 != list.Count)
        {
            System.Text.StringBuilder value = new System.Text.StringBuilder();
            foreach (var e in list)
            {
                value.AppendFormat("{0}{1}", e, listSpriter);
            }
            // Every element is followed by the separator, so the last one is dropped: a list of 1,
            // 2, 3 becomes 1,2,3.
            value.Remove(value.Length - 1, 1);
            return value.ToString();
        }
        return string.Empty;
    }

    public static string PackMap<T, U>(this IEnumerable<KeyValuePair<T, U>> map,
       char keyValueSpriter = ',', char mapSpriter = '|')
    {
        if (0 != map.Count())
        {
            System.Text.StringBuilder value = new System.Text.StringBuilder();
            foreach (var kv in map)
            {
                value.AppendFormat("{0}{1}{2}{3}", kv.Key, keyValueSpriter, kv.Value, mapSpriter);
            }
            // With the default separators, a map of a to 1 and b to 2 packs to a,1|b,2. A source
            // that is not an ICollection is walked once by Count and again here.
            return value.ToString().Remove(value.Length - 1, 1);
        }
        return string.Empty;
    }

    public static int Count<TSource>(this IEnumerable<TSource> source)
    {
        if (null == source)
            throw new Exception("source");
        // Collections report their size directly, while other sequences are enumerated to the end
        // to count them.
        ICollection<TSource> collection = source as ICollection<TSource>;
        if (null != collection)
            return collection.Count;
        int count = 0;
        using (IEnumerator<TSource> e = source.GetEnumerator())
        {
            while (e.MoveNext())
                count++;
        }
        return count;
    }
}
