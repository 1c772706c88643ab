/*
 * Goal bar for one level mode. ShowInfo looks up the mode in GameModeData, keeps its propId as
 * BarGoalContext and uses its iconName for the icon. It also hides the score text by resetting
 * numShowFlag. UpdateShowInfo is polled and asks Mode_handle for the mode's current progress, then
 * repaints. TextInfoRefresh writes "current/target" only while numShowFlag is true. When the
 * target is first met, it reports the goal to GameData and shows the flag.
 */
using UnityEngine;
using UnityEngine.UI;
using EnumDataDef;

public class GameBarElement : UIImage
{

    Transform GameTextInfo;
    Text GameText;
    UIImageDot GameFlag;
    Transform GameInfoOne;

    bool GameHookFlag = false;

    bool numShowFlag = false;

    int curLevelModel = 0;
    int targetMaxScore = 0;
    int BarGoalContext = 0;

    protected override void OnCreate()
    {
        base.OnCreate();
        ModelSizeInit();
        GameTextInfo = transform.Find("ScoreTxt");
        GameText = GameTextInfo.GetComponent<Text>();
        GameFlag = GetElement<UIImageDot>("Flag");
        GameInfoOne = transform.Find("GameInfo1");

    }
    

    
    
    public void ShowInfo(int LevelMode, int MaxScore = 0)
    {
        curLevelModel = LevelMode;
        targetMaxScore = MaxScore;
        // Resetting this to false hides the score text and turns TextInfoRefresh into a no-op.
        numShowFlag = false;
        BarGoalContext = ConfigDataT<GameModeData>.dataMap[curLevelModel].propId;
        GameInfoOne.GetComponent<Image>().overrideSprite = ObjectLoader.GetSpriteBySpriteHolder("Image/GamePanelSprites/" + ConfigDataT<GameModeData>.dataMap[curLevelModel].iconName);
        GameTextInfo.gameObject.SetActive(numShowFlag);
        TextInfoRefresh();
    }



    int xcurScore = 0;
    int xScore = 0;
    public void UpdateShowInfo()
    {
        xScore = Mode_handle(curLevelModel, BarGoalContext);
        if (xScore == xcurScore && xScore == 0)
        {
            return;
        }
        else
        {
            xcurScore = xScore;
            TextInfoRefresh();
        }


    }
    /// <summary>
    /// Counters missing from GainPropCtn, and modes not listed here, yield 0.
    /// </summary>
    public  int Mode_handle(int gameMode,int contenId)
    {   
        // A propId of 0 makes the bar binary. It returns 1 once GameData.GoalReachCheck passes for
        // the mode, otherwise 0.
        if(contenId==0)
       {
            if (GameData.Instance.GoalReachCheck(gameMode))
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
       else if(gameMode == (int)EnumDataDef.GameMode.Gain_Gold)
        {   
             // Gain modes count the collected prop keyed by the mode's propId. For example, propId
             // 5 reads GainPropCtn[5].
             if (GameData.Instance.GainPropCtn.ContainsKey(contenId))
            {
                return GameData.Instance.GainPropCtn[contenId];
            }
        }
        else if  (gameMode == (int)EnumDataDef.GameMode.Gain_Diamond)
        {
            if (GameData.Instance.GainPropCtn.ContainsKey(contenId))
            {
                return GameData.Instance.GainPropCtn[contenId];
            }
        }
        else if (gameMode == (int)EnumDataDef.GameMode.Kill_Iron)
        {
            return GameData.Instance.KillObstacle;
        }
        else if (gameMode == (int)EnumDataDef.GameMode.Kill_Monster)
        {
            return GameData.Instance.KillMasterNum;
        }
        else if (gameMode == (int)EnumDataDef.GameMode.Reach_Score)
        {
            return GameData.Instance.CurScore;
        }
        else if (gameMode == (int)EnumDataDef.GameMode.Char_getCoin)
        {
            if (GameData.Instance.GainPropCtn.ContainsKey(contenId))
            {
                return GameData.Instance.GainPropCtn[contenId];
            }
        }
        else if (gameMode == (int)EnumDataDef.GameMode.Char_getBaoShi)
        {
            return GameData.Instance.BalloonNum;
        }

        else if (gameMode == (int)EnumDataDef.GameMode.Char_getKey)
        {
            if (GameData.Instance.GainPropCtn.ContainsKey(contenId))
            {
                return GameData.Instance.GainPropCtn[contenId];
            }
        }

        return 0;
    }



    private void TextInfoRefresh()
    {
        if (numShowFlag)
        {
            GameText.text = "<color=orange>" + xcurScore + "/</color><color=yellow>" + targetMaxScore + "</color>";
            // GameHookFlag is not cleared by ShowInfo, so ReachGoal fires at most once per
            // element. With the default MaxScore of 0, any score of 0 or more meets the goal. For
            // example, 30/30 triggers it, and 29/30 does not.
            if (xcurScore >= targetMaxScore && !GameHookFlag)
            {
                GameHookFlag = true;
                GameData.Instance.ReachGoal(curLevelModel);
                GameFlag.ShowAndHide(GameHookFlag);
            }
        }
       
    }

    public static void ModelSizeInit()
    {
    }


}
