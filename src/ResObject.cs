/// <summary>
/// 资源对象: a resource loaded for its owner, freed with Destroy.
/// </summary>
public class ResObject
{
    protected UnityEngine.Object mObject;

    public void Destroy()
    {
        UnityEngine.Object.Destroy(mObject);
        mObject = null;
    }
}
