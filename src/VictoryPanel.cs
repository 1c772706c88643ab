using System.Collections.Generic;

/// <summary>
/// 胜利界面: the result of a finished pass: its score and stars (one for finishing, one for the
/// goal, one for losing no hp), kept as the pass's best; the next pass opens and the high scores
/// take the score. OK returns to the menu. The guide's own pass ends with the guide's last prompt
/// instead.
/// </summary>
public class VictoryPanel : UIBoxBase
{
    protected override void OnShow()
    {
        base.OnShow();
        TimeManager.Instance.GamePause();
        GameData data = GameData.Instance;
        PassData pass = ConfigDataT<PassData>.dataMap[DataCenter.Instance.PassData.curGamePass];
        int stars = 1 + (data.GoalReachCheck(pass.gameMode) ? 1 : 0) + (data.CurHp == data.MaxHp ? 1 : 0);
        GetElement<UIText>("Content/Score").SetText(data.CurScore.ToString());
        GetElement<UIText>("Content/Stars").SetText(stars.ToString());
        SaveResult(pass.id, stars, data.CurScore);
        EXGuidePanel guide = GameStateManager.Instance.pCurrentGS.GetUIPage<EXGuidePanel>();
        if (guide != null)
        {
            Hide();
            guide.VictoryStep();
        }
    }

    private static void SaveResult(int passId, int stars, int score)
    {
        PassDataHandle passes = DataCenter.Instance.PassData;
        List<int> ids = new List<int>(ConfigDataT<PassData>.dataMap.Keys);
        int index = ids.IndexOf(passId);
        passes.PassInfo[index] = System.Math.Max(passes.PassInfo[index], stars);
        if (index + 1 < ids.Count)
        {
            passes.PassInfo[index + 1] = System.Math.Max(passes.PassInfo[index + 1], 0);
            passes.curUnlockPass = System.Math.Max(passes.curUnlockPass, ids[index + 1]);
        }
        DataCenter.Instance.PassData = passes;
        PlayerData player = DataCenter.Instance.PlayerData;
        player.HistoryHighScore = System.Math.Max(player.HistoryHighScore, score);
        player.WeeklyHighScore = System.Math.Max(player.WeeklyHighScore, score);
        player.SaveConfigData();
    }

    protected override void OnHide()
    {
        base.OnHide();
        TimeManager.Instance.GameResume();
    }

    protected override void OnUpdateSureArrow()
    {
        base.OnUpdateSureArrow();
        GameStateManager.Instance.ChangeGS<GSMain>();
    }
}
