using UnityEngine;

/// <summary>
/// The class name differs from the file name.
/// </summary>
public class MagnetGetItemBoxCheck : MonoBehaviour
{
}
