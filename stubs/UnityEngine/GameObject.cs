// Stand-in for UnityEngine.GameObject (plain, not Unity): components, activation, layers, prefabs, SendMessage.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public sealed class GameObject : Object
{
    static readonly List<GameObject> all = new List<GameObject>();
    internal readonly List<Component> components = new List<Component>();
    readonly Transform transformComponent;
    bool prefabRoot;
    bool activeSelfValue = true;

    public GameObject(string name)
    {
        this.name = name;
        transformComponent = new Transform();
        transformComponent.owner = this;
        components.Add(transformComponent);
        all.Add(this);
    }

    // A prefab gets no messages and no physics until instantiated.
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
        get { return transformComponent.parent?.gameObject.isPrefab ?? prefabRoot; }
    }

    internal bool runs
    {
        get { return !isDestroyed && activeInHierarchy && !isPrefab; }
    }

    public Transform transform
    {
        get { return transformComponent; }
    }

    /// <summary>
    /// Any int is kept here, while Unity accepts only layers 0 to 31 and logs an error for others.
    /// </summary>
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

    public bool active
    {
        set { SetActive(value); }
    }

    public void SetActive(bool value)
    {
        ChangeRunning(() => activeSelfValue = value);
    }

    internal void ChangeRunning(Action change)
    {
        bool wasRunning = runs;
        change();
        if (runs != wasRunning)
        {
            ActivationChanged();
        }
    }

    void ActivationChanged()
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
        // A destroyed object still answers here, while Unity throws MissingReferenceException when
        // a destroyed GameObject is used.
        return components.OfType<T>().FirstOrDefault();
    }

    public T[] GetComponents<T>()
    {
        return components.OfType<T>().ToArray();
    }

    public T GetComponentInChildren<T>()
    {
        return GetComponentsInChildren<T>().FirstOrDefault();
    }

    // Self first, then children depth-first.
    public T[] GetComponentsInChildren<T>(bool includeInactive = false)
    {
        if (!includeInactive && !activeInHierarchy)
        {
            return new T[0];
        }
        return components.OfType<T>()
            .Concat(transformComponent.children.SelectMany(child => child.gameObject.GetComponentsInChildren<T>(includeInactive))).ToArray();
    }

    public T AddComponent<T>() where T : Component
    {
        return (T)AddComponent(typeof(T));
    }

    // Required components first; Awake and OnEnable at once on an active scene object.
    public Component AddComponent(Type type)
    {
        if (type == typeof(Transform))
        {
            return transformComponent;
        }
        foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
        {
            if (!components.Any(require.requiredComponent.IsInstanceOfType))
            {
                AddComponent(require.requiredComponent);
            }
        }
        Component component = NewComponent(type);
        if (runs)
        {
            (component as MonoBehaviour)?.SyncActivation();
        }
        return component;
    }

    Component NewComponent(Type type)
    {
        var component = (Component)Activator.CreateInstance(type, true);
        component.owner = this;
        components.Add(component);
        return component;
    }

    public void SendMessage(string methodName)
    {
        SendMessage(methodName, Array.Empty<object>());
    }

    public void SendMessage(string methodName, object value)
    {
        SendMessage(methodName, new[] { value });
    }

    // Not to inactive objects, as in Unity.
    void SendMessage(string methodName, object[] args)
    {
        if (!runs)
        {
            return;
        }
        // Nothing is logged when no behaviour has the method, unlike Unity's default
        // RequireReceiver option, which reports an error.
        foreach (Component c in components.ToArray())
        {
            if (c is MonoBehaviour behaviour && !behaviour.isDestroyed)
            {
                behaviour.Send(methodName, args);
            }
        }
    }

    // With its children: OnDisable and OnDestroy first, then they all read as null.
    internal override void DestroyNow()
    {
        GameObject[] tree = GetComponentsInChildren<Transform>(true).Select(t => t.gameObject).ToArray();
        foreach (GameObject go in tree)
        {
            foreach (Component c in go.components.ToArray())
            {
                (c as MonoBehaviour)?.SendDestroyMessages();
            }
        }
        transformComponent.DetachFromParent();
        MarkDestroyed(tree);
    }

    static void MarkDestroyed(GameObject[] objects)
    {
        foreach (GameObject go in objects)
        {
            go.isDestroyed = true;
            go.components.ForEach(c => c.isDestroyed = true);
            all.Remove(go);
        }
    }

    // The whole copy is built and its fields set before any Awake/OnEnable.
    internal static GameObject CloneTree(GameObject source, Action<Transform> place, Dictionary<Object, Object> map)
    {
        GameObject root = CopyShell(source, null, map);
        foreach (KeyValuePair<Object, Object> pair in map.ToArray())
        {
            if (pair.Key is Component && !(pair.Key is Transform))
            {
                CopyFields(pair.Key, pair.Value, map);
            }
        }
        root.name = source.name + "(Clone)";
        place?.Invoke(root.transform);
        if (root.runs)
        {
            root.ActivationChanged();
        }
        return root;
    }

    static GameObject CopyShell(GameObject source, Transform parent, Dictionary<Object, Object> map)
    {
        var go = new GameObject(source.name) { layer = source.layer, activeSelfValue = source.activeSelfValue };
        map[source] = go;
        map[source.transformComponent] = go.transformComponent;
        go.transformComponent.CopyLocal(source.transformComponent, parent);
        foreach (Component c in source.components.Where(c => !(c is Transform)))
        {
            Component copy = go.NewComponent(c.GetType());
            if (c is Behaviour behaviour)
            {
                ((Behaviour)copy).enabledValue = behaviour.enabledValue;
            }
            map[c] = copy;
        }
        foreach (Transform child in source.transformComponent.children)
        {
            CopyShell(child.gameObject, go.transformComponent, map);
        }
        return go;
    }

    internal static void ResetAll()
    {
        MarkDestroyed(all.ToArray());
    }
}
