/*
 * Holds one public InputState field and has no behavior of its own.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    public InputState inputState;
}
