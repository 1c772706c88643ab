// Stand-in for UnityEngine.Component and UnityEngine.Behaviour (Unity engine).
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        private GameObject mGameObject;

        internal virtual void Attach(GameObject go)
        {
            mGameObject = go;
            // Copied once here; Unity's component name always follows the GameObject's, even after
            // a rename.
            name = go.name;
        }

        public GameObject gameObject
        {
            get { return mGameObject; }
        }

        public Transform transform
        {
            get { return mGameObject.transform; }
        }

        public string tag
        {
            get { return mGameObject.tag; }
            set { mGameObject.tag = value; }
        }

        public bool CompareTag(string value)
        {
            return mGameObject.CompareTag(value);
        }

        public T GetComponent<T>()
        {
            return mGameObject.GetComponent<T>();
        }

        public Component GetComponent(Type type)
        {
            return mGameObject.GetComponent(type);
        }

        public T GetComponentInChildren<T>()
        {
            return mGameObject.GetComponentInChildren<T>(false);
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            return mGameObject.GetComponentInChildren<T>(includeInactive);
        }

        public T[] GetComponentsInChildren<T>()
        {
            return mGameObject.GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return mGameObject.GetComponentsInChildren<T>(includeInactive);
        }

        public T GetComponentInParent<T>()
        {
            return mGameObject.GetComponentInParent<T>();
        }

        // What the host's dump shows of this component besides its type; null for nothing.
        protected internal virtual string ToDumpString()
        {
            return null;
        }

        internal override void DestroyNow()
        {
            if (mDestroyed)
            {
                return;
            }
            FrameLoop.ComponentDestroyed(this);
            base.DestroyNow();
            mGameObject.RemoveComponent(this);
        }
    }

    public class Behaviour : Component
    {
        [SerializeField]
        private bool mEnabled = true;

        public bool enabled
        {
            get { return mEnabled; }
            set
            {
                if (mEnabled == value)
                {
                    return;
                }
                mEnabled = value;
                MonoBehaviour mb = this as MonoBehaviour;
                if (mb != null && gameObject.activeInHierarchy)
                {
                    FrameLoop.EnabledChanged(mb, value);
                }
            }
        }
    }
}
