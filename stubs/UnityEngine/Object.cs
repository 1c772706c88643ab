// Stand-in for UnityEngine.Object (Unity engine): names, destruction at the end of the frame, and
// Instantiate as a deep copy of a GameObject tree.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private string mName;
        internal bool mDestroyed;

        public string name
        {
            get { return mName; }
            set { mName = value; }
        }

        public override string ToString()
        {
            // Here the short type name is used, as in "Cube (GameObject)", while Unity prints the
            // type's full name with its namespace.
            return name + " (" + GetType().Name + ")";
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other) || (other == null && !IsAlive(this));
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        private static bool IsAlive(Object o)
        {
            return !ReferenceEquals(o, null) && !o.mDestroyed;
        }

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }
            if (ReferenceEquals(b, null))
            {
                return !IsAlive(a);
            }
            if (ReferenceEquals(a, null))
            {
                return !IsAlive(b);
            }
            return false;
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return IsAlive(o);
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            if (IsAlive(obj))
            {
                FrameLoop.QueueDestroy(obj, t);
            }
        }

        internal virtual void DestroyNow()
        {
            mDestroyed = true;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Instantiate((Object)original, null);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)Instantiate((Object)original, parent);
        }

        public static Object Instantiate(Object original)
        {
            return Instantiate(original, null);
        }

        public static Object Instantiate(Object original, Transform parent)
        {
            GameObject source = original as GameObject;
            Component sourceComponent = original as Component;
            if (sourceComponent != null)
            {
                source = sourceComponent.gameObject;
            }
            if (source == null)
            {
                // Any other Object is returned itself, not copied, unlike Unity, which
                // instantiates a new copy of such assets.
                return original;
            }

            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(source, map);
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                {
                    CopyFields((Component)pair.Key, (Component)pair.Value, map);
                }
            }
            copy.name = source.name + "(Clone)";
            copy.transform.SetParent(parent, false);
            copy.Activate();
            return sourceComponent != null ? map[sourceComponent] : copy;
        }

        private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name, source.activeSelf, false);
            copy.layer = source.layer;
            copy.tag = source.tag;
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component c in source.Components)
            {
                if (!(c is Transform))
                {
                    map[c] = copy.AddComponentQuiet(c.GetType());
                }
            }
            for (int i = 0; i < source.transform.childCount; i++)
            {
                GameObject child = CloneTree(source.transform.GetChild(i).gameObject, map);
                child.transform.SetParent(copy.transform, false);
            }
            return copy;
        }

        // Copies serialised state (public and [SerializeField] fields) the way Unity does;
        // references into the copied tree point at the copies.
        private static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            Behaviour b = from as Behaviour;
            if (b != null)
            {
                ((Behaviour)to).enabled = b.enabled;
            }
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsNotSerialized || !(f.IsPublic || f.IsDefined(typeof(SerializeField), true)))
                    {
                        continue;
                    }
                    object value = f.GetValue(from);
                    Object asObject = value as Object;
                    Object mapped;
                    if (asObject != null && map.TryGetValue(asObject, out mapped))
                    {
                        value = mapped;
                    }
                    // The value is assigned as it stands, so a field holding a list or a plain
                    // class instance ends up shared between original and copy. Unity serialises
                    // such fields by value and gives the clone its own instance.
                    f.SetValue(to, value);
                }
            }
        }
    }
}
