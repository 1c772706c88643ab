/// <summary>
/// 道具管理: a prop taken counts for the run (GameData.GainPropCtn) and lands in the player's
/// props; every event is announced (PlayerProperty) for the bars that show it.
/// </summary>
public class PropManager : SingletonNoMono<PropManager>
{
    public void PropDetailItem(PropTotalInfo info)
    {
        if (ConfigDataT<PropData>.dataMap.ContainsKey(info.mPropId))
        {
            GameData data = GameData.Instance;
            data.GainPropCtn[info.mPropId] = data.GainPropCtn.GetValueOrDefault(info.mPropId) + info.mValue;
            DataCenter.Instance.PlayerData.AllAdd(info.mPropId, info.mValue);
        }
        new BindingDataBase().UpdateProperty(BindingDataBase.ClassType.PlayerProperty, info);
    }
}
