// Stand-in for the Unity engine (UnityEngine): Transform, the object hierarchy with local and world placement.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 local_position, local_scale = Vector3.one;
        Quaternion local_rotation = Quaternion.identity;

        public Vector3 localPosition { get { return local_position; } set { local_position = value; } }
        public Quaternion localRotation { get { return local_rotation; } set { local_rotation = value; } }
        public Vector3 localScale { get { return local_scale; } set { local_scale = value; } }
        public Vector3 localEulerAngles { get { return local_rotation.eulerAngles; } set { local_rotation = Quaternion.Euler(value); } }

        public Vector3 position
        {
            get { return _parent is null ? local_position : _parent.TransformPoint(local_position); }
            set { local_position = _parent is null ? value : _parent.InverseTransformPoint(value); }
        }
        public Quaternion rotation
        {
            get { return _parent is null ? local_rotation : _parent.rotation * local_rotation; }
            set { local_rotation = _parent is null ? value : Quaternion.Inverse(_parent.rotation) * value; }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        /// <summary>
        /// Internal here, while Unity's Transform.lossyScale is public and read-only.
        /// </summary>
        internal Vector3 lossyScale { get { return _parent is null ? local_scale : Vector3.Scale(_parent.lossyScale, local_scale); } }
        /// <summary>
        /// Read-only here; in Unity forward can also be set, which turns the transform to face that
        /// direction.
        /// </summary>
        public Vector3 forward { get { return rotation * Vector3.forward; } }

        // setting the parent keeps the world placement, as Unity does
        public Transform parent
        {
            get { return _parent; }
            set
            {
                Vector3 p = position, s = lossyScale;
                Quaternion r = rotation;
                if (!(_parent is null)) _parent.children.Remove(this);
                _parent = value;
                if (!(value is null)) value.children.Add(this);
                position = p;
                rotation = r;
                Vector3 ps = value is null ? Vector3.one : value.lossyScale;
                local_scale = new Vector3(Div(s.x, ps.x), Div(s.y, ps.y), Div(s.z, ps.z));
            }
        }
        static float Div(float a, float b) { return b == 0 ? a : a / b; }
        internal void Detach() { if (!(_parent is null)) _parent.children.Remove(this); _parent = null; }

        public Transform root { get { Transform t = this; while (!(t._parent is null)) t = t._parent; return t; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }

        // a path of child names separated by '/'; inactive children are found too
        public Transform Find(string name)
        {
            Transform t = this;
            foreach (string part in name.Split('/'))
            {
                Transform next = null;
                foreach (Transform c in t.children) if (c.name == part) { next = c; break; }
                if (next is null) return null;
                t = next;
            }
            return t;
        }
        public Transform FindChild(string name) { return Find(name); }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 v = local_position + local_rotation * Vector3.Scale(local_scale, p);
            return _parent is null ? v : _parent.TransformPoint(v);
        }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 v = _parent is null ? p : _parent.InverseTransformPoint(p);
            v = Quaternion.Inverse(local_rotation) * (v - local_position);
            return new Vector3(Div(v.x, local_scale.x), Div(v.y, local_scale.y), Div(v.z, local_scale.z));
        }
        public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
        internal Vector3 InverseTransformDirection(Vector3 d) { return Quaternion.Inverse(rotation) * d; }

        public void LookAt(Vector3 worldPosition) { if (worldPosition != position) rotation = Quaternion.LookRotation(worldPosition - position); }
        public void Rotate(Vector3 eulerAngles) { local_rotation = local_rotation * Quaternion.Euler(eulerAngles); }
    }
}
