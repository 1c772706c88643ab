/*
 * Base class for obstacles that the runner collides with. The constructor sets the item type, and
 * OnInit reactivates the obstacle and its children and resets its per-run flags. OnGetItem decides
 * each contact. A close hit knocks the obstacle away while dashing or shielded, and consumes the
 * shield for score. A farther contact knocks it away if the role is in an attack animation.
 * Recycling deactivates it, and most virtual hooks are empty for subclasses to fill in.
 */
using UnityEngine;


// 每一种怪物会被映射到一个具体的 Obstacle 上.
public abstract class ObstacleBase : ItemBase {

    // 使用这个碰撞的怪物, 每个怪物必须要有一个单独的碰撞物件
    [HideInInspector]
    public bool isMovingObstacle = false;

    protected bool mIsInit = false;

    [SerializeField]
    public bool isCanBeAttack = true;

    [SerializeField]
    public Vector3 ZDepthCollisionDis = new Vector3(1.0f,1.0f,0.5f);

    // 是否已经被玩家通过
    protected bool mIsPerfect = false;

    /// <summary>
    /// This flag and the next are cleared on every OnInit.
    /// </summary>
    private bool mIsPlayerInZone = false;
    private bool mPlayerGotDangerScore = false;

    public ObstacleBase()
    {
        mItemType = EItemType.Obstacle;
    }

    // [deprecate]: 将绑定移到 AttachObstacle 里面去了
    public void AttachMonsterLogic(ObstacleLogic logic)
    {

    }

    // 功能和构造函数类似, 初始化概念
    protected override void OnInit()
    {
        base.OnInit();

        mIsActive = true;

        // Every direct child is switched back on, so a reused instance starts with all its parts
        // visible.
        int childrenCount = transform.childCount;
        for (int i = 0; i < childrenCount; ++i)
        {
            transform.GetChild(i).gameObject.SetActive(true);
        }

        // 次数很重要
        mIsInit = true;

        mIsPlayerInZone = false;

        mPlayerGotDangerScore = false;

        mIsPerfect = false;
    }

    // ================================================
    // 怪物动画相关
    public virtual void PlayReadyItemAnimation()
    {

    }

    public virtual void ItemBeAttack()
    {

    }

    public virtual void GetOutsideCollider()
    {
    }

    public virtual void GetPrefectCollider()
    {

    }

    public virtual void GetGreatCollider()
    {

    }

    public virtual void PlayHittedEffect()
    {

    }


    // 概念和析构函数类似. 
    private void DestorySelf()
    {

    }


    // 怪物被碰撞的时候需要处理相关的逻辑
    protected override void OnGetItem(Vector3 deltaDis)
    {
        base.OnGetItem(deltaDis);

        // Once inactive, after a dash or shield knock-away or a recycle, contacts are ignored
        // until OnInit runs again.
        if (!mIsActive)
        {
            return;
        }

        Role role = RoleService.Instance.GetRunningRole();
        if (null == role)
        {
            return;
        }

        // Both tests must pass. With the default extents, (0.5, 0.5, 0.5) has a squared length of
        // 0.75 and hits. (0.9, 0, 0.5) passes the box test but has a squared length of 1.06, so it
        // falls to the attack branch.
        if (CalculateCollisionDistance(deltaDis) && deltaDis.sqrMagnitude < 1.0f)
        {
            // Without dash time or a shield, a close hit does nothing in this method.
            if (GameData.Instance.DashTime > 0 || GameData.Instance.IsShield)
            {
                FlyAway();
                if (GameData.Instance.IsShield)
                {
                    // The shield is spent and the score comes from this obstacle's PropData entry,
                    // keyed by mId.
                    GameData.Instance.AddScore(ConfigDataT<PropData>.dataMap[mId].getScore);
                    role.CancelShield();
                }

                // Deactivating here stops the same obstacle from triggering again on later frames.
                mIsActive = false;
            }
          
           
        }
        else if (isCanBeAttack)
        {
            // 攻击怪物, 怪物飞走, 飞正前方时候判定为打死怪物.
            if (role.AnimController.CurAnimState ==  EnumDataDef.AnimState.Attack1 
                || role.AnimController.CurAnimState == EnumDataDef.AnimState.Attack2 
                || role.AnimController.CurAnimState == EnumDataDef.AnimState.Attack3 )
            {
                
                // The reach is |x| up to 5 and a squared distance up to 55, about 7.4 units.
                // mIsActive stays true in this branch.
                if (Misc.Abs(deltaDis.x) <= 5.0f && deltaDis.sqrMagnitude <= 55.0f)
                {
                    FlyAway();
                }
            }
        }
    }

    protected override void OnItemUpdate(float deltaTime)
    {
        base.OnItemUpdate(deltaTime);
    }

    public void OnDestroy()
    {

    }

    /// <summary>
    /// The base version ignores hpDecrease and only calls OnBeAttack.
    /// </summary>
    public virtual void BeAttack(int hpDecrease)
    {
        OnBeAttack();
    }

    public void Attack()
    {
        OnAttack();
    }

    
    public void Dead()
    {
        OnDead();
    }

    public bool CalculateCollisionDistance(Vector3 deltaDis)
    {
        // Bounds are inclusive: |x| equal to the x extent still counts.
        if(Misc.Abs(deltaDis.x) <= ZDepthCollisionDis.x && Misc.Abs(deltaDis.y) <= ZDepthCollisionDis.y)
        {
            return true;
        }
        return false;
    }


    // 怪物被攻击之后的通知
    protected virtual void OnBeAttack()
    {

    }

    // 怪物进行攻击之后的表现, 子弹? 程序摔倒? 砸晕?
    protected virtual void OnAttack()
    {

    }

    // 怪物死亡
    protected virtual void OnDead()
    {
    }

    // ================================================
    // 怪物逻辑打分系统, 获取打分系统的分数.
    // 这里不要问为啥不用 mIsPerfect 返回, 有乱七八糟的各种逻辑判定.
    public void GetPrefectScore()
    {
        // The first call only sets the flag. The second and every later call reach
        // OnGetPrefectScore, until OnInit clears the flag.
        if (mIsPerfect)
        {
            OnGetPrefectScore();
        }
        mIsPerfect = true;
    }

    protected virtual void OnGetPrefectScore()
    {

    }


    protected override void OnRecycle()
    {
        base.OnRecycle();
        // Clears the active flag, so a recycled obstacle ignores contacts.
        mIsActive = false;
    }

    public virtual void PlayRunAnimation()
    {

    }

    public virtual void PlayStopRunAnimation()
    {
    }

    public virtual void PlayDeadAnimation()
    {

    }

    public virtual void PlayAttackOtherAnimation()
    {

    }

}
