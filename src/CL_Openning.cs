/*
 * Holds the camera at a fixed starting view for the opening. On activation it enables the camera,
 * sets x from the game's default show position, y 1.92 and z -10, and clears rotation. Because
 * FollowTarget is left empty, the inherited update only eases the field of view and leaves the
 * position alone.
 */
using UnityEngine;

//开场的时候的镜头移动
public class CL_Openning : CL_ScaneBase
{
    protected bool mStart = false;

    //等待到屏幕内等待的时间
    protected float mWaitTimePass = 0f;
    //等待镜头还原的时间
    protected float mWaitForChangeNormalTimePass = 0f;

    //等待机关来到屏幕上的时长
    protected float mWaitForSecond = 2f;

    //等待镜头还原的时长
    protected float mWaitForChangeNormal = 3f;

    public CL_Openning()
    {
        mCamLogicType = ECamLogicType.Openning;
        mWeight = 2f;
    }

    /// <summary>
    /// The base OnActive is not called, so the base reset of distance, height and positions does
    /// not run.
    /// </summary>
    protected override void OnActive()
    {
        if (mAttachCamera != null)
        {
            mAttachCamera.pCamera.enabled = true;

            mAttachCamera.pCamera.transform.position = new Vector3(GameShowUnit.Default_Game_ShowPos.x, 1.92f, -10f);
            mAttachCamera.pCamera.transform.rotation = Quaternion.identity;
        }
    }

    protected override void OnDeactive()
    {
        base.OnDeactive();

        mStart = false;
    }

    protected override void OnLogicInit()
    {
        base.OnLogicInit();

        mMinDistance = 9.754f;
        mMaxDistance = 3.754f;
        mDistanceFollowSpeed = 5f;
        mMinHeight = 1.8f;
        mMaxHeight = 7.8f;
        mHeightFollowSpeed = 12f;

        mXFollowSpeed = 3f;

        mCurrentDistance = mMaxDistance;
        mCurrentHeight = mMinHeight;
    }

    protected override void FollowTarget(Role r, float deltaTime)
    {
    }
}
