using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 角色界面: lists the unlocked roles with the finger on the running one. Left and Right walk
/// them; OK (or a click) makes one the running role and returns to the page that opened this
/// one, as Back does.
/// </summary>
public class CharacterPanel : ItemRowPanel
{
    public override void SetStateData(object data, UIBoxBase box = null)
    {
        prePanel = box;
    }

    protected virtual List<int> UnlockedIds()
    {
        return DataCenter.Instance.RoleDataHandle.UnlockRoles;
    }

    protected virtual int CurrentId()
    {
        return DataCenter.Instance.RoleDataHandle.curRoleID;
    }

    protected virtual void SetCurrent(int id)
    {
        RoleDataHandle roles = DataCenter.Instance.RoleDataHandle;
        roles.curRoleID = id;
        DataCenter.Instance.RoleDataHandle = roles;
    }

    protected override void InitRemoteMap()
    {
        base.InitRemoteMap();
        OnCreateRemoteNewVMap(1);
        CurRemoteH = 0;
        List<int> ids = UnlockedIds();
        for (int i = 0; i < ids.Count; i++)
        {
            UIButton item = AddElement<UIButton>(ItemSample, "Item" + ids[i]);
            item.OnBindEventClick(ItemClick);
            item.Show();
            AddRemoteMatrixUIElement(0, item.gameObject);
            if (ids[i] == CurrentId())
            {
                CurRemoteH = i;
            }
        }
        OnSetFingerTranform(RemotePosition());
    }

    private void ItemClick(GameObject go)
    {
        SetCurrent(int.Parse(go.name.Substring("Item".Length)));
        Close();
    }

    private void Close()
    {
        Hide();
        if (prePanel != null)
        {
            prePanel.Show();
        }
    }

    protected override void OnUpdateSureArrow()
    {
        base.OnUpdateSureArrow();
        ItemClick(CurrentItem().gameObject);
    }

    protected override void OnUpdateBackArrow()
    {
        base.OnUpdateBackArrow();
        Close();
    }
}
