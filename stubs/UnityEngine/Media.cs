// Stand-in for the Unity engine's Animation and AudioSource: they record what they are told; every
// clip has the same placeholder length.
namespace UnityEngine
{
    public class AnimationClip : Object
    {
        public float length = 1f;
    }

    public class Animation : Behaviour
    {
        public string playing;
        public bool Play(string animation) { playing = animation; return true; }
        public AnimationClip GetClip(string name) { return new AnimationClip { name = name }; }
    }

    public class AudioClip : Object
    {
        public float length = 1f;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }
    }
}
