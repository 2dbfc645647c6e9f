/* Stand-in for Unity's Component */
namespace UnityEngine;

/// <summary>
/// CompareTag only compares strings here; Unity throws for an undefined tag.
/// </summary>
public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;

    public override string name { get => gameObject.name; set => gameObject.name = value; }

    public T GetComponent<T>() => gameObject.GetComponent<T>();

    public T[] GetComponentsInChildren<T>()
    {
        List<T> found = new(gameObject.GetComponents<T>());
        foreach (Transform child in transform)
        {
            if (child.gameObject.activeSelf)
            {
                found.AddRange(child.GetComponentsInChildren<T>());
            }
        }
        return found.ToArray();
    }

    public bool CompareTag(string tag) => gameObject.tag == tag;
}
