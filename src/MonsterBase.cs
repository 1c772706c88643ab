/*
 * Monster obstacles turn the serialized behaviour into one of three logic objects in OnInit, then
 * attach, initialize and update that logic each frame while the item is active. OnGetItem resolves
 * contact with the running role. If the role is in an attack animation and close enough, the
 * monster is knocked down; otherwise a close touch plays the monster's attack and reports it to
 * the role, except for RunAway. Either branch clears mIsActive, so contact is handled only once.
 * Recycling destroys the logic and unregisters the monster from the manager of the current game
 * state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

#region 怪物基类

/// <summary>
/// Values start at 1, so a zero mBehaviour matches no case in OnInit.
/// </summary>
public enum EMonsterBehaviour
{
    Stand = 1,
    RunAway,
    DropObstacle
}

public abstract class MonsterBase : ObstacleBase
{
    [SerializeField]
    public EMonsterBehaviour mBehaviour;
    [SerializeField]
    public float mRunSpeed;
    [SerializeField]
    public float mPlayActionDistance = 100.0f;
    [HideInInspector]
    public float mDropItemInterval = 3.0f;
    [HideInInspector]
    public float mReadyAttackDis = 7.0f;
    [SerializeField]
    public float mFlyAwayDelay = 0.2f;

    [SerializeField]
    public int mKillGetScore = 100;
    /// <summary>
    /// Set in OnInit and cleared on recycle; every use checks it for null.
    /// </summary>
    private MonsterLogic mMonsterLogic = null;

    private ParticleSystem mEffectParticle = null;

    public MonsterBase()
        : base()
    {
        mItemType = EItemType.Monster;
    }

    protected override void OnInit()
    {
        switch (mBehaviour)
        {
            case EMonsterBehaviour.Stand:
                mMonsterLogic = new DLML_Stand();
                break;
            case EMonsterBehaviour.RunAway:
                mMonsterLogic = new DLML_RunAway();
                break;
            case EMonsterBehaviour.DropObstacle:
                mMonsterLogic = new DLML_DropObstacle();
                break;
            default:
                // An unmatched behaviour returns before base.OnInit and the warning effect setup,
                // leaving the logic null so update and contact do nothing.
                return;
        }

        mMonsterLogic.AttachMonster(this);
        mMonsterLogic.Init();

        if (null != mWarningEffect)
        {
            if (null == mEffectParticle)
            {
                // The particle system is looked up only once and reused; the effect stays hidden
                // until ShowWarnningEffect.
                mEffectParticle = mWarningEffect.gameObject.GetComponentInChildren<ParticleSystem>();
            }
            mWarningEffect.gameObject.SetActive(false);
        }

        base.OnInit();
    }

    protected override void OnItemUpdate(float deltaTime)
    {
        base.OnItemUpdate(deltaTime);

        if (mMonsterLogic != null && mIsActive)
        {
            mMonsterLogic.Update(deltaTime);
        }
    }

    protected override void OnGetItem(Vector3 deltaDis)
    {
        if (mIsActive && mMonsterLogic != null)
        {
            Role role = RoleService.Instance.GetRunningRole();

            if (role.AnimController.CurAnimState == EnumDataDef.AnimState.Attack1
                || role.AnimController.CurAnimState == EnumDataDef.AnimState.Attack2
                || role.AnimController.CurAnimState == EnumDataDef.AnimState.Attack3)
            {
                // Example: deltaDis (-3, 4, 0) has sqrMagnitude 25, exactly on the limit, so it
                // hits; (1, 0, 0) misses because x is positive.
                if (deltaDis.x <= 0 && deltaDis.sqrMagnitude <= 5.0f * 5.0f)
                {
                    mMonsterLogic.PlayHitDown();

                    EffectManager.Instance.PlayEffect(this.transform.position, EffectNameDef.MonsterInjury, false);
                    AudioManager.Instance.PlayAudio("action_behit_monster", CameraManager.Instance.pMainCamera.pCamera.transform);
                    mIsActive = false;
                }
            }
            else
            {
                // Absolute limits form a box: (0.5, -1.2) touches, while (0.9, 0) does not.
                if (Misc.Abs(deltaDis.x) <= 0.8f && Misc.Abs(deltaDis.y) <= 1.5f)
                {
                    if (mBehaviour != EMonsterBehaviour.RunAway)
                    {
                        mMonsterLogic.PlayAttackStand();
                        mIsActive = false;
                        role.TouchObstacle(true, 1);
                    }
                }
            }
        }
    }

    public void ShowWarnningEffect()
    {
        if (null != mWarningEffect)
        {
            mWarningEffect.gameObject.SetActive(true);
            if (null != mEffectParticle)
            {
                // Stopping first makes Play(true) restart the system and its children from the
                // beginning.
                mEffectParticle.Stop();
                mEffectParticle.Play(true);
            }
        }
    }

    protected override void OnRecycle()
    {
        base.OnRecycle();

        if (mMonsterLogic != null)
        {
            mMonsterLogic.Destroy();
        }

        mMonsterLogic = null;
        // States other than these two unregister nothing.
        switch (GameStateManager.Instance.pCurrentGS.pGameState)
        {
            case EGameState.GSBattleSpace:
                CreateBattleSpaceManager.Instance.pMonsterManager.UnregisterMonster(this);
                break;
            case EGameState.GSGame:
                CreateSectionManager.Instance.pMonsterManager.UnregisterMonster(this);
                break;
        }
        
    }

    /// <summary>
    /// The monster becomes inactive at once, but the knock-down only plays after delayShow seconds.
    /// </summary>
    protected override void OnKillObstacle(float delayShow = 0)
    {
        StartCoroutine(DelayHitDown(delayShow));

        mIsActive = false;
    }

    private IEnumerator DelayHitDown(float delayShow = 0)
    {
        yield return new WaitForSeconds(delayShow);

        // A recycle during the wait clears the logic, which this check covers.
        if (mMonsterLogic != null)
        {
            mMonsterLogic.PlayHitDown();
        }
    }
}
#endregion
