/*
 * Road block that plays its child animation once when the running role comes within mDetectDis
 * along x. It then hands the rest of the handling to the ordinary road-block logic.
 */
using UnityEngine;

/// <summary>
/// 动态障碍物-路障。
/// </summary>
public class DynRoadBlock : RoadBlock {
    /// <summary>
    /// 动画组件。
    /// </summary>
    private Animation mAnimation = null;
    /// <summary>
    /// 播放动画否。
    /// </summary>
    private bool mPlayAnim = false;
    /// <summary>
    /// 检查距离。
    /// </summary>
    [SerializeField]
    public float mDetectDis = 50;
    public DynRoadBlock() {
    }

    /// <summary>
    /// 初始化。
    /// </summary>
    protected override void OnInit() {
        base.OnInit();
        
        if (null == mAnimation) {
            mAnimation = transform.GetComponentInChildren<Animation>();
            if (null == mAnimation) {
                Logger.Error("Missing Animation at" + transform.name);
            }
        }

        if (null != mAnimation) {
            // Rewinding before stopping returns the clip to its first frame, so a reused block
            // starts unplayed and can trigger again.
            mAnimation.Rewind();
            mAnimation.Stop();
        }
        mPlayAnim = false;
    }

    /// <summary>
    /// 获取道具时。
    /// </summary>
    /// <param name="deltaDis">偏差距离。</param>
    protected override void OnGetItem(Vector3 deltaDis) {
        Role role = RoleService.Instance.GetRunningRole();
        // With no running role, neither the animation check nor the base handling runs.
        if (null == role) {
            return;
        }

        if (mIsActive) {
            // mPlayAnim stops the clip from restarting on later calls. For example, at an x offset
            // of 30 with the default 50, it starts once and no more.
            if ((Misc.Abs(deltaDis.x) < mDetectDis) && (null != mAnimation) && !mPlayAnim) {
                mAnimation.Play();
                mPlayAnim = true;
            }

            base.OnGetItem(deltaDis);
        }
    }
}
