/* Stand-in for Unity's Vector2Int */
namespace UnityEngine;

public struct Vector2Int
{
    public int x, y;

    public Vector2Int(int x, int y) => (this.x, this.y) = (x, y);
}
