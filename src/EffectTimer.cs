/*
 * Returns an effect to its sender after a delay. SetRecoverTime stores the sender and the delay
 * and hides the object. CallRecoverEffect schedules DoTime, which hides the object again and moves
 * it to the sender's position.
 */
using UnityEngine;

public class EffectTimer : MonoBehaviour, IEffectTimer
{
    private float RecoverTm;
    private Transform Sender;
    private bool IsChild;

    public void SetRecoverTime(Transform sender, float recoverTm, bool isChild)
    {
        gameObject.SetActive(false);
        RecoverTm = recoverTm;
        Sender = sender;
        IsChild = isChild;
    }

    public void SetTime(float time)
    {
        RecoverTm = time;
    }

    public bool GetIsChild()
    {
        return IsChild;
    }

    public void CallRecoverEffect()
    {
        Invoke("DoTime", RecoverTm);
    }

    private void DoTime()
    {
        gameObject.SetActive(false);
        gameObject.transform.position = Sender.transform.position;
        CancelInvoke("DoTime");
    }
}
