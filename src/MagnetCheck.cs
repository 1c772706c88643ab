using UnityEngine;


/// <summary>
/// 正常磁铁道具检测
/// </summary>
public class MagnetCheck : MonoBehaviour
{
  

}
