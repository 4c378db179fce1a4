// Stand-in for UnityEngine.Object (plain, not Unity): names, Unity's null rule, Instantiate, Destroy at end of frame, FindObjectsOfType.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    static int nextId;
    static readonly List<Object> pendingDestroy = new List<Object>();
    int id = ++nextId;
    string objectName = "";
    internal bool isDestroyed;

    public virtual string name
    {
        get { return objectName; }
        set { objectName = value; }
    }

    public int GetInstanceID()
    {
        return id;
    }

    public override string ToString()
    {
        // Only the name is returned here, while Unity's ToString appends the full type name in
        // parentheses after it.
        return name;
    }

    public override bool Equals(object other)
    {
        return (other == null || other is Object) && this == (Object)other;
    }

    public override int GetHashCode()
    {
        return id;
    }

    // Unity's null rule: a destroyed object equals null and is false.
    static bool IsNull(Object o)
    {
        return ReferenceEquals(o, null) || o.isDestroyed;
    }

    public static bool operator ==(Object x, Object y)
    {
        bool xNull = IsNull(x), yNull = IsNull(y);
        return xNull || yNull ? xNull && yNull : ReferenceEquals(x, y);
    }

    public static bool operator !=(Object x, Object y)
    {
        return !(x == y);
    }

    public static implicit operator bool(Object exists)
    {
        return !IsNull(exists);
    }

    public static Object Instantiate(Object original)
    {
        return Clone(original, null);
    }

    public static T Instantiate<T>(T original) where T : Object
    {
        return (T)Clone(original, null);
    }

    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
    {
        return Clone(original, t =>
        {
            t.position = position;
            t.rotation = rotation;
        });
    }

    static Object Clone(Object original, Action<Transform> place)
    {
        if (IsNull(original))
        {
            throw new ArgumentException("The Object you want to instantiate is null.");
        }
        GameObject source = original as GameObject ?? (original as Component)?.gameObject;
        if (source == null)
        {
            Object copy = (Object)original.MemberwiseClone();
            copy.id = ++nextId;
            copy.name = original.name + "(Clone)";
            return copy;
        }
        var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
        GameObject root = GameObject.CloneTree(source, place, map);
        return original is GameObject ? root : map[original];
    }

    // References into the copied hierarchy point at the copies.
    internal static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
    {
        for (Type t = from.GetType(); t != typeof(Object) && t != typeof(Component) && t != typeof(Behaviour)
            && t != typeof(MonoBehaviour) && t != typeof(Transform); t = t.BaseType)
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                // Private fields without SerializeField are copied too, and other reference values
                // are shared. Unity clones through serialization instead: private unserialized
                // fields get their initial values, and serializable class fields are copied by
                // value.
                if (!f.IsDefined(typeof(NonSerializedAttribute), false))
                {
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
            }
        }
    }

    static object Remap(object value, Dictionary<Object, Object> map)
    {
        if (value is Object o)
        {
            return map.TryGetValue(o, out Object copy) ? copy : o;
        }
        if (value is Array array && array.Rank == 1)
        {
            var newArray = (Array)array.Clone();
            if (!array.GetType().GetElementType().IsValueType)
            {
                for (int i = 0; i < array.Length; i++)
                {
                    newArray.SetValue(Remap(array.GetValue(i), map), i);
                }
            }
            return newArray;
        }
        if (value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
        {
            var newList = (IList)Activator.CreateInstance(value.GetType());
            foreach (object item in list)
            {
                newList.Add(Remap(item, map));
            }
            return newList;
        }
        return value;
    }

    public static void Destroy(Object obj)
    {
        if (IsNull(obj))
        {
            return;
        }
        if (obj is Transform)
        {
            Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            return;
        }
        pendingDestroy.Add(obj);
    }

    public static void DestroyImmediate(Object obj)
    {
        // A Transform is skipped silently here, while Destroy logs an error for it; Unity reports
        // that error from both methods.
        if (!IsNull(obj) && !(obj is Transform))
        {
            obj.DestroyNow();
        }
    }

    internal virtual void DestroyNow()
    {
        isDestroyed = true;
    }

    internal static void FlushDestroys()
    {
        while (pendingDestroy.Count > 0)
        {
            Object[] batch = pendingDestroy.ToArray();
            pendingDestroy.Clear();
            foreach (Object o in batch)
            {
                if (!IsNull(o))
                {
                    o.DestroyNow();
                }
            }
        }
    }

    internal static void ClearPendingDestroys()
    {
        pendingDestroy.Clear();
    }

    public static Object[] FindObjectsOfType(Type type)
    {
        return GameObject.sceneObjects.Where(go => go.activeInHierarchy)
            .SelectMany(go => go.components.Prepend<Object>(go)).Where(type.IsInstanceOfType).ToArray();
    }

    internal static IEnumerable<Component> AllSceneComponents()
    {
        return GameObject.sceneObjects.SelectMany(go => go.components).ToList();
    }
}
