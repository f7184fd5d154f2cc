// Stands in for the Spine runtime (Spine.AnimationState, Spine.TrackEntry) and its Unity components
// (Spine.Unity.SkeletonAnimation for scene skeletons, SkeletonGraphic for UI skeletons). Nothing is drawn:
// each skeleton keeps the animation set on each track, whether it loops, and the time scales.
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
    public class AnimationState
    {
        readonly Dictionary<int, TrackEntry> tracks = new Dictionary<int, TrackEntry>();
        /// <summary>Speed of every track (0 pauses them).</summary>
        public float TimeScale { get; set; } = 1f;

        /// <summary>Replaces what plays on the track.</summary>
        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop) =>
            tracks[trackIndex] = new TrackEntry(animationName, loop);

        /// <summary>What plays on the track, or null.</summary>
        public TrackEntry GetCurrent(int trackIndex) => tracks.TryGetValue(trackIndex, out var entry) ? entry : null;
    }

    public class TrackEntry
    {
        internal TrackEntry(string animationName, bool loop) { AnimationName = animationName; Loop = loop; }
        public string AnimationName { get; }
        public bool Loop { get; }
        /// <summary>Speed of this entry alone.</summary>
        public float timeScale = 1f;
    }
}

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour
    {
        Spine.AnimationState animationState;
        public bool loop;
        public float timeScale = 1f;
        public Spine.AnimationState state => animationState ?? (animationState = new Spine.AnimationState());
        public Spine.AnimationState AnimationState => state;
        /// <summary>With overwrite, the skeleton starts again with no animation set.</summary>
        public void Initialize(bool overwrite) { if (overwrite) animationState = null; }
    }

    public class SkeletonGraphic : MonoBehaviour
    {
        Spine.AnimationState animationState;
        public Spine.AnimationState AnimationState => animationState ?? (animationState = new Spine.AnimationState());
        /// <summary>With overwrite, the skeleton starts again with no animation set.</summary>
        public void Initialize(bool overwrite) { if (overwrite) animationState = null; }
    }
}
