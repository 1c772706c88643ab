using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 界面基类: a page made from its prefab by its game state. A shown page takes the remote's keys
/// while it is on top; the remote matrix holds its cells by row (V) and column (H), and the finger
/// image points at the current cell.
/// </summary>
public class UIBoxBase : UIElement
{
    protected UIBoxBase prePanel;
    protected UIImage RemoteFinger;
    protected Dictionary<int, string> RemoteMatrixDic = new Dictionary<int, string>();
    protected int CurRemoteV;
    protected int CurRemoteH;

    private int[] mRemoteRowCount = new int[0];
    private List<UIElement> mDynamicElements = new List<UIElement>();

    public bool pIsShow
    {
        get
        {
            return gameObject.activeSelf;
        }
    }

    public virtual void SetStateData(object data, UIBoxBase box = null)
    {
    }

    public override void Show()
    {
        SetOnRemoteRegister();
        base.Show();
    }

    public override void Hide()
    {
        if (gameObject.activeSelf)
        {
            SetOnUnRemoteRegister();
        }
        base.Hide();
    }

    /// <summary>
    /// A copy of the sample under the sample's parent, named as given; RemoveDynamicElements
    /// destroys the copies.
    /// </summary>
    protected T AddElement<T>(GameObject sample, string elementName) where T : UIElement
    {
        GameObject go = Instantiate(sample, sample.transform.parent);
        go.name = elementName;
        T element = Need<T>(go);
        element.Create();
        mDynamicElements.Add(element);
        return element;
    }

    protected void RemoveDynamicElements()
    {
        foreach (UIElement element in mDynamicElements)
        {
            Destroy(element.gameObject);
        }
        mDynamicElements.Clear();
    }

    #region Remote
    /// <summary>
    /// Puts this page on top of the pages that take the remote's keys.
    /// </summary>
    protected void SetOnRemoteRegister()
    {
        UIManager.Instance.RegisterRemote(this);
        OnRemoteRegister();
    }

    protected void SetOnUnRemoteRegister()
    {
        UIManager.Instance.UnRegisterRemote(this);
        OnRemoteUnRegister();
    }

    protected virtual void OnRemoteRegister()
    {
    }

    protected virtual void OnRemoteUnRegister()
    {
    }

