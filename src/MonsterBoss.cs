/*
 * A boss obstacle that owns its phase objects and places itself each frame at a fixed offset from
 * the running role. OnInit rebuilds the Enter and Dead phases, activates Enter and sets the offset
 * 15 units ahead on x. ActivityLogic deactivates the current phase, then looks up the requested
 * phase or creates it on first use for Stand, Taunt or Attack, and activates it. Each item update
 * ticks the current phase, which writes pMovePos. It then snaps the boss to role position +
 * offset, with y taken from a downward ray to the ground. BeAttack clamps HP, switches to Dead at
 * zero and reports HP to the UI.
 */
using System.Collections.Generic;
using UnityEngine;

public class MonsterBoss : ObstacleBase
{
    // 播放动作帧
    protected BossLogic mCurrentLogic;

    // Boss Data
    protected BossData mBossData;

    // boss数值计算
    protected int mMaxHP;
    protected int mCurrentHP;

    // 所有行动列表
    protected List<BossLogic> mLogicList = new List<BossLogic>();

    // 移动偏移量
    protected Vector3 mMovePos = Vector3.zero;

    #region 属性

    public Vector3 pMovePos 
    {
        get { return mMovePos; }
        set { mMovePos = value; }
    }

    #endregion 属性

    public MonsterBoss()
    {
    }

    /// <summary>
    /// 设置Boss数据
    /// </summary>
    /// <param name="data"></param>
    public void SetBossData(BossData data)
    {
        mBossData = data;
    }

    protected override void OnInit()
    {
        // A re-initialised boss destroys its previous phases and starts from an empty cache.
        if(mLogicList.Count > 0)
        {
            for(int i = 0; i < mLogicList.Count; ++i)
            {
                mLogicList[i].Destroy();
            }
            mLogicList.Clear();
        }

        // Enter and Dead are built up front from the BossData ids. Dead is later found through the
        // type-only ActivityLogic.
        BL_Enter enterLogic = new BL_Enter();
        enterLogic.SetLogicId(mBossData.enterLogic);
        enterLogic.AttachMonster(this);
        enterLogic.Init();
        mLogicList.Add(enterLogic);

        BL_Dead deadLogic = new BL_Dead();
        deadLogic.SetLogicId(mBossData.deadLogic);
        deadLogic.AttachMonster(this);
        deadLogic.Init();
        mLogicList.Add(deadLogic);

        // Enter is activated before the offset is set, so its first update already reads the
        // 15-unit x offset.
        ActivityLogic(EBossLogicType.Enter);

        mMovePos = new Vector3(15f, 0, 0);
        transform.position = RoleService.Instance.GetRunningRole().transform.position + mMovePos;

        mMaxHP = mCurrentHP = mBossData.hp;
    }

    public override void BeAttack(int hpDecrease)
    {
        // 用临时变量是为了防止受到单方面的伤害是出现大于该方法的的位移
        int tempCurrentHP = Mathf.Clamp(mCurrentHP - hpDecrease, 0, mMaxHP);
        // Dead is activated only on the hit that changes HP to 0. Further hits at 0 leave HP
        // unchanged and do not restart the death.
        if(mCurrentHP != tempCurrentHP)
        {
            mCurrentHP = tempCurrentHP;
            if(0 >= mCurrentHP)
            {
                ActivityLogic(EBossLogicType.Dead);
            }
        }

        mCurrentHP = tempCurrentHP;

        // HP is reported on every call, even when it did not change.
        PropTotalInfo propTotalInfo = new PropTotalInfo(3100, Vector3.zero, mCurrentHP, EnumDataDef.GameOtherInfo.ModeBarInfo);
        PropManager.Instance.PropDetailItem(propTotalInfo);
    }

    /// <summary>
    /// Looks up by type alone and never creates. If nothing matches, the previous phase has already
    /// been deactivated but stays current.
    /// </summary>
    public void ActivityLogic(EBossLogicType logic)
    {
        if (null != mCurrentLogic)
            mCurrentLogic.Deactivity();

        BossLogic newLog = GetLogic(logic);
        if (null != newLog)
        {
            newLog.Activity();
            mCurrentLogic = newLog;
        }
    }

    /// <summary>
    /// 激活逻辑
    /// </summary>
    /// <param name="logic"></param>
    public void ActivityLogic(EBossLogicType logic, int logicId)
    {
        if (null != mCurrentLogic)
            mCurrentLogic.Deactivity();

        // The lookup matches type and id, so the same type with another id gets its own instance.
        BossLogic newLogic = GetLogic(logic, logicId);
        if(null == newLogic)
        {
            switch(logic)
            {
                case EBossLogicType.Stand:
                    {
                        // Init must come after SetLogicId and AttachMonster, because OnLogicInit
                        // reads the config by mLogicId and casts the attached obstacle.
                        newLogic = new BL_Stand();
                        newLogic.AttachMonster(this);
                        newLogic.SetLogicId(logicId);
                        newLogic.Init();
                    }
                    break;
                case EBossLogicType.Taunt:
                    {
                        newLogic = new BL_Taunt();
                        newLogic.AttachMonster(this);
                        newLogic.SetLogicId(logicId);
                        newLogic.Init();
                    }
                    break;
                case EBossLogicType.Attack:
                    {
                        newLogic = new BL_Attack();
                        newLogic.AttachMonster(this);
                        newLogic.SetLogicId(logicId);
                        newLogic.Init();
                    }
                    break;
                // Enter and Dead with an uncached id, or any other type, cannot be built here. The
                // error is logged and the method returns, leaving the deactivated previous phase
                // as current.
                default:
                    Logger.Error("Logic Type Error!!!!!!!!!!!!!!!!!! type=" + logic);
                    return;
            }
            mLogicList.Add(newLogic);
        }

        if(null != newLogic)
        {
            newLogic.Activity();
            mCurrentLogic = newLogic;
        }
    }

    /// <summary>
    /// 获取逻辑
    /// </summary>
    /// <param name="logic"></param>
    /// <returns></returns>
    protected BossLogic GetLogic(EBossLogicType logic)
    {
        for(int i = 0; i < mLogicList.Count; ++i)
        {
            if (mLogicList[i].pLogicType == logic)
                return mLogicList[i];
        }

        return null;
    }

    protected BossLogic GetLogic(EBossLogicType logic, int logicId)
    {
        for (int i = 0; i < mLogicList.Count; ++i)
        {
            // The first instance that matches both type and id wins.
            if (mLogicList[i].pLogicType == logic && mLogicList[i].pLogicId == logicId)
                return mLogicList[i];
        }
        return null;
    }

    protected override void OnItemUpdate(float deltaTime)
    {
        base.OnItemUpdate(deltaTime);
        // The phase updates first so this frame's offset is used for placement below.
        mCurrentLogic.Update(deltaTime);

        Vector3 pos = RoleService.Instance.GetRunningRole().transform.position + mMovePos;
        RaycastHit hit;
        // The ray runs straight down from the offset point with unlimited length and hits only
        // layer 13. Example: ground hit at y 2, offset y 0 and height 1.5 give y 3.5.
        if (Physics.Raycast(pos, Vector3.down, out hit, float.MaxValue, (1 << 13)))
        {
            pos.y = hit.point.y + mMovePos.y + mBossData.height;
        }
        else
        {
            // Without a ground hit, the offset's y is used as the world height.
            pos.y = mMovePos.y;
        }
        transform.position = pos;
    }
}
