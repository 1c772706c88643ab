/*
 * Tracks the chosen role id and the unlocked role ids; UnlockRole adds an id only when the list
 * lacks it, then passes this object to BindingDataBase.
 */
using System.Collections.Generic;

/// <summary>
/// 角色数据: the roles unlocked and the one chosen.
/// </summary>
public class RoleDataHandle
{
    public int curRoleID;
    public List<int> UnlockRoles = new List<int>();

    public bool CheckRoleUnlock(int roleId)
    {
        return UnlockRoles.Contains(roleId);
    }

    public void UnlockRole(int roleId)
    {
        if (!UnlockRoles.Contains(roleId))
        {
            UnlockRoles.Add(roleId);
        }
        // This runs even for a role already unlocked, so every call sends the property update.
        new BindingDataBase().UpdateProperty(BindingDataBase.ClassType.RoleDataHandle, this);
    }
}
