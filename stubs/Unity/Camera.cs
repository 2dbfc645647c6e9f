/* Stand-in for Unity's Camera */
namespace UnityEngine;

public class Camera : Behaviour
{
    public float fieldOfView = 60;
    public float aspect = 16f / 9;

    /*
    x and y from 0 to 1 inside the view; z is the distance in front of the camera, negative behind
    */
    public Vector3 WorldToViewportPoint(Vector3 point)
    {
        // Ignores camera rotation, unlike Unity.
        Vector3 offset = point - transform.position;
        float halfHeight = offset.z * (float)Math.Tan(fieldOfView * Math.PI / 360);
        return new Vector3(0.5f + offset.x / (2 * halfHeight * aspect), 0.5f + offset.y / (2 * halfHeight), offset.z);
    }
}
