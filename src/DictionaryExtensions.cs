/*
 * Gives dictionaries, arrays and lists lookups that do not fail on a miss. Each miss yields either
 * a fallback the caller supplies or a value from GetDefaultValue. Because the Get overloads use
 * GetDefaultValue, a miss on a type with a public parameterless constructor yields a new instance
 * rather than null.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
public static class DictionaryExtensions
{

    /// <summary>获取指定键对应的值; 如果没有找到返回一个默认值</summary>
    public static TValue GetValueOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)
    {
        TValue value;
        // On a miss TryGetValue leaves default(TValue), so this overload returns null for
        // reference types, while Get may build a new instance.
        dictionary.TryGetValue(key, out value);
        return value;
    }

    /// <summary>获取指定键对应的值; 如果没有找到返回指定的默认值</summary>
    public static TValue GetValueOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue defaultValue)
    {
        TValue value;
        return dictionary.TryGetValue(key, out value) ? value : defaultValue;
    }

    /// <summary>获取指定键对应的值; 如果没有找到返回指定的默认值提供者提供的默认值</summary>
    public static TValue GetValueOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, Func<TValue> provider)
    {
        TValue value;
        // The provider runs only on a miss, so a costly fallback is not built when the key exists.
        return dictionary.TryGetValue(key, out value) ? value : provider();
    }

    /// <summary>安全地获取数组中的某个位置的值，如果数组为空或索引越界则返回类型空值</summary>
    public static T Get<T>(this T[] array, int index)
    {
        // Index 3 on a three-element array fails the Length check and falls through to the
        // default, and a negative index is rejected before any access.
        return (null != array && index >= 0 && array.Length > index) ? array[index] : GetDefaultValue<T>();
    }

    /// <summary>安全地获取列表中的某个位置的值，如果数组为空或索引越界则返回类型空值</summary>
    public static T Get<T>(this List<T> list, int index)
    {
        return (null != list && index >= 0 && list.Count > index) ? list[index] : GetDefaultValue<T>();
    }

    /// <summary>安全地获取字典中的某个key的对应的value，如果字典为空或键不存在则返回类型空值</summary>
    public static TValue Get<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)
    {
        return (null != dictionary && dictionary.ContainsKey(key)) ? dictionary[key] : GetDefaultValue<TValue>();
    }

    /// <summary>获取指定类型的默认值</summary>
    public static T GetDefaultValue<T>()
    {
        //获取无参构造函数并调用，没有则返回类型默认值
        ConstructorInfo ctor = typeof(T).GetConstructor(Type.EmptyTypes);
        // For List<int> this gives a new empty list on every call. For string, which has no
        // parameterless constructor, and for int it gives default(T), that is null or 0.
        return (null != ctor) ? (T)ctor.Invoke(null) : default(T);
    }

    /// <summary>获取指定键对应的值; 如果没有找到返回某个方法提供的默认值</summary>
    public static TValue GetValueOrDefaultValueProvider<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, Func<TValue> defaultValueProvider)
    {
        TValue value;
        return dictionary.TryGetValue(key, out value) ? value : defaultValueProvider();
    }
}
