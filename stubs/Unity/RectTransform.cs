/* Stand-in for Unity's RectTransform */
namespace UnityEngine;

public class RectTransform : Transform
{
    public float width, height;

    public void GetWorldCorners(Vector3[] corners)
    {
        // Ignores rotation, pivot and parent scale, unlike Unity.
        float x = width * localScale.x / 2, y = height * localScale.y / 2;
        corners[0] = position + new Vector3(-x, -y, 0);
        corners[1] = position + new Vector3(-x, y, 0);
        corners[2] = position + new Vector3(x, y, 0);
        corners[3] = position + new Vector3(x, -y, 0);
    }
}
