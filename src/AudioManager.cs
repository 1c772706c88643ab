/*
 * Keeps a registry of sounds keyed by audio id. Each sound gets a new GameObject under the
 * caller's parent, with an AudioSource and an AudioItem that the registry holds. PlayAudio checks
 * the player's music or sound switch first, then replaces any entry with the same id. For
 * background music it first stops every id in mBackground, so that list holds at most the newest
 * piece. Entries leave through StopAudio, which drops the id from both collections and destroys
 * the object. The per-frame update calls it for entries that are no longer playing, and teardown
 * calls it for all of them.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 声音管理: one AudioItem a key, made under the given place; background music plays only while
/// music is on, and one piece at a time; other sounds only while sound is on. A finished sound
/// is taken away.
/// </summary>
public class AudioManager : SystemBase
{
    private const string AUDIO_PATH = "Audio/";

    private static readonly AudioManager mInstance = new AudioManager();

    /// <summary>
    /// A value whose object was destroyed elsewhere compares equal to null under Unity's equality,
    /// which IsAudioPlaying and StopAudio test for.
    /// </summary>
    private Dictionary<string, AudioItem> mAudioItems = new Dictionary<string, AudioItem>();
    /// <summary>
    /// Ids of the entries that were played as BgMusic; each is also a key of mAudioItems.
    /// </summary>
    private List<string> mBackground = new List<string>();

    public static AudioManager Instance
    {
        get
        {
            return mInstance;
        }
    }

    /// <summary>
    /// While the key plays already, isReplay starts it over; otherwise it goes on.
    /// </summary>
    public void PlayAudio(string audioId, Transform parent, bool isLoop = false, bool isReplay = true, EnumDataDef.AudioType audioType = EnumDataDef.AudioType.Sound, float delay = 0f, float volume = 1f)
    {
        PlayerData playerData = DataCenter.Instance.PlayerData;
        bool isMusic = audioType == EnumDataDef.AudioType.BgMusic;
        if (isMusic ? !playerData.IsMusicOpen : !playerData.IsSoundOpen)
        {
            return;
        }
        if (IsAudioPlaying(audioId) && !isReplay)
        {
            return;
        }
        // Stopping the id first destroys the old object, rather than leaving it in the scene once
        // its dictionary entry is overwritten below.
        StopAudio(audioId);
        if (isMusic)
        {
            // Any earlier background piece is stopped before this one is recorded.
            StopBackground();
            mBackground.Add(audioId);
        }
        GameObject go = new GameObject(audioId);
        go.transform.SetParent(parent, false);
        AudioSource source = go.AddComponent<AudioSource>();
        source.clip = Resources.Load<AudioClip>(AUDIO_PATH + audioId);
        source.loop = isLoop;
        source.volume = volume;
        AudioItem item = go.AddComponent<AudioItem>();
        item.InitAudio(audioId, source);
        item.PlayAudio();
        mAudioItems[audioId] = item;
    }

    public void StopAudio(string audioId)
    {
        AudioItem item;
        if (mAudioItems.TryGetValue(audioId, out item))
        {
            mAudioItems.Remove(audioId);
            mBackground.Remove(audioId);
            if (item != null)
            {
                item.StopAudio();
                Object.Destroy(item.gameObject);
            }
        }
    }

    public bool IsAudioPlaying(string audioId)
    {
        AudioItem item;
        // Counts as playing only when the entry exists, is not destroyed and its AudioSource
        // reports playing.
        return mAudioItems.TryGetValue(audioId, out item) && item != null && item.GetCurAudio().isPlaying;
    }

    public void StopBackground()
    {
        // Iterates a copy because StopAudio removes ids from mBackground during the loop.
        foreach (string audioId in mBackground.ToArray())
        {
            StopAudio(audioId);
        }
    }

    protected override void OnSystemUpdate(float deltaTime)
    {
        base.OnSystemUpdate(deltaTime);
        // The keys are copied because StopAudio removes entries inside the loop. A non-looping
        // sound whose source has ended is destroyed here on a later update.
        foreach (string audioId in new List<string>(mAudioItems.Keys))
        {
            if (!IsAudioPlaying(audioId))
            {
                StopAudio(audioId);
            }
        }
    }

    protected override void OnSystemDestroy()
    {
        base.OnSystemDestroy();
        // Copies the keys for the same reason, then stops and destroys every remaining sound.
        foreach (string audioId in new List<string>(mAudioItems.Keys))
        {
            StopAudio(audioId);
        }
    }
}
