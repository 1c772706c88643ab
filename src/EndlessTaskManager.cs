using System.Collections.Generic;

/// <summary>
/// 无尽任务管理: the endless tasks run one at a time, in their order. What the running task counts
/// adds to its count; at its goal the task is done (its reward can be taken) and the next begins.
/// </summary>
public class EndlessTaskManager : SingletonNoMono<EndlessTaskManager>
{
    public void SendTaskMsg(EnumDataDef.EndlessTaskType taskType, int count)
    {
        PlayerData player = DataCenter.Instance.PlayerData;
        MissionNoEndData task = ConfigDataT<MissionNoEndData>.GetData(player.curEndlessTaskID);
        if (task == null || player.EndlessState[task.id] != 1 || task.taskType != (int)taskType)
        {
            return;
        }
        player.CurEndlessTaskCnt += count;
        if (player.CurEndlessTaskCnt >= task.parameter)
        {
            player.EndlessState[task.id] = 2;
            MissionNoEndData next = null;
            foreach (MissionNoEndData other in ConfigDataT<MissionNoEndData>.dataMap.Values)
            {
                if (other.order > task.order && (next == null || other.order < next.order))
                {
                    next = other;
                }
            }
            if (next != null)
            {
                player.curEndlessTaskID = next.id;
                player.CurEndlessTaskCnt = 0;
                player.EndlessState[next.id] = 1;
            }
        }
        DataCenter.Instance.PlayerData = player;
        new BindingDataBase().UpdateProperty(BindingDataBase.ClassType.EndlessTaskUpdate, task.id);
    }
}
