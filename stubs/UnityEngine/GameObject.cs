// Stand-in for UnityEngine.GameObject (plain, not Unity): components, activation, layers, prefabs, SendMessage.
// For the other engine files: `internal static List<GameObject> sceneObjects` is a fresh list of every live scene
// (non-prefab, not destroyed) GameObject in creation order, active or not (filter with activeInHierarchy);
// `internal bool isPrefab`; `internal List<Component> components` (Transform first).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        readonly Transform transformComponent;
        bool prefabRoot;
        bool activeSelfValue = true;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            transformComponent = new Transform();
            transformComponent.owner = this;
            components.Add(transformComponent);
            all.Add(this);
        }

        // A GameObject that is a prefab: it and everything under it get no messages and no physics until instantiated.
        public static GameObject CreatePrefab(string name)
        {
            return new GameObject(name) { prefabRoot = true };
        }

        internal static List<GameObject> sceneObjects
        {
            get { return all.Where(go => !go.isPrefab).ToList(); }
        }

        internal bool isPrefab
        {
            get { return transformComponent.root.gameObject.prefabRoot; }
        }

        // True when the object's behaviours get messages: a live, active scene object.
        internal bool runs
        {
            get { return !isDestroyed && activeInHierarchy && !isPrefab; }
        }

        public Transform transform
        {
            get { return transformComponent; }
        }

        public int layer { get; set; }

        public bool activeSelf
        {
            get { return activeSelfValue; }
        }

        public bool activeInHierarchy
        {
            get
            {
                Transform parent = transformComponent.parent;
                return activeSelfValue && (parent == null || parent.gameObject.activeInHierarchy);
            }
        }

        [Obsolete("GameObject.active is obsolete. Use GameObject.SetActive(), activeSelf or activeInHierarchy.")]
        public bool active
        {
            get { return activeInHierarchy; }
            set { SetActive(value); }
        }

        public void SetActive(bool value)
        {
            if (activeSelfValue == value)
            {
                return;
            }
            bool wasRunning = runs;
            activeSelfValue = value;
            if (runs != wasRunning)
            {
                ActivationChanged();
            }
        }

        // Awake/OnEnable or OnDisable for this object and its self-active children after its running state changed.
        internal void ActivationChanged()
        {
            foreach (Component c in components.ToArray())
            {
                (c as MonoBehaviour)?.SyncActivation();
            }
            foreach (Transform child in transformComponent.children.ToArray())
            {
                if (child.gameObject.activeSelfValue)
                {
                    child.gameObject.ActivationChanged();
                }
            }
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(type.IsInstanceOfType);
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            return GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
        }

        // Self first, then children depth-first; objects inactive in the hierarchy are skipped unless includeInactive.
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            CollectInChildren(found, includeInactive);
            return found.ToArray();
        }

        void CollectInChildren<T>(List<T> found, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
            {
                return;
            }
            found.AddRange(components.OfType<T>());
            foreach (Transform child in transformComponent.children)
            {
                child.gameObject.CollectInChildren(found, includeInactive);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        // Awake and OnEnable run at once when the object is active in a scene (not a prefab).
        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform))
            {
                return transformComponent;
            }
            foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (Type needed in new[] { require.m_Type0, require.m_Type1, require.m_Type2 })
                {
                    if (needed != null && GetComponent(needed) == null)
                    {
                        AddComponent(needed);
                    }
                }
            }
            var component = (Component)Activator.CreateInstance(type, true);
            component.owner = this;
            components.Add(component);
            if (runs)
            {
                (component as MonoBehaviour)?.SyncActivation();
            }
            return component;
        }

        public void SendMessage(string methodName)
        {
            Send(methodName, Array.Empty<object>());
        }

        public void SendMessage(string methodName, object value)
        {
            Send(methodName, new[] { value });
        }

        // Calls the method (any visibility, whole class chain) on every MonoBehaviour; as in Unity, not on inactive objects.
        void Send(string methodName, object[] args)
        {
            if (!runs)
            {
                return;
            }
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour behaviour && !behaviour.isDestroyed)
                {
                    behaviour.Send(methodName, args);
                }
            }
        }

        // Destroys the object and its children: OnDisable and OnDestroy first, then they all read as null.
        internal override void DestroyNow()
        {
            if (isDestroyed)
            {
                return;
            }
            var tree = new List<GameObject>();
            CollectTree(tree);
            foreach (GameObject go in tree)
            {
                foreach (Component c in go.components.ToArray())
                {
                    (c as MonoBehaviour)?.SendDestroyMessages();
                }
            }
            transformComponent.DetachFromParent();
            foreach (GameObject go in tree)
            {
                go.isDestroyed = true;
                go.components.ForEach(c => c.isDestroyed = true);
                all.Remove(go);
            }
        }

        void CollectTree(List<GameObject> tree)
        {
            tree.Add(this);
            foreach (Transform child in transformComponent.children)
            {
                child.gameObject.CollectTree(tree);
            }
        }

        // Deep copy for Instantiate: objects and components first (no messages), then fields with references remapped, then Awake/OnEnable.
        internal static GameObject CloneTree(GameObject source, Action<Transform> place, Dictionary<Object, Object> map)
        {
            var pairs = new List<KeyValuePair<Component, Component>>();
            GameObject root = CopyShell(source, null, map, pairs);
            foreach (KeyValuePair<Component, Component> pair in pairs)
            {
                CopyFields(pair.Key, pair.Value, map);
            }
            root.name = source.name + "(Clone)";
            place?.Invoke(root.transform);
            if (root.runs)
            {
                root.ActivationChanged();
            }
            return root;
        }

        static GameObject CopyShell(GameObject source, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            var go = new GameObject(source.name) { layer = source.layer, activeSelfValue = source.activeSelfValue };
            map[source] = go;
            map[source.transformComponent] = go.transformComponent;
            go.transformComponent.CopyLocal(source.transformComponent, parent);
            foreach (Component c in source.components)
            {
                if (c is Transform)
                {
                    continue;
                }
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.owner = go;
                if (c is Behaviour behaviour)
                {
                    ((Behaviour)copy).enabledValue = behaviour.enabledValue;
                }
                go.components.Add(copy);
                map[c] = copy;
                pairs.Add(new KeyValuePair<Component, Component>(c, copy));
            }
            foreach (Transform child in source.transformComponent.children)
            {
                CopyShell(child.gameObject, go.transformComponent, map, pairs);
            }
            return go;
        }

        // Host.Reset: scene objects read as null from now on, prefabs are forgotten; no messages.
        internal static void ResetAll()
        {
            foreach (GameObject go in all.ToArray())
            {
                go.isDestroyed = true;
                go.components.ForEach(c => c.isDestroyed = true);
            }
            all.Clear();
        }
    }
}
