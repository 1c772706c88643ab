/*
 * Shows the battle-space kill count as orange rich text on a bar. OnCreate looks up the ScoreTxt
 * text and the Flag element. ShowInfo stores the max score, hides the flag and repaints.
 * UpdateShowInfo is polled, reads GameData.Instance.BattleSpaceKillMasterNum and repaints from the
 * cached value.
 */
using UnityEngine;
using UnityEngine.UI;
using EnumDataDef;

public class BattleBarElement : UIImage
{
    Transform GameInfoOne;

    Text GameText;
    UIImageDot GameFlag;
    Transform GameTextInfo;

    bool GameHookFlag = false;    


    protected override void OnCreate()
    {
        base.OnCreate();     

        GameTextInfo = transform.Find("ScoreTxt");
        GameText = GameTextInfo.GetComponent<Text>();
        GameFlag = GetElement<UIImageDot>("Flag");
        GameInfoOne = transform.Find("GameInfo1");

    }
    int targetMaxScore;
    public void ShowInfo(int LevelMode,int MaxScore=0)
    {

        targetMaxScore = MaxScore;
        
        GameFlag.gameObject.SetActive(false);
        TextInfoRefresh();
    }
    int xcurScore = 0;
    int xScore = 0;
    public void UpdateShowInfo()
    {
        xScore = GameData.Instance.BattleSpaceKillMasterNum;
        // Skips only while the count is zero and still zero. Any nonzero count repaints on every
        // call, even when it has not changed.
        if (xScore == xcurScore&&xScore==0)
        {
            return;
        }
        else
        {
            xcurScore = xScore;
            TextInfoRefresh();
        }


    }


    #region Private custom method
    private void TextInfoRefresh()
    {
        GameText.text ="<color=orange>" +xcurScore + "</color>";
    }


    #endregion

}
