// Stand-in for spine-unity (namespace Spine.Unity): SkeletonAnimation poses its skeleton each
// Update and then raises UpdateLocal, where scripts may change the bones.
using UnityEngine;

namespace Spine.Unity
{
    public delegate void UpdateBonesDelegate(ISkeletonAnimation animated);

    public interface ISkeletonAnimation
    {
        event UpdateBonesDelegate UpdateLocal;
    }

    // The skeleton's data as the host assigns it: the names of its bones.
    public class SkeletonDataAsset : ScriptableObject
    {
        public string[] boneNames = new string[0];
    }

    public class SkeletonAnimation : MonoBehaviour, ISkeletonAnimation
    {
        public SkeletonDataAsset skeletonDataAsset;
        public Skeleton skeleton;
        public AnimationState state;

        public event UpdateBonesDelegate UpdateLocal;

        private void Awake()
        {
            skeleton = new Skeleton();
            state = new AnimationState();
            if (skeletonDataAsset != null)
            {
                foreach (string boneName in skeletonDataAsset.boneNames)
                {
                    Bone bone = new Bone();
                    bone.name = boneName;
                    skeleton.bones.Add(bone);
                }
            }
        }

        private void Update()
        {
            state.Apply(skeleton);
            if (UpdateLocal != null)
            {
                UpdateLocal(this);
            }
        }
    }
}
