using System.Collections;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// 物件基类: what lies on the road: props, obstacles and monsters. The section's MonsterManager
/// updates each item every frame and hands it the role's offset from it (GetItem); within reach
/// of the role (or of its magnet, for a prop) it is touched, and a prop taken so adds to the run
/// and the player's props.
/// Recycle returns it to its pool. An obstacle with a logic of its own (a trap, a 2D or 3D
/// monster) binds it with AttachObstacle: the logic runs with the item and hears its triggers.
/// </summary>
public class ItemBase : MonoBehaviour
{
    private const float REACH_X = 1f;
    private const float REACH_Y = 1.5f;
    private const float FLY_TIME = 1.2f;

    public int mId;
    public EItemType mItemType;
    public int mHitCostHP = 1;
    public Transform mWarningEffect;
    [HideInInspector]
    public bool mIsActive;
    [HideInInspector]
    public bool isUseAbsorbing;
    private bool mIsRecycled;
    private ObstacleLogic mLogic;

    public bool pIsActive
    {
        get
        {
            return mIsActive;
        }
    }

    public void Init()
    {
        mIsActive = true;
        mIsRecycled = false;
        OnInit();
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void ItemUpdate(float deltaTime)
    {
        OnItemUpdate(deltaTime);
        if (mLogic != null)
        {
            mLogic.Update(deltaTime);
        }
    }

    /// <summary>
    /// deltaDis is the role's position less this item's.
    /// </summary>
    public void GetItem(Vector3 deltaDis)
    {
        OnGetItem(deltaDis);
        float magnet = SingletonNoMono<GameGlobalData>.Instance.magnetRadius;
        bool isPulled = mItemType == EItemType.Prop && GameData.Instance.MagnetTime > 0f && deltaDis.sqrMagnitude <= magnet * magnet;
        if (mIsActive && (isPulled || Misc.Abs(deltaDis.x) <= REACH_X && Misc.Abs(deltaDis.y) <= REACH_Y))
        {
            OnGetItem(deltaDis.sqrMagnitude);
            if (mItemType == EItemType.Prop && !mIsActive)
            {
                PropManager.Instance.PropDetailItem(new PropTotalInfo(mId, transform.position, 1, EnumDataDef.GameOtherInfo.BarInfo));
            }
        }
    }

    /// <summary>
    /// Back to the pool, once until the next Init.
    /// </summary>
    public void Recycle(bool isForce = false)
    {
        if (mIsRecycled)
        {
            return;
        }
        mIsRecycled = true;
        OnRecycle();
        if (mLogic != null)
        {
            mLogic.RecycleObject();
        }
        mIsActive = false;
        SpawnManager.Instance.DespawnItem(transform);
    }

    /// <summary>
    /// Knocked off the road: it counts as a kill, flies away and is recycled.
    /// </summary>
    public void FlyAway()
    {
        mIsActive = false;
        GameData.Instance.KillObstacle++;
        transform.DOMove(transform.position + new Vector3(18f, 6f, 0f), FLY_TIME);
        StartCoroutine(RecycleAfter(FLY_TIME));
    }

    public void KillObstacle(float delayShow = 0)
    {
        OnKillObstacle(delayShow);
    }

    public virtual void UseAbsorbAnim(Transform target, float delay = 0, float SpeedTime = 0.6f)
    {
    }

    /// <summary>
    /// Where ObstacleBase.AttachMonsterLogic's binding went: the obstacle's logic, started now.
    /// </summary>
    protected void AttachObstacle(ObstacleLogic logic)
    {
        mLogic = logic;
        logic.AttachMonster((ObstacleBase)this);
        logic.Init();
    }

    // The item's own collider and, through its Rigidbody, those of its children (a trap's
    // "Collider" zone).
    private void OnTriggerEnter(Collider other)
    {
        if (mLogic != null)
        {
            mLogic.OnTriggerEnter(gameObject, other);
        }
    }

    private IEnumerator RecycleAfter(float delay)
    {
        yield return new WaitForSeconds(delay);
        Recycle(true);
    }

    protected virtual void OnInit()
    {
    }

    protected virtual void OnItemUpdate(float deltaTime)
    {
    }

    protected virtual void OnGetItem(Vector3 deltaDis)
    {
    }

    protected virtual void OnGetItem(float sqrDis)
    {
    }

    protected virtual void OnRecycle()
    {
    }

    protected virtual void OnKillObstacle(float delayShow = 0)
    {
        FlyAway();
    }
}
