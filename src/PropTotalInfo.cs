using UnityEngine;

/// <summary>
/// 道具事件: a prop taken or a game event (numbered with the props), where it happened, its
/// value, and which bar shows it.
/// </summary>
public class PropTotalInfo
{
    public int mPropId;
    public Vector3 mPos;
    public int mValue;
    public EnumDataDef.GameOtherInfo mBarInfo;
    public EnumDataDef.GameOtherInfo mOtherInfo;

    public PropTotalInfo(int propId, Vector3 pos, int value, EnumDataDef.GameOtherInfo barInfo, EnumDataDef.GameOtherInfo otherInfo = EnumDataDef.GameOtherInfo.None)
    {
        mPropId = propId;
        mPos = pos;
        mValue = value;
        mBarInfo = barInfo;
        mOtherInfo = otherInfo;
    }

    public PropTotalInfo(EnumDataDef.PropType propType, Vector3 pos, int value, EnumDataDef.GameOtherInfo barInfo, EnumDataDef.GameOtherInfo otherInfo = EnumDataDef.GameOtherInfo.None)
        : this((int)propType, pos, value, barInfo, otherInfo)
    {
    }
}
