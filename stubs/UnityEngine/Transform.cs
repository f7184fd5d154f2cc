// Stands in for Unity's Transform and RectTransform: the parent/child hierarchy, local and world position
// (world = parent's world position + local position; the stand-in does no rotation or scale math),
// scale, Euler angles, moving to the last sibling, and a RectTransform's anchored position and offsets.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component
    {
        Transform parentRef;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 local;
        Vector3 scale = Vector3.one;
        Vector3 euler;

        internal IEnumerable<Transform> Children => children.Where(c => !c.destroyed);
        public Transform parent { get => parentRef; set => SetParent(value, true); }
        public Transform root => parentRef == null ? this : parentRef.root;
        public int childCount => Children.Count();
        public Transform GetChild(int index) => Children.ElementAt(index);

        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == parentRef) return;
            bool wasActive = gameObject.activeInHierarchy;
            Vector3 world = position;
            if (wasActive && p != null && !p.gameObject.activeInHierarchy) EngineHost.Deactivate(gameObject);
            parentRef?.children.Remove(this);
            parentRef = p;
            p?.children.Add(this);
            if (worldPositionStays) position = world;
            if (!wasActive && gameObject.activeInHierarchy) gameObject.RunActivation();
        }

        public Vector3 localPosition { get => local; set => local = value; }
        public Vector3 position
        {
            get => parentRef == null ? local : parentRef.position + local;
            set => local = parentRef == null ? value : value - parentRef.position;
        }
        public Vector3 localScale { get => scale; set => scale = value; }
        public Vector3 localEulerAngles { get => euler; set => euler = value; }
        public Vector3 eulerAngles { get => parentRef == null ? euler : parentRef.eulerAngles + euler; set => euler = parentRef == null ? value : value - parentRef.eulerAngles; }

        /// <summary>
        /// Without a parent this stub does nothing; Unity moves a root object to the end of its
        /// scene's root list.
        /// </summary>
        public void SetAsLastSibling()
        {
            if (parentRef == null) return;
            parentRef.children.Remove(this);
            parentRef.children.Add(this);
        }


        internal void CopyLocalTo(Transform to)
        {
            to.local = local; to.scale = scale; to.euler = euler;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition { get => localPosition; set => localPosition = new Vector3(value.x, value.y, localPosition.z); }
        public Vector3 anchoredPosition3D { get => localPosition; set => localPosition = value; }
        /// <summary>
        /// Plain stored values here; in Unity they derive from anchors, pivot, size and anchored
        /// position, and setting them moves and resizes the rect.
        /// </summary>
        public Vector2 offsetMin { get; set; }
        public Vector2 offsetMax { get; set; }
    }
}
