/* Stand-in for Unity's Transform */
using System.Collections;

namespace UnityEngine;

public class Transform : Component, IEnumerable
{
    private readonly List<Transform> children = new();
    public Transform parent { get; private set; }
    public Vector3 localPosition, localScale = Vector3.one;

    public Vector3 position
    {
        // Unlike Unity, parent rotation and scale are ignored.
        get => (parent?.position ?? default) + localPosition;
        set => localPosition = value - (parent?.position ?? default);
    }

    public void SetParent(Transform newParent)
    {
        parent?.children.Remove(this);
        parent = newParent;
        newParent?.children.Add(this);
    }

    public IEnumerator GetEnumerator() => new List<Transform>(children).GetEnumerator();
}
