// Stand-in for UnityEngine.Transform and RectTransform: the hierarchy, local and world space, path lookups.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space
    {
        World,
        Self
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentField;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 localPos;
        Quaternion localRot = Quaternion.identity;
        Vector3 localScl = new Vector3(1f, 1f, 1f);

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

        public Vector3 localScale
        {
            get { return localScl; }
            set { localScl = value; }
        }

        public Vector3 localEulerAngles
        {
            get { return localRot.eulerAngles; }
            set { localRot = Quaternion.Euler(value); }
        }

        public Vector3 position
        {
            get { return parentField == null ? localPos : parentField.TransformPoint(localPos); }
            set { localPos = parentField == null ? value : parentField.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentField == null ? localRot : parentField.rotation * localRot; }
            set { localRot = parentField == null ? value : Quaternion.Inverse(parentField.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        /// <summary>
        /// Scales are multiplied axis by axis, leaving rotation out. Unity reads the world matrix
        /// instead. Take a parent scaled (2,1,1) and a child turned 90° about z with scale (1,1,1):
        /// this returns (2,1,1), while Unity gives about (1,2,1), because the child's x axis lies
        /// along the parent's y.
        /// </summary>
        public Vector3 lossyScale
        {
            get { return parentField == null ? localScl : Vector3.Scale(parentField.lossyScale, localScl); }
        }

        public Vector3 up
        {
            get { return rotation * Vector3.up; }
        }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 local = localPos + localRot * Vector3.Scale(localScl, p);
            return parentField == null ? local : parentField.TransformPoint(local);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 inParent = parentField == null ? p : parentField.InverseTransformPoint(p);
            Vector3 v = Quaternion.Inverse(localRot) * (inParent - localPos);
            return new Vector3(Div(v.x, localScl.x), Div(v.y, localScl.y), Div(v.z, localScl.z));
        }

        static float Div(float a, float b)
        {
            return b == 0f ? 0f : a / b;
        }

        public Vector3 TransformDirection(Vector3 d)
        {
            return rotation * d;
        }

        public Transform parent
        {
            get { return parentField; }
            set { SetParent(value, true); }
        }

        public Transform root
        {
            get { return parentField == null ? this : parentField.root; }
        }

        public void SetParent(Transform p)
        {
            SetParent(p, true);
        }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == parentField)
            {
                return;
            }
            bool was = gameObject.activeInHierarchy;
            Vector3 pos = position;
            Quaternion rot = rotation;
            Vector3 scale = lossyScale;
            parentField?.children.Remove(this);
            parentField = p;
            p?.children.Add(this);
            if (p != null && p.gameObject.isAsset && !gameObject.isAsset)
            {
                Runtime.MakeAsset(gameObject);
            }
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                // This uses the axis-by-axis lossyScale above. So when a rotated object moves
                // under a scaled parent, its world scale is kept per axis only, not as Unity keeps
                // it through the matrix.
                Vector3 ps = p == null ? new Vector3(1f, 1f, 1f) : p.lossyScale;
                localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            Runtime.ActiveChanged(gameObject, was);
        }

        // Finds a child by name or by a path of names, inactive ones included.
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                Transform next = null;
                foreach (Transform c in t.children)
                {
                    if (c.name == part)
                    {
                        next = c;
                        break;
                    }
                }
                if (next == null)
                {
                    return null;
                }
                t = next;
            }
            return t;
        }

        public void Translate(Vector3 translation)
        {
            Translate(translation, Space.Self);
        }

        public void Translate(Vector3 translation, Space relativeTo)
        {
            position += relativeTo == Space.Self ? TransformDirection(translation) : translation;
        }

        public void Rotate(Vector3 eulers)
        {
            Rotate(eulers, Space.Self);
        }

        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            Quaternion q = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self)
            {
                localRot = localRot * q;
            }
            else
            {
                rotation = q * rotation;
            }
        }

        public void Rotate(float x, float y, float z)
        {
            Rotate(new Vector3(x, y, z));
        }

        public void Rotate(Vector3 axis, float angle)
        {
            localRot = localRot * Quaternion.AngleAxis(angle, axis);
        }

        public IEnumerator GetEnumerator()
        {
            return new List<Transform>(children).GetEnumerator();
        }

        // A RectTransform takes the place of the Transform, keeping its place in the hierarchy.
        internal void ReplaceWith(Transform t)
        {
            t.go = go;
            t.localPos = localPos;
            t.localRot = localRot;
            t.localScl = localScl;
            t.parentField = parentField;
            if (parentField != null)
            {
                parentField.children[parentField.children.IndexOf(this)] = t;
            }
            foreach (Transform c in children)
            {
                c.parentField = t;
                t.children.Add(c);
            }
            go.components[go.components.IndexOf(this)] = t;
            go.transformField = t;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchorMin = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax = new Vector2(0.5f, 0.5f);
        public Vector2 pivot = new Vector2(0.5f, 0.5f);
        public Vector2 sizeDelta = new Vector2(100f, 100f);

        // Anchors are kept as data; the anchored position is the local position.
        public Vector2 anchoredPosition
        {
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }

        public Vector3 anchoredPosition3D
        {
            get { return localPosition; }
            set { localPosition = value; }
        }

        public Vector2 offsetMin
        {
            get { return new Vector2(localPosition.x - sizeDelta.x * pivot.x, localPosition.y - sizeDelta.y * pivot.y); }
            set
            {
                Vector2 max = offsetMax;
                SetEdges(value, max);
            }
        }

        public Vector2 offsetMax
        {
            get { return new Vector2(localPosition.x + sizeDelta.x * (1f - pivot.x), localPosition.y + sizeDelta.y * (1f - pivot.y)); }
            set
            {
                Vector2 min = offsetMin;
                SetEdges(min, value);
            }
        }

        void SetEdges(Vector2 min, Vector2 max)
        {
            sizeDelta = new Vector2(max.x - min.x, max.y - min.y);
            anchoredPosition = new Vector2(min.x + sizeDelta.x * pivot.x, min.y + sizeDelta.y * pivot.y);
        }
    }
}
