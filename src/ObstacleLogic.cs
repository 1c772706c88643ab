/*
 * Base logic attached to an ObstacleBase through AttachMonster. Public entry points for touch,
 * injury, death, recycling and collision or trigger events each forward to a protected virtual
 * hook that subclasses override. HP starts at 1, and injury subtracts and triggers death at zero
 * or below. The default death hook flies the obstacle off with a DOTween move. OnLogicInit clears
 * the dead flag, and OnLogicDestroy drops the obstacle reference.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;

public class ObstacleLogic : LogicBase
{
    /// <summary>
    /// Stage of contact handling, kept in mStabState and advanced by subclasses: None, Attack
    /// (armed) and End (spent).
    /// </summary>
    protected enum EStabState
    {
        None,
        Attack,
        End,
    }

    protected ObstacleBase mAttachObstacle;
    protected bool mIsInjury = false;

    protected int mCurrentHP = 1;
    public int pCurrentHP { get { return mCurrentHP; } }

    protected EStabState mStabState;
    protected bool mIsDead = false;

    public void AttachMonster(ObstacleBase mb)
    {
        mAttachObstacle = mb;
    }

    /// <summary>
    /// 碰触
    /// </summary>
    public void Attack()
    {
        OnAttack();
    }

    public virtual void Reseet()
    {

    }

    /// <summary>
    /// 受伤
    /// </summary>
    public void Injury(int hpDecrease)
    {
        if (mIsDead)
            return;

        // OnInjury runs before the death check, so subclasses see the killing hit too; for
        // example, HP 1 and Injury(3) leave -2 and call Dead.
        mCurrentHP -= hpDecrease;
        OnInjury(hpDecrease);

        EffectManager.Instance.PlayEffect(mAttachObstacle.transform.position, EffectNameDef.MonsterInjury, false, false);

        if (0 >= mCurrentHP)
        {
            Dead();
        }
    }

    /// <summary>
    /// 死亡
    /// </summary>
    public void Dead()
    {
        // OnDead runs only on the first call, but the obstacle's own Dead runs on every call,
        // before the flag is set.
        if (!mIsDead)
        {
            OnDead();
        }

        if (null != mAttachObstacle)
        {
            mAttachObstacle.Dead();
        }

        mIsDead = true;
    }

    /// <summary>
    /// 回收
    /// </summary>
    public void RecycleObject()
    {
        OnRecycleObject();
    }

    public void OnCollisionEnter(GameObject thisGameObject, Collision collision)
    {
        NotifyCollisionEnter(thisGameObject, collision);
    }

    public void OnCollisionStay(GameObject thisGameObject, Collision collision)
    {
        NotifyCollisionStay(thisGameObject, collision);
    }

    public void OnCollisionExit(GameObject thisGameObject, Collision collision)
    {
        NotifyCollisionExit(thisGameObject, collision);
    }

    public void OnTriggerEnter(GameObject thisGameObject, Collider other)
    {
        NotifyTriggerEnter(thisGameObject, other);
    }

    public void OnTriggerStay(GameObject thisGameObject, Collider other)
    {
        NotifyTriggerStay(thisGameObject, other);
    }

    public void OnTriggerExit(GameObject thisGameObject, Collider other)
    {
        NotifyTriggerExit(thisGameObject, other);
    }

    protected virtual void NotifyCollisionEnter(GameObject thisGameObject, Collision collision)
    {

    }

    protected virtual void NotifyCollisionStay(GameObject thisGameObject, Collision collision)
    {

    }

    protected virtual void NotifyCollisionExit(GameObject thisGameObject, Collision collision)
    {
        
    }

    protected virtual void NotifyTriggerEnter(GameObject thisGameObject, Collider collider)
    {

    }

    protected virtual void NotifyTriggerStay(GameObject thisGameObject, Collider collider)
    {

    }

    protected virtual void NotifyTriggerExit(GameObject thisGameObject, Collider collider)
    {

    }

    protected virtual IEnumerator Recycle()
    {
        // The default yields once and does nothing; the subclasses above put their delayed recycle
        // here.
        yield return 0;
    }

    /// <summary>
    /// 碰触内容
    /// </summary>
    protected virtual void OnAttack()
    {

    }

    /// <summary>
    /// 受伤内容
    /// </summary>
    protected virtual void OnInjury(int hpDecrease)
    {

    }

    /// <summary>
    /// 死亡内容
    /// </summary>
    protected virtual void OnDead()
    {
        // Moves the obstacle 18 units in x and 6 in y over 1.2 s; subclasses that call base get
        // this tween.
        mAttachObstacle.transform.DOMove(mAttachObstacle.transform.position + new Vector3(18f, 6f, 0f), 1.2f);
    }

    /// <summary>
    /// 回收
    /// </summary>
    protected virtual void OnRecycleObject()
    {

    }

    protected override void OnLogicInit()
    {
        base.OnLogicInit();
        mIsDead = false;
    }

    protected override void OnLogicUpdate(float deltaTime)
    {
    }

    protected override void OnLogicDestroy()
    {
        base.OnLogicDestroy();
        mAttachObstacle = null;
    }

}
