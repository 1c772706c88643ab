/*
 * Drives a camera that trails the running role from behind and above. OnLogicInit sets fixed
 * tuning values and reads the roll settings from a parameter table. OnActive resets the working
 * state. Each OnLogicUpdate calls CalculateCameraPos, which, when both a camera and a running role
 * exist, runs FollowTarget to ease distance, height and position, then DashFOV to ease the field
 * of view. PostCameraData loads distance, height and positions from a table, so easing resumes
 * from those values.
 */
using UnityEngine;

public abstract class CL_ScaneBase : CameraLogic
{
    /// <summary>
    /// Source of the three roll settings read in OnLogicInit, looked up by the CFG key names.
    /// </summary>
    protected ParamTable mPTable = new ParamTable();

    protected float mXMaxValue = 1.5f;
    protected float mXMinValue = -0.8f;

    ///////////////////////////////////////////////////////////////////////////

    //镜头和机关的最近距离
    protected float mMinDistance;
    //镜头距离机关的最远距离
    protected float mMaxDistance;
    //镜头跟随机关的速度
    protected float mDistanceFollowSpeed;

    //镜头的最小高度
    protected float mMinHeight;
    //镜头的最大高度
    protected float mMaxHeight;

    //高度跟随速度
    protected float mHeightFollowSpeed;

    //X方向跟随速度
    protected float mXFollowSpeed;

    //最小的翻滚角度
    protected float mRollMinDegree;
    //最大翻滚角度
    protected float mRollMaxDegree;
    //翻滚速度
    protected float mRollSpeed;

    //当前的镜头相对于机关的距离
    protected float mCurrentDistance;

    //当前镜头的高度
    protected float mCurrentHeight;

    //当前翻滚的时间
    protected float mProcessTime;
    //已经翻滚的时间
    protected float mProcessTimePass;

    //当前翻滚的总路程
    protected float mProcessDis;
    //当前翻滚的角度
    protected float mCurrentRollDegree;

    //镜头当前的目标距离
    protected float mTargetDis;
    //镜头当前的目标h高度
    protected float mTargetHeight;

    //镜头当前的目标跟随速度
    protected float mTargetFollowSpeed;

    //镜头X方向的偏移
    protected float mXValue;

    /// <summary>
    /// Eased toward mTargetFollowSpeed each frame and used as the blend rate for the camera
    /// position.
    /// </summary>
    protected float mCurrentFollowSpeed;

    //镜头移动的最小FOV
    protected float mMinFOV = 30f;
    //镜头移动的最大FOV
    protected float mMaxFOV = 30f;
    //FOV动态跟随速度
    protected float mFollowFOVSpeed = 4f;

    ///////////////////////////////////////////////////////////////////////////
    protected Vector3 mCurrentPos = Vector3.zero;
    /// <summary>
    /// The unsmoothed goal position from the last FollowTarget call, which PostCameraData can also
    /// restore.
    /// </summary>
    protected Vector3 mLastPos = Vector3.zero;
    //相机当前的fov数据
    protected float mCurrentFOV = 60f;

    ///////////////////////////////////////////////////////////////////////////

    private class CFG
    {
        public const string MIN_DISTANCE = "MinDistance";
        public const string MAX_DISTANCE = "MaxDistance";
        public const string DISTANCE_FOLLOW_SPEED = "DistanceFollowSpeed";

        public const string MIN_HEIGHT = "MinHeight";
        public const string MAX_HEIGHT = "MaxHeight";
        public const string HEIGHT_FOLLOW_SPEED = "HeightFollowSpeed";

        public const string X_FOLLOW_SPEED = "XFollowSpeed";

        public const string ROLL_MIN_DEGREE = "RollMinDegree";
        public const string ROLL_MAX_DEGREE = "RollMaxDegree";
        public const string ROLL_SPEED = "RollSpeed";
    }


    protected override void OnActive()
    {
        base.OnActive();

        if (mAttachCamera != null)
        {
            mAttachCamera.pCamera.enabled = true;
        }

        // Distance, height and position start at zero, so the first frames ease in from the origin
        // rather than from the init values.
        mCurrentDistance = 0f;
        mCurrentHeight = 0f;
        mCurrentPos = Vector3.zero;
        mProcessTime = 1f;
        mProcessTimePass = 0f;
        mProcessDis = 0f;
        mCurrentRollDegree = 0f;

        mLastPos = Vector3.zero;

        // The follow speed starts equal to its target, so it does not ease in on the first frames.
        mTargetDis = mMaxDistance;
        mTargetHeight = mMinHeight;
        mTargetFollowSpeed = mDistanceFollowSpeed;
        mCurrentFollowSpeed = mTargetFollowSpeed;

        mCurrentFOV = mMinFOV;
    }

