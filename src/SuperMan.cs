using UnityEngine;

/// <summary>
/// 狂飙猪猪侠
/// </summary>
public class SuperMan : Role
{
   

}
