/*
 * Shared base for collectible pickups. OnInit resets the absorb flags and loads the score from
 * PropData by mId. While the item is active, OnGetItem plays an effect on the role and a sound,
 * adds the score, recycles the item and deactivates it. UseAbsorbAnim pulls the item to a target
 * over SpeedTime seconds, then applies its effect through GameCommand.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public abstract class PropsBase : ItemBase
{
    [SerializeField]
    public bool isCanBeAbsorb = true;

    protected bool mBeginAbsorb;
    protected int mGetScore = 0;
    protected PropData mData;

    public PropsBase()
    {
        mItemType = EItemType.Prop;
    }

    protected override void OnInit()
    {
        base.OnInit();
        isUseAbsorbing = false;
        mBeginAbsorb = false;
        // If there is no PropData for mId, mGetScore is left as it was, which is zero for a fresh
        // instance.
        mData = ConfigDataT<PropData>.GetData(mId);
        if (mData != null)
        {
            mGetScore = mData.getScore;
        }
    }

    protected override void OnGetItem(float sqrDis)
    {
        // Base handling runs before the active check, so it runs even for an inactive item.
        base.OnGetItem(sqrDis);
        if (mIsActive == true)
        {
            Role role = RoleService.Instance.GetRunningRole();
            if (null != role)
            {
                PlayEffect(EffectNameDef.EatParticle);
            }

            GameData.Instance.GetItemTime = Time.time;
            AudioManager.Instance.PlayAudio("item_bouns", CameraManager.Instance.pMainCamera.pCamera.transform, false, true);
            GameData.Instance.ItemVoiceIndex++;
            // 加分
            GameData.Instance.AddScore(mGetScore);
            Recycle();

            // This flag is cleared last, so a repeated call on the same item adds no second score.
            mIsActive = false;
        }
    }

    protected virtual void PlayEffect(string effect)
    {
        Role role = RoleService.Instance.GetRunningRole();
        if (null != role)
        {
            EffectManager.Instance.PlayEffect(role.transform, effect, false, true);
        }
    }

    public override void UseAbsorbAnim(Transform target, float delay = 0, float SpeedTime = 0.6f)
    {
        if (!isCanBeAbsorb)
        {
            return;
        }
        // mBeginAbsorb stays set until OnInit runs, so a second request does nothing. Inactive
        // objects cannot run coroutines.
        if (gameObject.activeInHierarchy && mBeginAbsorb == false)
        {
            mBeginAbsorb = true;
            StartCoroutine(UseAbsorb(target, delay, SpeedTime));
        }
    }


    IEnumerator UseAbsorb(Transform target, float delay = 0, float SpeedTime = 0.6f)
    {
        if (delay > 0)
        {
            yield return new WaitForSeconds(delay);
        }
        isUseAbsorbing = true;
        bool isLoop = true;
        float timePass = 0f;
        while (isLoop)
        {
            timePass += TimeManager.deltaTime;
            // The factor timePass/SpeedTime reaches 1 at the end. For example, with 0.6 s and 0.15
            // s passed, that frame closes a quarter of the remaining gap.
            this.transform.position = Vector3.Lerp(this.transform.position, target.position, timePass / SpeedTime);
            if (timePass >= SpeedTime)
            {
                isLoop = false;
                GameCommand.AddValueByPropID(mId);
                isUseAbsorbing = false;
            }

            yield return new WaitForEndOfFrame();
        }
        isUseAbsorbing = false;
        yield return 0;
    }

    IEnumerator DespawnSelf(float delay)
    {
        yield return new WaitForSeconds(delay);

        Recycle();
    }
}
