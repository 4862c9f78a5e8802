// Stand-in for the Unity engine (UnityEngine): Transform and RectTransform, without rotation or scale
// in the arithmetic: a child's position is its parent's plus its localPosition.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        private Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }

        public Vector3 localScale { get; set; } = Vector3.one;

        public Quaternion rotation { get; set; }

        public Vector3 position
        {
            get { return parentTransform is null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform is null ? value : value - parentTransform.position; }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value, true); }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 worldPosition = position;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            if (worldPositionStays)
                position = worldPosition;
            Host.Sync(gameObject);
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetAsFirstSibling()
        {
            // With no parent this throws a NullReferenceException, unlike Unity, which reorders
            // the scene's root objects.
            parentTransform.children.Remove(this);
            parentTransform.children.Insert(0, this);
        }

        /// <summary>
        /// Takes the place of another transform of the same object in the hierarchy.
        /// </summary>
        internal void TakePlaceOf(Transform other)
        {
            parentTransform = other.parentTransform;
            children = other.children;
            if (parentTransform is not null)
                parentTransform.children[parentTransform.children.IndexOf(other)] = this;
            children.ForEach(child => child.parentTransform = this);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }

        public Vector2 anchoredPosition
        {
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }

        public Rect rect
        {
            // Only width is set, from sizeDelta; height stays 0, unlike Unity, which computes the
            // whole rect.
            get { return new Rect { width = sizeDelta.x }; }
        }
    }
}
