/* Stand-in for Unity's Vector3 */
namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;

    public static Vector3 one => new Vector3(1, 1, 1);

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

    /// <summary>
    /// Unity rounds components to fixed decimals; this prints them unrounded.
    /// </summary>
    public override string ToString() => $"({x}, {y}, {z})";
}
