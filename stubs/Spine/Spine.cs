// Stand-in for the Spine runtime: skeleton assets are named blank assets, and a skeleton animation
// records the asset, skin and animation that it is told to show.
using UnityEngine;

namespace Spine
{
    public class Skeleton
    {
        public string Skin { get; private set; }
        public void SetSkin(string skinName) { Skin = skinName; }
        public void SetSlotsToSetupPose() { }
    }
}

namespace Spine.Unity
{
    public class SkeletonDataAsset : ScriptableObject { }

    public class SkeletonAnimation : MonoBehaviour
    {
        public SkeletonDataAsset skeletonDataAsset;
        public string AnimationName;
        public bool loop;
        public Skeleton Skeleton { get; private set; }

        public void Initialize(bool overwrite)
        {
            if (overwrite || Skeleton == null) Skeleton = new Skeleton();
        }
    }
}
