/*
 * Base logic for trap stab obstacles hosted on a TrapStabObsBase. Action can run once per init. It
 * starts a timer that lasts the obstacle's DelayShow, calls StartAnim when it ends and calls
 * UpdatePos every 0.1 s. OnLogicUpdate ticks that timer. StartAnim is empty here, for subclasses
 * to fill.
 */
using UnityEngine;

public class ML_TrapStabObsLogic : ObstacleLogic
{
    protected const float UPDATE_INTERVAL = 0.1f;

    protected TrapStabObsBase mTrapStabObsBase;

    protected float mDelayTimePass;
    protected bool mAction;

    protected Timer mDelayTimer;

    protected Vector3 mCharOffset = Vector3.zero;

    #region base

    protected override void OnLogicInit()
    {
        base.OnLogicInit();
        mTrapStabObsBase = mAttachObstacle as TrapStabObsBase;

        // A wrong host is only logged, and the fields below then keep their previous values.
        if (null == mTrapStabObsBase)
        {
            Logger.Error("Error Behaviour attach at " + mAttachObstacle.gameObject.name);
            return;
        }

        mDelayTimePass = 0f;
        mAction = false;
        mDelayTimer = null;
        mCharOffset = Vector3.zero;
    }

    protected override void OnLogicUpdate(float deltaTime)
    {
        base.OnLogicUpdate(deltaTime);

        if (null != mDelayTimer)
        {
            mDelayTimer.Update(deltaTime);
        }
    }

    #endregion



    protected void Action()
    {
        if (mAction)
            return;

        mAction = true;
        mDelayTimer = Timer.CreateTimer(mTrapStabObsBase.DelayShow, new OnTimeFinishCallBack(StartAnim), null);
        mDelayTimer.SetIntervalCallback(UPDATE_INTERVAL, new OnTimeIntervalCallBack(UpdatePos));

        mCharOffset = mAttachObstacle.gameObject.transform.position - RoleService.Instance.GetRunningRole().transform.position;
    }

    protected virtual void StartAnim(ParamTable data)
    {

    }

    protected virtual void UpdatePos(ParamTable data)
    {
        // Keeps the x gap recorded in Action. With the obstacle at x 30 and the role at 10 the
        // offset is 20, so a role later at 15 puts the obstacle at 35. y and z stay as they are.
        float posX = RoleService.Instance.GetRunningRole().transform.position.x + mCharOffset.x;
        Vector3 vectorTemp = mAttachObstacle.gameObject.transform.position;
        vectorTemp.x = posX;
        mAttachObstacle.gameObject.transform.position = vectorTemp;

    }

}
