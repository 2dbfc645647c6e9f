/*
 * Holds a single public isFullScreen flag and has no methods.
 */
using UnityEngine;

public class ControlHeaderState : MonoBehaviour
{
    public bool isFullScreen;
}
