// Stand-in for the Spine runtime (namespace Spine): the skeleton's bones and the animation state, which prints the
// animation it is set to ("[spine] <name>").
// With no animation data, a playing animation poses every bone at rotation 0 (the setup pose) each frame.
using System.Collections.Generic;

namespace Spine
{
    public class Bone
    {
        internal string name;
        public float Rotation { get; set; }
    }

    public class Skeleton
    {
        internal readonly List<Bone> bones = new List<Bone>();

        // Null for a bone the skeleton does not have.
        public Bone FindBone(string boneName)
        {
            foreach (Bone bone in bones)
            {
                if (bone.name == boneName)
                {
                    return bone;
                }
            }
            return null;
        }
    }

    public class Animation
    {
        public string Name { get; internal set; }
    }

    public class TrackEntry
    {
        public Animation Animation { get; internal set; }
        public bool Loop { get; internal set; }
    }

    public class AnimationState
    {
        private readonly Dictionary<int, TrackEntry> tracks = new Dictionary<int, TrackEntry>();

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            TrackEntry entry = new TrackEntry();
            entry.Animation = new Animation();
            entry.Animation.Name = animationName;
            entry.Loop = loop;
            tracks[trackIndex] = entry;
            UnityEngine.Debug.Log("[spine] " + animationName);
            return entry;
        }

        public TrackEntry GetCurrent(int trackIndex)
        {
            TrackEntry entry;
            tracks.TryGetValue(trackIndex, out entry);
            return entry;
        }

        // Poses the bones, as each frame's animation does before UpdateLocal.
        internal void Apply(Skeleton skeleton)
        {
            if (tracks.Count > 0)
            {
                foreach (Bone bone in skeleton.bones)
                {
                    bone.Rotation = 0f;
                }
            }
        }
    }
}
