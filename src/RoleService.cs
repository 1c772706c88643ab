/// <summary>
/// 角色服务
/// </summary>
public class RoleService : SystemBase
{
    private static readonly RoleService mInstance = new RoleService();

    public static RoleService Instance
    {
        get
        {
            return mInstance;
        }
    }
}