    protected override void OnLogicInit()
    {
        base.OnLogicInit();

        // Min and max are equal for both distance and height, so the normal follow target is
        // always 20.38 back and 6.548334 up.
        mMinDistance = 20.38f;
        mMaxDistance = 20.38f;
        mDistanceFollowSpeed = 5f;
        mMinHeight = 6.548334f;
        mMaxHeight = 6.548334f;
        mHeightFollowSpeed = 12f;

        mXFollowSpeed = 3f;

        mXMinValue = -0.8f;
        mXMaxValue = 1f;

        mRollMinDegree = mPTable.GetFloat(CFG.ROLL_MIN_DEGREE);
        mRollMaxDegree = mPTable.GetFloat(CFG.ROLL_MAX_DEGREE);
        mRollSpeed = mPTable.GetFloat(CFG.ROLL_SPEED);

        mCurrentDistance = mMaxDistance;
        mCurrentHeight = mMinHeight;

        // The default sideways offset is the right bound, which is 1 after the override above.
        mXValue = mXMaxValue;
    }

    protected override void OnLogicUpdate(float deltaTime)
    {
        base.OnLogicUpdate(deltaTime);

        CalculateCameraPos(deltaTime);
    }

    protected virtual void CalculateCameraPos(float deltaTime)
    {
        if (mAttachCamera == null)
        {
            return;
        }
        // Without a camera or a running role, the frame leaves the camera untouched.
        Role role = RoleService.Instance.GetRunningRole();
        if (null == role)
        {
            return;
        }


        FollowTarget(role, deltaTime);

        DashFOV(role, deltaTime);
    }

    protected virtual void FollowTarget(Role r, float deltaTime)
    {

        Vector3 rolePos = r.GetPos();
        Vector3 pos = rolePos;
        // Unless the role is heading to a target, the goal height uses the ground point under the
        // role, so the role's height above ground is not followed.
        if (!r.AnimController.isGotoTarget)
        {
            pos.y = r.AnimController.pGroundHit.point.y;
        }

        // Targets are reset every frame, so the special case below applies only while its
        // condition holds.
        mTargetDis = mMaxDistance ;

        mTargetHeight = mMinHeight ;

        mTargetFollowSpeed = mDistanceFollowSpeed;
        mXValue = mXMaxValue;

        //根据当前机关的行为，做特殊计算
        if (r.isRebornGoingToRoad || r.AnimController.isGotoTarget)
        {
            mTargetDis = 14f;
            mTargetHeight = 4.5f;
            mTargetFollowSpeed = 10;

            mXValue = mXMinValue;
        }

		
        // Lerp factors scale with deltaTime; for example, at 60 fps with speed 5, distance closes
        // about 5/60, roughly 8%, of the gap each frame.
        mCurrentFollowSpeed = Mathf.Lerp(mCurrentFollowSpeed, mTargetFollowSpeed, deltaTime);

        mCurrentDistance = Mathf.Lerp(mCurrentDistance, mTargetDis, deltaTime * mTargetFollowSpeed);
        mCurrentHeight = Mathf.Lerp(mCurrentHeight, mTargetHeight, deltaTime * mTargetFollowSpeed);

        // The offsets are applied to the goal point: behind on z, above on y, and sideways on x.
        pos.z -= mCurrentDistance;
        pos.y += mCurrentHeight;
        pos.x += mXValue;

        // The shake offset is added before blending, so it carries into the stored mCurrentPos.
        Vector3 p = mCurrentPos + mShakeOffset;

        p = Vector3.Lerp(p, pos, deltaTime * mCurrentFollowSpeed);

        mCurrentPos = p;

        mAttachCamera.pCamera.transform.position = mCurrentPos;
        // Rotation is a fixed pitch and yaw of 10 degrees each, not a look-at.
        mAttachCamera.pCamera.transform.rotation = Quaternion.Euler(10f, 10f, 0f);

        mLastPos = pos;
    }

    //冲刺动态fov
    protected virtual void DashFOV(Role r, float deltaTime)
    {
        float target = GameData.Instance.DashTime > 0 ? mMinFOV : mMinFOV;
        // Eases the field of view toward the target at a rate of deltaTime times mFollowFOVSpeed.
        this.mAttachCamera.pCamera.fieldOfView = Mathf.Lerp(mAttachCamera.pCamera.fieldOfView, target, deltaTime * mFollowFOVSpeed);
    }


    public override void PostCameraData(ParamTable pt)
    {
        base.PostCameraData(pt);

        // Restores the working state from the keys Dis, Height, LastPos and CurPos, replacing the
        // values set by OnActive.
        mCurrentDistance = pt.GetFloat("Dis");
        mCurrentHeight = pt.GetFloat("Height");

        mLastPos = pt.GetVector3("LastPos");
        mCurrentPos = pt.GetVector3("CurPos");
    }
}
