/*
 * Holds one AudioSource and the id given to it by InitAudio, and forwards play and stop calls to
 * that source. Until InitAudio has run, or if it was given a null source, play and stop do nothing
 * and GetCurAudioTrans returns null.
 */
using UnityEngine;
public class AudioItem : MonoBehaviour
{
    private AudioSource CurAudioSrc;

    private string audioId;
    /// <summary>
    /// 设置播放音数据
    /// </summary>
    /// <param name="audioId"></param>
    /// <param name="audioSrc"></param>
    public void InitAudio(string audioId, AudioSource audioSrc)
    {
        this.audioId = audioId;
        CurAudioSrc = audioSrc;
    }

    public void PlayAudio()
    {
        if (CurAudioSrc != null)
            CurAudioSrc.Play();
    }

    public void StopAudio()
    {
        if (CurAudioSrc != null)
            CurAudioSrc.Stop();
    }

    public AudioSource GetCurAudio()
    {
        return CurAudioSrc;
    }

    public Transform GetCurAudioTrans()
    {
        if (CurAudioSrc == null)
        {
            return null;
        }
        return CurAudioSrc.transform;
    }

    /// <summary>
    /// Returns the audioId passed to InitAudio.
    /// </summary>
    public string GetAudioSrcId()
    {
        return audioId;
    }
}
