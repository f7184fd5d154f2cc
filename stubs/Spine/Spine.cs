// Stands in for the Spine runtime (Spine.AnimationState, Spine.TrackEntry) and its Unity components
// (Spine.Unity.SkeletonAnimation for scene skeletons, SkeletonGraphic for UI skeletons). Nothing is drawn
// or animated: a skeleton keeps the time scales the game sets, and setting an animation gives a new track
// entry.
using UnityEngine;

namespace Spine
{
    public class AnimationState
    {
        /// <summary>Speed of every track (0 pauses them).</summary>
        public float TimeScale { get; set; } = 1f;

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop) => new TrackEntry();
    }

    public class TrackEntry
    {
        internal TrackEntry() { }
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
