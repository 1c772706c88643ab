using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 待机展示: the idle models that a page shows in its RawImage, each an object named after its
/// role or pet id with its Animator, kept on a stage of their own until released. Nothing is
/// rendered here.
/// </summary>
public class RenderIdleUnit
{
    private GameObject mStage;
    private List<GameObject> mIdles = new List<GameObject>();

    public RenderIdleUnit(RawImage target)
    {
        mStage = new GameObject("IdleStage(" + target.name + ")");
    }

    /// <summary>
    /// Takes the models away and sets the stage's height for the next ones.
    /// </summary>
    public void ClearIdles(float stageY)
    {
        foreach (GameObject idle in mIdles)
        {
            Object.Destroy(idle);
        }
        mIdles.Clear();
        mStage.transform.localPosition = new Vector3(0f, stageY, 0f);
    }

    public Animator AddIdle(int id, Vector3 position)
    {
        GameObject idle = new GameObject("Idle" + id);
        idle.transform.SetParent(mStage.transform, false);
        idle.transform.localPosition = position;
        mIdles.Add(idle);
        return idle.AddComponent<Animator>();
    }

    public void ReleaseSourse()
    {
        Object.Destroy(mStage);
        mIdles.Clear();
    }
}
