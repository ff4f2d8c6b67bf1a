/*
 * Shows the character at the checkpoint and the stalker hidden behind it. Each swap loads a
 * skeleton asset by name, rebuilds it and applies a skin. Each animation call only sets the
 * animation name and the loop flag on the matching SkeletonAnimation. Awake puts the talk label
 * and skip button under the talk box, so showing or hiding the box takes them along.
 */
using Spine.Unity;
using UnityEngine;

/// <summary>
/// 검문소에 온 캐릭터(또는 정보 카드)의 스파인 스켈레톤과 대화창
/// </summary>
public class Controller_Character : MonoBehaviour
{
    public SkeletonAnimation m_Skel;
    // Z_type 4 좀비 뒤에 숨어있는 스토커
    public SkeletonAnimation m_Stalker_Skel;
    public UILabel InfoLabel;

    public GameObject m_TalkBox;
    public UILabel m_TalkBox_Label;
    public GameObject m_TalkBox_Skip;

    void Awake()
    {
        m_TalkBox_Label.transform.parent = m_TalkBox.transform;
        m_TalkBox_Skip.transform.parent = m_TalkBox.transform;
    }

    // 스켈레톤 파일과 스킨을 바꿔줌
    public void ReplaceSkel(string atlasName, string skinName)
    {
        Replace(m_Skel, atlasName, skinName);
    }

    public void ReplaceSkel_S(string atlasName, string skinName)
    {
        Replace(m_Stalker_Skel, atlasName, skinName);
    }

    public void AnimationPlay(string animationName, bool loop)
    {
        m_Skel.AnimationName = animationName;
        m_Skel.loop = loop;
    }

    public void AnimationPlay_S(string animationName, bool loop)
    {
        m_Stalker_Skel.AnimationName = animationName;
        m_Stalker_Skel.loop = loop;
    }

    private void Replace(SkeletonAnimation skel, string atlasName, string skinName)
    {
        skel.skeletonDataAsset = GameManager_ControlCenter.FindSkel(atlasName);
        // Initialize(true) builds a fresh Skeleton, so the skin is set after it; a skin set
        // earlier would be on the discarded skeleton.
        skel.Initialize(true);
        skel.Skeleton.SetSkin(skinName);
        skel.Skeleton.SetSlotsToSetupPose();
    }
}
