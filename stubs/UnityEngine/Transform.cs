// Stand-in for UnityEngine.Transform (plain, not Unity): position, rotation and scale in a parent/child hierarchy.
using System.Collections.Generic;

namespace UnityEngine;

public class Transform : Component
{
    Transform parentValue;
    internal readonly List<Transform> children = new List<Transform>();

    internal Transform()
    {
    }

    public Vector3 localPosition { get; set; }
    public Quaternion localRotation { get; set; } = Quaternion.identity;
    public Vector3 localScale { get; set; } = Vector3.one;

    public Vector3 position
    {
        get { return parentValue == null ? localPosition : parentValue.TransformPoint(localPosition); }
        set { localPosition = parentValue == null ? value : parentValue.InverseTransformPoint(value); }
    }

    public Quaternion rotation
    {
        get { return parentValue == null ? localRotation : parentValue.rotation * localRotation; }
        set { localRotation = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * value; }
    }

    public Vector3 eulerAngles
    {
        get { return rotation.eulerAngles; }
        set { rotation = Quaternion.Euler(value); }
    }

    // Rotation skew is ignored.
    public Vector3 lossyScale
    {
        get { return parentValue == null ? localScale : Scale(parentValue.lossyScale, localScale, false); }
    }

    public Transform parent
    {
        get { return parentValue; }
        set { SetParent(value, true); }
    }

    public int childCount
    {
        get { return children.Count; }
    }

    public Transform GetChild(int index)
    {
        // A bad index throws the list's ArgumentOutOfRangeException here, unlike Unity, which
        // throws a UnityException.
        return children[index];
    }

    // Unity's parent setter keeps the world position, rotation and scale.
    public void SetParent(Transform newParent, bool worldPositionStays = true)
    {
        newParent = newParent ? newParent : null; // a destroyed parent counts as none
        if (ReferenceEquals(newParent, parentValue))
        {
            return;
        }
        for (Transform t = newParent; t != null; t = t.parentValue)
        {
            if (ReferenceEquals(t, this))
            {
                Debug.LogError("Cannot make a transform a child of itself or of its own children: " + name);
                return;
            }
        }
        gameObject.ChangeRunning(() =>
        {
            Vector3 worldPosition = position, worldScale = lossyScale;
            Quaternion worldRotation = rotation;
            parentValue?.children.Remove(this);
            parentValue = newParent;
            newParent?.children.Add(this);
            if (worldPositionStays)
            {
                rotation = worldRotation;
                position = worldPosition;
                localScale = newParent == null ? worldScale : Scale(worldScale, newParent.lossyScale, true);
            }
        });
    }

    public Transform Find(string path)
    {
        Transform current = this;
        foreach (string part in path.Split('/'))
        {
            current = current?.children.Find(c => c.name == part);
        }
        return current;
    }

    public Transform FindChild(string name)
    {
        return Find(name);
    }

    public Vector3 TransformPoint(Vector3 point)
    {
        Vector3 inParent = localPosition + localRotation * Scale(localScale, point, false);
        return parentValue == null ? inParent : parentValue.TransformPoint(inParent);
    }

    public Vector3 InverseTransformPoint(Vector3 point)
    {
        Vector3 inParent = parentValue == null ? point : parentValue.InverseTransformPoint(point);
        return Scale(Quaternion.Inverse(localRotation) * (inParent - localPosition), localScale, true);
    }

    static Vector3 Scale(Vector3 a, Vector3 b, bool divide)
    {
        return divide
            ? new Vector3(b.x == 0f ? 0f : a.x / b.x, b.y == 0f ? 0f : a.y / b.y, b.z == 0f ? 0f : a.z / b.z)
            : new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
    }

    internal void CopyLocal(Transform source, Transform newParent)
    {
        localPosition = source.localPosition;
        localRotation = source.localRotation;
        localScale = source.localScale;
        parentValue = newParent;
        newParent?.children.Add(this);
    }

    internal void DetachFromParent()
    {
        parentValue?.children.Remove(this);
        parentValue = null;
    }
}
