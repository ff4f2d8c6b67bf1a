using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// 효과음 풀의 오브젝트 하나: 효과음을 재생하고 끝나면 다시 쓸 수 있도록 스스로 꺼짐
/// </summary>
public class Controller_Audio : MonoBehaviour
{
    public void Audio_Play_Effect(int idx)
    {
        Audio_Play(Controller_Sound.Effect_ClipList[idx]);
    }

    public void Audio_Play_Effect_String(string name)
    {
        Audio_Play(Array.Find(Controller_Sound.Effect_ClipList, c => c.name == name));
    }

    private void Audio_Play(AudioClip clip)
    {
        // 없는 효과음은 재생하지 않고 풀에 남겨둠
        if (clip == null)
        {
            return;
        }
        gameObject.SetActive(true);
        GetComponent<AudioSource>().clip = clip;
        GetComponent<AudioSource>().Play();
        StartCoroutine(Audio_Off(clip.length));
    }

    private IEnumerator Audio_Off(float time)
    {
        yield return new WaitForSeconds(time);
        GetComponent<AudioSource>().Stop();
        gameObject.SetActive(false);
    }
}
