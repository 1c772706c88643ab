/// <summary>
/// 关卡选择界面
/// </summary>
public class PassSelectPanel : UIBoxBase
{
}
