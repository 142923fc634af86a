/*
 * Plays sounds and music by clip name: each name gets one AudioSource, made on first use on a
 * child object of that name and reused after. Sound and music calls share that cache. Only one
 * music source is tracked, and starting another stops it.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 音效和音乐. Each clip name gets its own AudioSource on a child object of that name; one music
/// plays at a time, looping.
/// </summary>
public class AudioManger : MonoSingletonBase<AudioManger>
{
    public enum SoundName
    {
        BigHit,
        ButtonClick,
        CallHuLu,
        CallRole,
        CashMachine,
        CloseBtClick,
        FireBall,
        FireWork,
        GetAircraft,
        GetCoin,
        GetGift,
        GetLove,
        GetMagnet,
        GetShield,
        HighJump,
        LaunchFire,
        LevelUp,
        LevelUp5,
        OpenSkill,
        Shoot,
        SpeedUp,
        Star,
        WoodBox
    }

    public enum MusicName
    {
        SpaceMusic
    }

    /// <summary>
    /// Maps a clip name to its source; filled by GetSource and never emptied here.
    /// </summary>
    private Dictionary<string, AudioSource> sourceDic = new Dictionary<string, AudioSource>();
    /// <summary>
    /// The music source now playing; null until the first PlayMusicByName call.
    /// </summary>
    private AudioSource curMusic;

    public void PlaySound(SoundName soundName)
    {
        PlaySoundByName(soundName.ToString());
    }

    public void PlaySoundByName(string soundName)
    {
        GetSource(soundName).Play();
    }

    public void StopSound(SoundName soundName)
    {
        StopSoundByName(soundName.ToString());
    }

    public void StopSoundByName(string soundName)
    {
        GetSource(soundName).Stop();
    }

    public void PlayMusic(MusicName musicName)
    {
        PlayMusicByName(musicName.ToString());
    }

    public void PlayMusicByName(string musicName)
    {
        // The old music is stopped first; asking for the same name again stops and replays that
        // same source.
        if (curMusic != null)
        {
            curMusic.Stop();
        }
        curMusic = GetSource(musicName);
        // The flag stays set on the source, so a later PlaySoundByName with this name also loops.
        curMusic.loop = true;
        curMusic.Play();
    }

    private AudioSource GetSource(string clipName)
    {
        AudioSource source;
        if (!sourceDic.TryGetValue(clipName, out source))
        {
            // The child is named after the clip, so each name has exactly one child under this
            // manager.
            GameObject go = new GameObject(clipName);
            go.transform.parent = transform;
            source = go.AddComponent<AudioSource>();
            sourceDic.Add(clipName, source);
        }
        return source;
    }
}
