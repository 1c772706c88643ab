/// <summary>
/// A concrete MonsterLogic that adds nothing, so it runs the base distance-triggered animations
/// unchanged.
/// </summary>
public class DLML_Stand : MonsterLogic
{
	public DLML_Stand()
	{
	}
}
