using UnityEngine;

/// <summary>
/// 一行列表页: a page whose items are copies of its "List/Item" sample in one row of the remote
/// matrix, made on each show; Left and Right walk them.
/// </summary>
public abstract class ItemRowPanel : UIBoxBase
{
    protected GameObject ItemSample;

    protected override void OnCreate()
    {
        base.OnCreate();
        ItemSample = transform.Find("List/Item").gameObject;
        RemoteFinger = GetElement<UIImage>("RemoteFinger");
    }

    protected override void OnShow()
    {
        base.OnShow();
        RemoveDynamicElements();
        InitRemoteMap();
    }

    protected override void OnHide()
    {
        base.OnHide();
        RemoveDynamicElements();
    }

    protected override void OnUpdateLeftArrow()
    {
        base.OnUpdateLeftArrow();
        OnLeftArrowMatrixControl();
    }

    protected override void OnUpdateRightArrow()
    {
        base.OnUpdateRightArrow();
        OnRightArrowMatrixControl();
    }

    protected override Vector3 RemotePosition()
    {
        return RemotePoint_Tf(CurrentItem());
    }

    protected Transform CurrentItem()
    {
        return ItemSample.transform.parent.Find(RemoteMatrixDic[RemoteMatrixValue(CurRemoteV, CurRemoteH)]);
    }
}
