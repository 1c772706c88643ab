/*
 * Exposes the held object as a Material; null stays null, and any other type throws on the cast.
 */
using UnityEngine;

/// <summary>
/// 材质资源
/// </summary>
public class ResMaterial : ResObject
{
    public Material pMaterial
    {
        get
        {
            return (Material)mObject;
        }
    }
}
