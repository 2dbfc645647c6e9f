/*
 * Gathers the manager components that share its game object into public fields, so other scripts
 * reach them all through one reference. WindowEntity finds this object by the GameManager tag, and
 * QueueHttpController reads serverUrl through its initHttp field.
 */
using UnityEngine;

/*
This script holds the references to the managers that live on the GameManager object
*/
public class GameManager : MonoBehaviour
{
    public TrackpadUtilities trackpadUtilities;
    public CameraController cameraController;
    public TrackpadWindowRules trackpadWindowRules;
    public MouseWindowRules mouseWindowRules;
    public CursorController cursorController;
    public FrustumResolutionScaling frustumResolutionScaling;
    public ControlHeaderState controlHeaderState;
    public InitHttp initHttp;
    public PersistencyManager persistencyManager;

    /// <summary>
    /// The fields are filled in Awake, so they are ready before any Start runs. A component missing
    /// from this object leaves its field null and overwrites any value set in the Inspector.
    /// </summary>
    void Awake()
    {
        trackpadUtilities = GetComponent<TrackpadUtilities>();
        cameraController = GetComponent<CameraController>();
        trackpadWindowRules = GetComponent<TrackpadWindowRules>();
        mouseWindowRules = GetComponent<MouseWindowRules>();
        cursorController = GetComponent<CursorController>();
        frustumResolutionScaling = GetComponent<FrustumResolutionScaling>();
        controlHeaderState = GetComponent<ControlHeaderState>();
        initHttp = GetComponent<InitHttp>();
        persistencyManager = GetComponent<PersistencyManager>();
    }
}