    /// <summary>
    /// Sends this frame's remote keys to their hooks; UIManager calls it for the page on top.
    /// </summary>
    public void UpdateRemoteKeys()
    {
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            OnUpdateUpArrow();
        }
        else if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            OnUpdateDownArrow();
        }
        else if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            OnUpdateLeftArrow();
        }
        else if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            OnUpdateRightArrow();
        }
        else if (Input.GetKeyDown(KeyCode.Return))
        {
            OnUpdateSureArrow();
        }
        else if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnUpdateBackArrow();
        }
    }

    protected virtual void OnUpdateUpArrow()
    {
    }

    protected virtual void OnUpdateDownArrow()
    {
    }

    protected virtual void OnUpdateLeftArrow()
    {
    }

    protected virtual void OnUpdateRightArrow()
    {
    }

    protected virtual void OnUpdateSureArrow()
    {
    }

    protected virtual void OnUpdateBackArrow()
    {
    }

    protected virtual void InitRemoteMap()
    {
    }

    /// <summary>
    /// Where the finger stands for the current cell.
    /// </summary>
    protected virtual Vector3 RemotePosition()
    {
        return Vector3.zero;
    }

    /// <summary>
    /// An empty map of the given number of rows.
    /// </summary>
    protected void OnCreateRemoteNewVMap(int vCount)
    {
        RemoteMatrixDic.Clear();
        mRemoteRowCount = new int[vCount];
    }

    protected int RemoteMatrixValue(int v, int h)
    {
        return v * 1000 + h;
    }

    /// <summary>
    /// Adds a cell at the end of row v, named after its object. A row outside the map takes
    /// nothing, and neither does a hidden object unless activeOnly is false.
    /// </summary>
    protected void AddRemoteMatrixUIElement(int v, GameObject go, bool activeOnly = true)
    {
        if (v >= mRemoteRowCount.Length || (activeOnly && !go.activeSelf))
        {
            return;
        }
        RemoteMatrixDic[RemoteMatrixValue(v, mRemoteRowCount[v])] = go.name;
        mRemoteRowCount[v]++;
    }

    protected void ClearRemoteMatrixUIElement(int v)
    {
        for (int h = 0; h < mRemoteRowCount[v]; h++)
        {
            RemoteMatrixDic.Remove(RemoteMatrixValue(v, h));
        }
        mRemoteRowCount[v] = 0;
    }

    /// <summary>
    /// Keeps the finger on a cell of the map: the current one while it stands, else the nearest.
    /// </summary>
    protected void OnSetFingerHV()
    {
        CurRemoteV = Mathf.Clamp(CurRemoteV, 0, Mathf.Max(mRemoteRowCount.Length - 1, 0));
        if (RowCount(CurRemoteV) == 0)
        {
            CurRemoteV = NextRow(CurRemoteV, -1, NextRow(CurRemoteV, 1, CurRemoteV));
        }
        CurRemoteH = Mathf.Clamp(CurRemoteH, 0, Mathf.Max(RowCount(CurRemoteV) - 1, 0));
    }

    protected void OnSetFingerTranform(Vector3 pos)
    {
        if (RemoteFinger != null)
        {
            RemoteFinger.transform.position = pos;
        }
    }

    /// <summary>
    /// The next row downward on the screen; the hooks of the arrow keys choose which step each
    /// key takes.
    /// </summary>
    protected void OnUpArrowMatrixControl()
    {
        MoveFinger(NextRow(CurRemoteV, 1, CurRemoteV), CurRemoteH);
    }

    protected void OnDownArrowMatrixControl()
    {
        MoveFinger(NextRow(CurRemoteV, -1, CurRemoteV), CurRemoteH);
    }

    protected void OnLeftArrowMatrixControl()
    {
        MoveFinger(CurRemoteV, CurRemoteH - 1);
    }

    protected void OnRightArrowMatrixControl()
    {
        MoveFinger(CurRemoteV, CurRemoteH + 1);
    }

    private void MoveFinger(int v, int h)
    {
        if (RowCount(v) == 0)
        {
            return;
        }
        CurRemoteV = v;
        CurRemoteH = Mathf.Clamp(h, 0, RowCount(v) - 1);
        OnSetFingerTranform(RemotePosition());
    }

    // The first row with cells from v on in the step's direction, or otherwise when there is none.
    private int NextRow(int v, int step, int otherwise)
    {
        for (int row = v + step; row >= 0 && row < mRemoteRowCount.Length; row += step)
        {
            if (mRemoteRowCount[row] > 0)
            {
                return row;
            }
        }
        return otherwise;
    }

    private int RowCount(int v)
    {
        return v >= 0 && v < mRemoteRowCount.Length ? mRemoteRowCount[v] : 0;
    }

    protected Vector3 RemotePoint_Tf(Transform target)
    {
        return target.position;
    }

    // The same point for a target nested one, two or three levels below the finger's parent.
    protected Vector3 RemotePoint_TfParent(Transform target)
    {
        return RemotePoint_Tf(target);
    }

    protected Vector3 RemotePoint_TfParentSec(Transform target)
    {
        return RemotePoint_Tf(target);
    }

    protected Vector3 RemotePoint_TfParentThi(Transform target)
    {
        return RemotePoint_Tf(target);
    }

    /// <summary>
    /// The dump names the cell that the finger is on.
    /// </summary>
    protected override string ToDumpString()
    {
        string cell;
        return RemoteMatrixDic.TryGetValue(RemoteMatrixValue(CurRemoteV, CurRemoteH), out cell) ? "finger=" + cell : null;
    }
    #endregion
}
