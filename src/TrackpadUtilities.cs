using System.Collections;
using UnityEngine;

/*
This script keeps whether the trackpad pointer plugin runs
*/
public class TrackpadUtilities : MonoBehaviour
{
    public bool isPluginRunning = true;

    public IEnumerator SetTrackpadPluginRunningState(bool isRunning)
    {
        isPluginRunning = isRunning;
        yield break;
    }
}
