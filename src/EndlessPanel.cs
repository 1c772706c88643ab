/*
 * Drives the endless-mode screen: a vertical scroll of task items built from the player's
 * EndlessState entries, a board below it with the selected task's progress, reward and claim
 * button, two score labels, and a 3D idle preview drawn into a RawImage. OnCreate caches the child
 * elements once. Each OnShow rebuilds the task list, lays it out, scrolls toward the selected task
 * and fills the board, in that order, because the later steps read TowerTasks and curSelectTask,
 * which InitTower sets. Clicking a task item calls back into the panel, which moves the highlight
 * and refreshes the board. Claiming grants the configured reward, opens the reward popup and saves
 * state 3 for that task in PlayerData.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class EndlessPanel : UIBoxBase
{
    /// <summary>
    /// One clickable task icon in the tower. It shows the task's config icon, using a separate
    /// variant while highlighted, and its order number. Clicks are passed to onTaskClick rather
    /// than handled here.
    /// </summary>
    private class UITaskItem : UIButton
    {
        public delegate void TaskDelegate(UITaskItem task);
        private const string TaskIconPath = "Image/EndlessPanel/{0}";
        /// <summary>
        /// The selected path is the normal path with a trailing 0, so an icon name 7 gives
        /// Image/EndlessPanel/7 normally and Image/EndlessPanel/70 when selected.
        /// </summary>
        private const string OnSelectTaskIconPath = "Image/EndlessPanel/{0}0";

        public TaskDelegate onTaskClick;

        private UIText CountNum;

        public int id;

        private bool isOnSelect;
        private int state;

        protected override void OnCreate()
        {
            base.OnCreate();

            onClick = OnTaskClick;
            isOnSelect = false;

            CountNum = GetElement<UIText>("CountNum");
        }

        /// <summary>
        /// Stores the ID and raw state, then redraws. taskID must be a key of the MissionNoEndData
        /// dataMap, which RefreshUI indexes directly.
        /// </summary>
        public void SetTaskState(int taskID, int TaskState)
        {
            id = taskID;
            state = TaskState;
            RefreshUI();
        }

        public void OnTaskClick(GameObject go)
        {
            if (onTaskClick != null)
            {
                onTaskClick(this);
            }
        }

        private void RefreshUI()
        {
            StringBuilder iconPath = new StringBuilder();
            iconPath.AppendFormat(isOnSelect ? OnSelectTaskIconPath : TaskIconPath, ConfigDataT<MissionNoEndData>.dataMap[id].missionIcon);
            SetSprit(ObjectLoader.GetSpriteBySpriteHolder(iconPath.ToString()));
            // Resizes the image to the chosen sprite, so the selected and normal sprites can give
            // the item different sizes.
            image.SetNativeSize();

            int taskOrder = ConfigDataT<MissionNoEndData>.dataMap[id].order;
            CountNum.SetText(taskOrder.ToString());
        }

        /// <summary>
        /// Only sets this item's highlight; OnClickTask keeps a single item highlighted by clearing
        /// the previous one first.
        /// </summary>
        public void SetTaskSelect(bool isOnSelect)
        {
            this.isOnSelect = isOnSelect;
            RefreshUI();
        }
    }

    private RawImage IdleRawImg;
    private RenderIdleUnit IdleUnit;

    private BetterScroll TowerScroll;
    private GameObject TaskCont;
    private GameObject LockTag;
    private GameObject GainedTag;
    private Slider TaskSlider;
    private UIText TaskDsc;
    private UIButton GainRewBtn;
    private UIImage RewType;
    private UIText RewValue;
    private UIText HighScore;
    private UIText WeeklyScore;

    /// <summary>
    /// Zero means no task has been chosen yet, and OnShow then loads PlayerData.curEndlessTaskID.
    /// The value survives hide and show, so a task picked by clicking is still selected when the
    /// panel reopens.
    /// </summary>
    private int curSelectTaskID;
    /// <summary>
    /// Template element under the scroll content; InitTower creates every task item from its
    /// GameObject.
    /// </summary>
    private UIElement TaskItem;
    private RectTransform contentRect;

    /// <summary>
    /// Vertical gap between neighbouring task items, counted both in the content height and in each
    /// item's position.
    /// </summary>
    public int Space;

    /// <summary>
    /// Null until InitTower or OnClickTask supplies an item. While it is null, SetTaskBoard logs an
    /// error and returns, and GainReward and FinishEndlessTask cannot read an ID from it.
    /// </summary>
    private UITaskItem curSelectTask;

    private List<UITaskItem> TowerTasks;

    public EndlessPanel() : base() { }

    protected override void OnCreate()
    {
        base.OnCreate();

        curSelectTask = null;
        TowerTasks = new List<UITaskItem>();

        IdleRawImg = transform.Find("IdleRawImg").GetComponent<RawImage>();
        TowerScroll = transform.Find("TowerScroll").GetComponent<BetterScroll>();

        Transform TaskBoard = transform.Find("TaskBoard");
        TaskCont = TaskBoard.Find("TaskCont").gameObject;
        LockTag = TaskBoard.Find("LockTag").gameObject;
        GainedTag = TaskBoard.Find("GainGrid/GainedTag").gameObject;

        HighScore = GetElement<UIText>("HighScore");
        WeeklyScore = GetElement<UIText>("WeeklyScore");

        TaskSlider = TaskCont.transform.Find("TaskSlider").GetComponent<Slider>();
        TaskDsc = GetElement<UIText>("TaskBoard/TaskCont/Dsc");

        RewType = GetElement<UIImage>("TaskBoard/GainGrid/RewType");
        RewValue = GetElement<UIText>("TaskBoard/GainGrid/RewValue");
        GainRewBtn = GetElement<UIButton>("TaskBoard/GainGrid/GainRewBtn");
        GainRewBtn.OnBindEventClick(OnCklickGain);

        GetElement<UIButton>("StartBtn").OnBindEventClick(OnCklickStart);
        GetElement<UIButton>("CharaBtn").OnBindEventClick(OnCklickChara);
        GetElement<UIButton>("PetBtn").OnBindEventClick(OnCklickPet);
        GetElement<UIButton>("BackBtn").OnBindEventClick(OnCklickBack);

        contentRect = transform.Find("TowerScroll/Content").GetComponent<RectTransform>();
        TaskItem = GetElement<UIElement>("TowerScroll/Content/TaskItem0");
    }

    /// <summary>
    /// The claim button is visible only in state 2. The board refresh after the grant is what hides
    /// the button and shows the gained tag.
    /// </summary>
    void OnCklickGain(GameObject go)
    {
        GainReward();

        SetTaskBoard();
    }

    /// <summary>
    /// Adds the configured reward to PlayerData, opens the shared reward popup with that single
    /// type and amount, then marks the task as claimed. It reads curSelectTask, so a task must be
    /// selected.
    /// </summary>
    void GainReward()
    {
        int taskID = curSelectTask.id;

        int rewardType = ConfigDataT<MissionNoEndData>.dataMap[taskID].rewardType;
        int rewardValue = ConfigDataT<MissionNoEndData>.dataMap[taskID].rewardValue;

        DataCenter.Instance.PlayerData.AllAdd(rewardType, rewardValue);

        //通用奖励弹窗
        Dictionary<int, int> dictRedData = new Dictionary<int, int>();
        dictRedData.Add(rewardType, rewardValue);

        GetPropContextInfo proptContextInfo = new GetPropContextInfo(dictRedData);
        GetPropPanel getPropPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<GetPropPanel>(proptContextInfo);
        if (null != getPropPanel)
        {
            getPropPanel.Show();
        }

        //领取完成
        FinishEndlessTask();
    }

    /// <summary>
    /// Writes state 3 only when the task ID is already a key of EndlessState, then assigns the same
    /// PlayerData object back through the DataCenter property.
    /// </summary>
    public void FinishEndlessTask()
    {
        var data = DataCenter.Instance.PlayerData;

        int taskID = curSelectTask.id;
        if (data.EndlessState.ContainsKey(taskID))
        {
            data.EndlessState[taskID] = 3;
        }
        DataCenter.Instance.PlayerData = data;
    }

    protected override void OnShow()
    {
        base.OnShow();

        if (curSelectTaskID == 0)
        {
            curSelectTaskID = DataCenter.Instance.PlayerData.curEndlessTaskID;
        }

        AudioManager.Instance.PlayAudio("UI_common_open", DataCenter.Instance.PlayerData.UICameraTrans, false, true, EnumDataDef.AudioType.Sound, 0f, 1f);

        CommonPanel commonPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<CommonPanel>();
        if (null != commonPanel)
        {
            commonPanel.Show();
        }

        // A new idle renderer is made on every show and released in OnHide. ClearIdles runs before
        // three idles are added at fixed offsets, each playing its show trigger: the current role,
        // that role's configured changer, and the pink dog gift.
        IdleUnit = new RenderIdleUnit(IdleRawImg);
        int curRoleID = DataCenter.Instance.RoleDataHandle.curRoleID;
        IdleUnit.ClearIdles(-1.35f);
        IdleUnit.AddIdle(curRoleID, new Vector3(-0.6f, 0, 0)).SetTrigger("ShowTrigger");
        IdleUnit.AddIdle(ConfigDataT<RoleData>.dataMap[curRoleID].changerId, new Vector3(0.34f, 0, 3f)).SetTrigger("ShowTrigger");
        IdleUnit.AddIdle(GameParam.GIFT_PINK_DOG, new Vector3(0.9f, 0.4f, 0)).SetTrigger("ShowTrigger");
        IdleRawImg.gameObject.SetActive(true);

        //塔程任务初始化
        InitTower();

        //排序，目标任务居中显示
        SortToweTasks();

        //底部面板任务状态讯息初始化
        SetTaskBoard();

        //设置最高分的显示
        SetScore();
    }

    /// <summary>
    /// Creates one task item per EndlessState entry, in the dictionary's enumeration order;
    /// SortToweTasks stacks them from the bottom in that same order. Each item is named TaskItem
    /// plus its config order value, and the item whose ID equals curSelectTaskID becomes
    /// curSelectTask and is highlighted.
    /// </summary>
    void InitTower()
    {
        PlayerData playerData = DataCenter.Instance.PlayerData;

        // Only the list is cleared here; OnHide calls RemoveDynamicElements before the next show.
        TowerTasks.Clear();
        foreach (var item in playerData.EndlessState)
        {
            StringBuilder taskName = new StringBuilder();
            taskName.AppendFormat("TaskItem{0}", ConfigDataT<MissionNoEndData>.dataMap[item.Key].order);
            UITaskItem newTask = AddElement<UITaskItem>(TaskItem.gameObject, taskName.ToString());

            newTask.SetTaskState(item.Key, item.Value);

            if (newTask.id == curSelectTaskID)
            {
                curSelectTask = newTask;
                newTask.SetTaskSelect(true);
            }
            newTask.onTaskClick = OnClickTask;
            newTask.Show();
            TowerTasks.Add(newTask);
        }
    }

    /// <summary>
    /// Stacks the items upward from the bottom of the content. Example with three items 100 high
    /// and Space 20: the content height is 300 + 20 × 2 = 340. If the rect height comes out as 340,
    /// the start point is y = -340, the item centres land at -290, -170 and -50, and the top of the
    /// last item reaches 0.
    /// </summary>
    void SortToweTasks()
    {
        //重新计算坐标
        float contentHeight = 0;
        for (int i = 0; i < TowerTasks.Count; i++)
        {
            float taskHeight = TowerTasks[i].rectTransform.rect.height;
            contentHeight += taskHeight;
        }
        // There is one gap fewer than items; with an empty list this term is -Space.
        contentHeight += Space * (TowerTasks.Count - 1);
        contentRect.sizeDelta = new Vector2(300, contentHeight);
        // X is fixed at 175 and the content width at 300.
        Vector3 firstPos = new Vector3(175, -contentRect.rect.height, 0);
        int targetTaskItemIndex = 0;

        for (int i = 0; i < TowerTasks.Count; i++)
        {
            float taskHeight = TowerTasks[i].rectTransform.rect.height;
            // Each item's centre sits half its own height above the top edge of the previous item,
            // plus Space after the first, as the content height counts it.
            TowerTasks[i].rectTransform.localPosition = firstPos + Vector3.up * ((taskHeight / 2) + (i > 0 ? Space : 0));
            if (TowerTasks[i].id == curSelectTaskID)
            {
                // Aims one item below the selected one; for the first item this gives -1.
                targetTaskItemIndex = i-1;
            }
            firstPos = TowerTasks[i].rectTransform.localPosition + Vector3.up * taskHeight / 2;
        }

        // The index is cast to float before dividing. Example: the selected item at index 3 of 5
        // gives a target of 2 and a position of 2 / 5 = 0.4.
        TowerScroll.verticalNormalizedPosition =  (float)(targetTaskItemIndex) / TowerTasks.Count; //0即滚动条置于底部
    }

    /// <summary>
    /// Fills the bottom board from the selected task's saved state and its config. The state
    /// decides what is visible: 0 shows the lock tag and hides the progress area, any state above 0
    /// shows progress, 2 shows the claim button, and 3 shows the gained tag and hides the reward
    /// icon and amount.
    /// </summary>
    void SetTaskBoard()
    {
        if (curSelectTask == null)
        {
            Debug.LogError("No Such Endless Task!");
            return;
        }

        int taskID = curSelectTask.id;
        int curState = DataCenter.Instance.PlayerData.EndlessState[taskID];

        //进度条长度
        if (curState > 1)
        {
            TaskSlider.value = 1;
        }
        else
        {
            // Example: a parameter of 50 with a count of 20 gives 0.4, and a count of 60 gives
            // 1.2, which is clamped to 1. A parameter of 0 with a positive count gives infinity,
            // which is also clamped to 1.
            int totalTaskCnt = ConfigDataT<MissionNoEndData>.dataMap[taskID].parameter;
            int curTaskCnt = DataCenter.Instance.PlayerData.CurEndlessTaskCnt;
            float finishProgress = ((float)curTaskCnt) / totalTaskCnt;
            TaskSlider.value = finishProgress >1? 1: finishProgress;
        }

        TaskDsc.SetText(ConfigDataT<MissionNoEndData>.dataMap[taskID].missionContent);

        //Reward
        int rewardType = ConfigDataT<MissionNoEndData>.dataMap[taskID].rewardType;
        int rewardValue = ConfigDataT<MissionNoEndData>.dataMap[taskID].rewardValue;

        StringBuilder iconPath = new StringBuilder();
        // Reward icons are looked up by reward type number under Image/CommonIcon.
        iconPath.AppendFormat("Image/CommonIcon/{0}", rewardType);
        RewType.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(iconPath.ToString()));
        RewValue.SetText("x" + rewardValue.ToString());

        GainedTag.SetActive(curState == 3);
        LockTag.SetActive(curState == 0);
        TaskCont.SetActive(curState > 0);
        GainRewBtn.gameObject.SetActive(curState == 2);
        RewType.gameObject.SetActive(curState < 3);
        RewValue.gameObject.SetActive(curState < 3);
    }

    void SetScore()
    {
        var data = DataCenter.Instance.PlayerData;

        WeeklyScore.SetText("历史最高分: " + data.HistoryHighScore);
        HighScore.SetText("本周最高分: " + data.WeeklyHighScore);
    }

    /// <summary>
    /// Moves today to Monday of the current week, counting Sunday as day 0, and returns that day at
    /// 06:00 local time. Example: on a Wednesday, DayOfWeek is 3, so 1 - 3 = -2 days back to
    /// Monday; on a Sunday, 1 - 0 moves forward one day.
    /// </summary>
    System.DateTime CheckPreScoreFreshTime()
    {
        System.DateTime curTime = System.DateTime.Now;
        curTime = curTime.AddDays(1 - System.Convert.ToInt32(curTime.DayOfWeek));//获取一周里第几天(周日是0)
        System.DateTime preFreshTime = new System.DateTime(curTime.Year, curTime.Month, curTime.Day, 6, 0, 0);

        return preFreshTime;
    }

    /// <summary>
    /// Clicking the item that is already selected does nothing. Otherwise the old highlight is
    /// cleared before the new one is set, so one item stays highlighted, and curSelectTaskID is
    /// updated so the choice survives the next OnShow.
    /// </summary>
    void OnClickTask(UITaskItem taskItem)
    {
        if (taskItem == curSelectTask)
        {
            return;
        }

        if (curSelectTask != null)
        {
            curSelectTask.SetTaskSelect(false);
        }

        taskItem.SetTaskSelect(true);
        curSelectTask = taskItem;

        curSelectTaskID = taskItem.id;
        SetTaskBoard();
    }

    /// <summary>
    /// Hides this panel, then opens the character page, passing this panel as the second argument
    /// to CreateAndGetUIPage.
    /// </summary>
    void OnCklickChara(GameObject go)
    {
        Hide();

        CharacterPanel characterPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<CharacterPanel>(null, this);
        if (null != characterPanel)
        {
            characterPanel.Show();
        }
    }

    void OnCklickPet(GameObject go)
    {
        Hide();

        PetPanel petPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<PetPanel>(null, this);
        if (null != petPanel)
        {
            petPanel.Show();
        }
    }

    /// <summary>
    /// Switches the game state to GSEndless; unlike the other buttons, it does not call Hide first.
    /// </summary>
    void OnCklickStart(GameObject go)
    {
        //开始出击
        GameStateManager.Instance.ChangeGS<GSEndless>();
    }

    void OnCklickBack(GameObject go)
    {
        Hide();

        var panel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<NewMainPanel>();
        if (panel != null)
        {
            panel.Show();
        }
    }

    /// <summary>
    /// Removes the dynamic elements, shows the common panel again and releases the idle renderer
    /// created in OnShow, so each OnHide must follow an OnShow.
    /// </summary>
    protected override void OnHide()
    {
        RemoveDynamicElements();

        CommonPanel commonPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<CommonPanel>();
        if (null != commonPanel)
        {
            commonPanel.Show();
        }
        IdleUnit.ReleaseSourse();
    }
}
