/* Stand-in for Unity's GameObject */
namespace UnityEngine;

/// <summary>
/// Tag starts null here, not Unity's "Untagged", and FindWithTag gives null for any tag, where
/// Unity throws on an undefined one.
/// </summary>
public class GameObject : Object
{
    private static readonly List<GameObject> scene = new();
    private readonly List<Component> components = new();
    public string tag;
    public bool activeSelf { get; private set; } = true;
    public Transform transform { get; }

    internal bool activeInHierarchy => activeSelf && (transform.parent?.gameObject.activeInHierarchy ?? true);

    public GameObject(string name)
    {
        this.name = name;
        components.Add(transform = new Transform { gameObject = this });
        scene.Add(this);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        Wake();
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T[] GetComponents<T>() => components.OfType<T>().ToArray();

    public void SetActive(bool value)
    {
        activeSelf = value;
        Wake();
    }

    public static GameObject FindWithTag(string tag) => scene.FirstOrDefault(gameObject => gameObject.tag == tag && gameObject.activeInHierarchy);

    /*
    Awake runs once for each component that sits on an active object
    */
    private void Wake()
    {
        if (activeInHierarchy)
        {
            Array.ForEach(transform.GetComponentsInChildren<Component>(), PlayerLoop.Awake);
        }
    }

    internal void Remove()
    {
        foreach (Transform child in transform)
        {
            Destroy(child.gameObject);
        }
        transform.SetParent(null);
        scene.Remove(this);
    }
}
