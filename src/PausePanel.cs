/// <summary>
/// 暂停界面: pauses the run.
/// </summary>
public class PausePanel : UIBoxBase
{
}
