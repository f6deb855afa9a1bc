// Stand-in for Unity's Transform and RectTransform: a hierarchy with local position and rotation
// under a parent. Scale is kept but, unlike Unity, does not scale children's positions.
using System.Collections;
using System.Linq;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Each read of position or rotation composes the parents' rotations and positions up the
    /// chain, and the setters convert back into local values. SetParent keeps the world pose by
    /// default and reports the change in activity to Engine.
    /// </summary>
    public class Transform : Component, IEnumerable
    {
        internal Transform parentRef;
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 localPos;
        internal Quaternion localRot = Quaternion.identity;

        public Vector3 localPosition
        {
            get { return localPos; }
            set { localPos = value; }
        }

        public Quaternion localRotation
        {
            get { return localRot; }
            set { localRot = value; }
        }

        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 position
        {
            get { return parentRef == null ? localPos : parentRef.rotation * localPos + parentRef.position; }
            set { localPos = parentRef == null ? value : Quaternion.Inverse(parentRef.rotation) * (value - parentRef.position); }
        }

        public Quaternion rotation
        {
            get { return parentRef == null ? localRot : parentRef.rotation * localRot; }
            set { localRot = parentRef == null ? value : Quaternion.Inverse(parentRef.rotation) * value; }
        }

        public Vector3 eulerAngles => rotation.eulerAngles;

        public Vector3 localEulerAngles
        {
            get { return localRot.eulerAngles; }
            set { localRot = Quaternion.Euler(value.x, value.y, value.z); }
        }

        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 right => rotation * new Vector3(1, 0, 0);
        public Vector3 up => rotation * Vector3.up;

        public Transform parent
        {
            get { return parentRef; }
            set { SetParent(value); }
        }

        public void SetParent(Transform p) => SetParent(p, true);

        internal void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == parentRef) return;
            Vector3 pos = position;
            Quaternion rot = rotation;
            bool was = gameObject.activeInHierarchy;
            parentRef?.children.Remove(this);
            parentRef = p;
            p?.children.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
            }
            Engine.HierarchyChanged(gameObject, was);
        }

        public void Rotate(Vector3 eulers) => localRot = localRot * Quaternion.Euler(eulers.x, eulers.y, eulers.z);

        public void LookAt(Transform target) => LookAt(target.position, Vector3.up);

        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            Vector3 direction = worldPosition - position;
            if (direction.magnitude > 0) rotation = Quaternion.LookRotation(direction, worldUp);
        }

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        // Unity gives a UI object a RectTransform in place of its Transform.
        internal RectTransform ToRect()
        {
            var rect = new RectTransform { gameObjectRef = gameObjectRef, parentRef = parentRef, localPos = localPos, localRot = localRot, localScale = localScale };
            if (parentRef != null) parentRef.children[parentRef.children.IndexOf(this)] = rect;
            foreach (Transform child in children)
            {
                child.parentRef = rect;
                rect.children.Add(child);
            }
            gameObjectRef.components[gameObjectRef.components.IndexOf(this)] = rect;
            return rect;
        }
    }

    public class RectTransform : Transform
    {
        public Rect rect { get; internal set; }
        /// <summary>
        /// Setting anchoredPosition only stores it, so the object does not move, and scripts cannot
        /// read it back, unlike Unity.
        /// </summary>
        public Vector2 anchoredPosition { internal get; set; }
    }
}
