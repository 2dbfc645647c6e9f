/* Stand-in for Unity's Object */
namespace UnityEngine;

public class Object
{
    public virtual string name { get; set; }
    internal bool destroyed;

    /*
    A destroyed game object leaves the scene with its children
    */
    public static void Destroy(Object obj)
    {
        obj.destroyed = true;
        (obj as GameObject)?.Remove();
    }

    public static implicit operator bool(Object obj) => obj != null && !obj.destroyed;

    public override string ToString() => name;
}
