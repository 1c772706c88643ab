/*
 * Builds one row of pass items, one per PassData id, in the order the table's keys enumerate. Each
 * item takes its star state from PassInfo at the same index, and the finger starts on the pass
 * being played. Choosing an item with a negative state does nothing. Choosing any other item
 * stores its id as curGamePass and switches to GSGame, while Back hides this list and reshows the
 * main menu.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 关卡选择界面: the passes in a row with their stars, locked ones grey. Left and Right walk them,
/// OK (or a click) starts an unlocked one, Back returns to the menu.
/// </summary>
public class PassSelectPanel : ItemRowPanel
{
    protected override void InitRemoteMap()
    {
        base.InitRemoteMap();
        OnCreateRemoteNewVMap(1);
        PassDataHandle passes = DataCenter.Instance.PassData;
        // The i-th key is paired with PassInfo[i], so the key order must match PassInfo. If
        // PassInfo is shorter than the key list, the indexer throws.
        List<int> ids = new List<int>(ConfigDataT<PassData>.dataMap.Keys);
        for (int i = 0; i < ids.Count; i++)
        {
            UIPassItem item = AddElement<UIPassItem>(ItemSample, "Pass" + ids[i]);
            item.passID = ids[i];
            item.state = passes.PassInfo[i];
            item.SetPassUI();
            item.OnPassItemClick = PassClick;
            item.Show();
            AddRemoteMatrixUIElement(0, item.gameObject);
            if (ids[i] == passes.curGamePass)
            {
                // The column is moved to this item. If no id equals curGamePass, CurRemoteH keeps
                // its earlier value.
                CurRemoteH = i;
            }
        }
        OnSetFingerHV();
        OnSetFingerTranform(RemotePosition());
    }

    private void PassClick(GameObject go)
    {
        UIPassItem item = go.GetComponent<UIPassItem>();
        // Locked passes, whose state is negative, ignore both clicks and OK.
        if (item.state < 0)
        {
            return;
        }
        PassDataHandle passes = DataCenter.Instance.PassData;
        passes.curGamePass = item.passID;
        DataCenter.Instance.PassData = passes;
        GameStateManager.Instance.ChangeGS<GSGame>();
    }

    protected override void OnUpdateSureArrow()
    {
        base.OnUpdateSureArrow();
        PassClick(CurrentItem().gameObject);
    }

    protected override void OnUpdateBackArrow()
    {
        base.OnUpdateBackArrow();
        Hide();
        NewMainPanel menu = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<NewMainPanel>();
        if (menu != null)
        {
            menu.Show();
        }
    }
}
