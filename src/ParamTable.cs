/*
 * Keeps values of several types under string names in one dictionary, and a setter replaces any
 * earlier value of that name whatever its type. A getter returns the type's default for a missing
 * name: 0, false, null or Vector3.zero.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 参数表: named values handed between systems; a missing name gives the type's default.
/// </summary>
public class ParamTable
{
    private Dictionary<string, object> mParams = new Dictionary<string, object>();

    public void SetFloat(string name, float value)
    {
        mParams[name] = value;
    }

    public void SetString(string name, string value)
    {
        mParams[name] = value;
    }

    public void SetBool(string name, bool value)
    {
        mParams[name] = value;
    }

    public void SetInt32(string name, int value)
    {
        mParams[name] = value;
    }

    public void SetVector3(string name, Vector3 value)
    {
        mParams[name] = value;
    }

    public float GetFloat(string name)
    {
        return Get<float>(name);
    }

    public string GetString(string name)
    {
        return Get<string>(name);
    }

    public bool GetBool(string name)
    {
        return Get<bool>(name);
    }

    public int GetInt32(string name)
    {
        return Get<int>(name);
    }

    public Vector3 GetVector3(string name)
    {
        return Get<Vector3>(name);
    }

    private T Get<T>(string name)
    {
        object value;
        // The unbox must match the stored type exactly. For example, SetInt32("a", 1) followed by
        // GetFloat("a") throws InvalidCastException, because a boxed int cannot be unboxed as a
        // float.
        return mParams.TryGetValue(name, out value) ? (T)value : default(T);
    }
}
