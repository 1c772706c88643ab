// Stand-in for UnityEngine.GameObject (Unity engine): a named node with components, active state
// and a Transform; scene objects are known to the frame loop.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        private readonly List<Component> mComponents = new List<Component>();
        private readonly Transform mTransform;
        private bool mActiveSelf = true;
        internal readonly bool mIsAsset;

        public int layer;
        public string tag = "Untagged";

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, true, false)
        {
        }

        // An asset (a loaded prefab) lives outside the scene: no messages, not in the tree dump.
        internal GameObject(string name, bool active, bool isAsset)
        {
            this.name = name;
            mActiveSelf = active;
            mIsAsset = isAsset;
            mTransform = new Transform();
            mTransform.Attach(this);
            mComponents.Add(mTransform);
            if (!isAsset)
            {
                FrameLoop.Register(this);
            }
        }

        internal List<Component> Components
        {
            get { return mComponents; }
        }

        public Transform transform
        {
            get { return mTransform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return mActiveSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (!mActiveSelf || mDestroyed)
                {
                    return false;
                }
                Transform p = mTransform.parent;
                return p == null ? !mIsAsset : p.gameObject.activeInHierarchy;
            }
        }

        internal bool IsInScene
        {
            get
            {
                GameObject root = mTransform.root.gameObject;
                return !root.mIsAsset && !mDestroyed;
            }
        }

        public bool CompareTag(string value)
        {
            return tag == value;
        }

        public void SetActive(bool value)
        {
            if (value == mActiveSelf)
            {
                return;
            }
            bool before = activeInHierarchy;
            mActiveSelf = value;
            if (before != activeInHierarchy)
            {
                FrameLoop.ActiveChanged(this, !before);
            }
        }

        // Sends Awake/OnEnable to a freshly built tree once it stands in the scene.
        internal void Activate()
        {
            if (activeInHierarchy)
            {
                FrameLoop.ActiveChanged(this, true);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            Component c = AddComponentQuiet(componentType);
            if (activeInHierarchy)
            {
                FrameLoop.Awaken(c);
            }
            return c;
        }

        internal Component AddComponentQuiet(Type componentType)
        {
            Component c = (Component)Activator.CreateInstance(componentType);
            c.Attach(this);
            mComponents.Add(c);
            return c;
        }

        internal void RemoveComponent(Component c)
        {
            mComponents.Remove(c);
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in mComponents)
            {
                if (type.IsInstanceOfType(c) && !c.mDestroyed)
                {
                    return c;
                }
            }
            return null;
        }

        internal T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in mComponents)
            {
                if (c is T && !c.mDestroyed)
                {
                    list.Add((T)(object)c);
                }
            }
            return list.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentInChildren<T>(false);
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            T[] all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            CollectInChildren(list, includeInactive);
            return list.ToArray();
        }

        private void CollectInChildren<T>(List<T> list, bool includeInactive)
        {
            if (!includeInactive && !mActiveSelf)
            {
                return;
            }
            list.AddRange(GetComponents<T>());
            for (int i = 0; i < mTransform.childCount; i++)
            {
                mTransform.GetChild(i).gameObject.CollectInChildren(list, includeInactive);
            }
        }

        /// <summary>
        /// This stub searches inactive objects too. Unity's GetComponentInParent without
        /// includeInactive considers only components on active objects.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = mTransform; t != null; t = t.parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null)
                {
                    return c;
                }
            }
            return default(T);
        }

        internal override void DestroyNow()
        {
            if (mDestroyed)
            {
                return;
            }
            if (activeInHierarchy)
            {
                FrameLoop.ActiveChanged(this, false);
            }
            for (int i = mTransform.childCount - 1; i >= 0; i--)
            {
                mTransform.GetChild(i).gameObject.DestroyNow();
            }
            foreach (Component c in mComponents.ToArray())
            {
                c.DestroyNow();
            }
            mTransform.SetParent(null, false);
            base.DestroyNow();
            FrameLoop.Unregister(this);
        }
    }
}
