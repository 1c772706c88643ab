using UnityEngine;

/// <summary>
/// 角色服务: the running role: made from its prefab under a root of its own when a run begins,
/// updated every frame, and put back when the run ends.
/// </summary>
public class RoleService : SystemBase
{
    private const string ROLE_PATH = "Prefabs/Role/";
    private const string ROLE_POOL = "CharaterPool";

    private static readonly RoleService mInstance = new RoleService();

    private Role mRunningRole;

    public static RoleService Instance
    {
        get
        {
            return mInstance;
        }
    }

    public Role GetRunningRole()
    {
        return mRunningRole;
    }

    public Role CreateRunningRole(int roleId, Vector3 pos)
    {
        Transform root = new GameObject("RoleRoot").transform;
        Transform prefab = Resources.Load<GameObject>(ROLE_PATH + roleId).transform;
        mRunningRole = PoolsManager.Instance.GetPoolByName(ROLE_POOL).Spawn(prefab, pos, Quaternion.identity, root).GetComponent<Role>();
        mRunningRole.Init(roleId);
        return mRunningRole;
    }

    public void ReleaseRunningRole()
    {
        if (mRunningRole != null)
        {
            Transform root = mRunningRole.transform.parent;
            mRunningRole.Exit();
            Object.Destroy(root.gameObject);
        }
        mRunningRole = null;
    }

    protected override void OnSystemUpdate(float deltaTime)
    {
        base.OnSystemUpdate(deltaTime);
        if (mRunningRole != null)
        {
            mRunningRole.Execute(deltaTime);
        }
    }
}
