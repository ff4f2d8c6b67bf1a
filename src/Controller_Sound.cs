using System;
using UnityEngine;

/// <summary>
/// 배경음 재생과 효과음 오브젝트 풀(Sound_Pool), 효과음/배경음 클립 목록
/// </summary>
public class Controller_Sound : MonoBehaviour
{
    public static AudioClip[] Effect_ClipList = new AudioClip[0];
    public static AudioClip[] BG_ClipList = new AudioClip[0];

    public Transform Sound_Pool;
    public AudioSource BG_Audio;

    void Awake()
    {
        Effect_ClipList = Resources.LoadAll<AudioClip>("Sound/Effect");
        BG_ClipList = Resources.LoadAll<AudioClip>("Sound/BG");
    }

    // 이름으로 배경음을 바꿔서 재생, "-"는 지금 배경음을 유지
    public void Audio_Play_BG_String(string name)
    {
        AudioClip clip = Array.Find(BG_ClipList, c => c.name == name);
        if (clip != null && clip != BG_Audio.clip)
        {
            BG_Audio.clip = clip;
            BG_Audio.loop = true;
            BG_Audio.Play();
        }
    }
}
