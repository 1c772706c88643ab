/*
 * Loads a sprite from a Resources path, or null if none exists.
 */
using UnityEngine;

/// <summary>
/// 资源加载
/// </summary>
public static class ObjectLoader
{
    public static Sprite GetSpriteBySpriteHolder(string path)
    {
        return Resources.Load<Sprite>(path);
    }
}
