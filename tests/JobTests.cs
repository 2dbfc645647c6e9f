/*
 * Drives Scene by clicking, typing and running frames as Program does, then checks sprites, fields
 * and transforms. xUnit makes a new instance for each test, so each test gets its own Scene from
 * the field initializer, and Dispose destroys it afterwards. Tests that wait on coroutines run
 * real frames for a set time, and RunUntil polls for about five seconds at most. One test starts
 * the in-memory Backend on a free local port and builds a second Scene pointed at it.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class JobTests : IDisposable
{
    private readonly Scene scene = new Scene(null);

    [Fact]
    public void CategoryButtonIsActiveAndItsPanelShowsItsLastPageAgain()
    {
        Image gif = scene.Find("Gif1").GetComponent<Image>();
        scene.Run("click Page12");
        // Clearing the sprite makes the later assert prove that the category click sets it again
        // rather than leaving the old one.
        gif.sprite = null;
        scene.Run("click Category1");
        Assert.Equal("Inactive Active", Sprites("Category0", "Category1"));
        Assert.Null(gif.sprite);
        // The click does not set the gif at once; it is set within 0.3 s of frames, to the last
        // page clicked in category 1.
        scene.RunFrames(0.3);
        Assert.Equal("Gif12", gif.sprite.name);
    }

    [Fact]
    public void PageButtonShowsItsGifAndVideosOrTheTrackpadImage()
    {
        PagePanelController panel = scene.Find("Pages0").GetComponent<PagePanelController>();
        scene.Run("click Page01");
        Assert.Equal("Inactive Active Inactive Gif01", Sprites("Page00", "Page01", "Page02", "Gif0"));
        // The URL is the stub's streamingAssetsPath joined with the page's file name from Scene.
        Assert.Equal("Assets/StreamingAssets/window01.mp4", panel.windowVideoPlayer.url);
        // The players report playing only after frames have run.
        scene.RunFrames(0.1);
        Assert.True(panel.windowVideoPlayer.isPlaying && panel.trackpadVideoPlayer.isPlaying && panel.trackpadRawImage.gameObject.activeSelf);
        scene.Run("click Page02");
        // Page 2 has no trackpad video in Scene, so the still trackpad image shows instead.
        Assert.True(panel.trackpadImage.gameObject.activeSelf && !panel.trackpadVideoPlayer.isPlaying);
        scene.Run("click Page00");
        Assert.NotNull(panel.trackpadVideoPlayer.targetTexture);
    }

    [Fact]
    public void FullScreenByTrackpadInATracedActivityThenBackThenByMouse()
    {
        GameManager manager = scene.gameManager;
        Transform window = scene.window.transform, header = scene.window.headerEntity.transform;
        // Null windows print as empty text, which is why the expected strings below contain runs
        // of spaces.
        string State() => $"{manager.controlHeaderState.isFullScreen} {scene.Find("WebView").activeSelf} {manager.trackpadUtilities.isPluginRunning} {scene.window.boxCollider.enabled} "
            + $"{Sprites("FullScreen", "Cursor")} {manager.trackpadWindowRules.activeWindow} {manager.mouseWindowRules.activeWindow} {window.position} {window.localScale} {header.localScale}";
        // StartActivity returns null unless a listener samples the activity. This listener takes
        // every source with AllData and collects each activity as it stops, and disposing it at
        // the end unregisters it.
        List<Activity> activities = new();
        using ActivityListener listener = new()
        {
            ShouldListenTo = source => true,
            Sample = (ref ActivityCreationOptions<ActivityContext> options) => ActivitySamplingResult.AllData,
            ActivityStopped = activities.Add
        };
        ActivitySource.AddActivityListener(listener);
        manager.cameraController.inputState = InputState.Trackpad;
        scene.Run("click FullScreen");
        // After the trackpad click the window is full screen and the web view is shown. The plugin
        // is paused, the collider is off, the trackpad rules hold the window, and the window sits
        // at (0, -0.25, 9.3) at scale 1.
        Assert.Equal("True True False False FullScreenSelected Pointer Window  (0, -0.25, 9.3) (1, 1, 1) (1, 1, 1)", State());
        // Exactly one activity stopped: the trackpad window activation.
        Activity activity = Assert.Single(activities);
        Assert.Equal("trackpad.window.activate TrackpadWindowRules Window", $"{activity.OperationName} {activity.GetTagItem("component")} {activity.GetTagItem("window.name")}");
        scene.Run("click FullScreen");
        // The second click undoes all of it, returning the transforms Scene set and clearing both
        // active windows.
        Assert.Equal("False False True False Default Pointer   (0, 1, 12) (1.5, 1.5, 1.5) (0.5, 0.5, 0.5)", State());
        manager.cameraController.inputState = InputState.Mouse;
        // In mouse mode the same click makes the window the mouse rules' active window instead.
        scene.Run("click FullScreen");
        Assert.Same(scene.window, manager.mouseWindowRules.activeWindow);
    }

    [Fact]
    public void CloseButtonRemovesTheWindow()
    {
        scene.Run("click Close");
        Assert.Empty(scene.gameManager.frustumResolutionScaling.instantiatedWindows);
        // FindWithTag matches only active objects still in the shared list, so null means the
        // window is gone or inactive.
        Assert.Null(GameObject.FindWithTag("Window"));
    }

    [Fact]
    public void ControlWindowUiShowsHoveredIcons()
    {
        scene.window.controlWindow.controlWindowUi.SetHoverButtons();
        Assert.Equal(ControlWindowState.Hovered, scene.window.controlWindow.controlWindowUi.controlWindowState);
        Assert.Equal("TrueToSizeHovered FullScreenHovered CloseHovered", Sprites("TrueToSize", "FullScreen", "Close"));
    }

    [Fact]
    public void RenamingTheWindowSavesItsSettingsAndTheSameTitleSavesNothing()
    {
        TcpListener freePort = new(IPAddress.Loopback, 0);
        freePort.Start();
        // Port 0 lets the OS pick a free port, which is read back and released for Backend to
        // listen on.
        int port = ((IPEndPoint)freePort.LocalEndpoint).Port;
        freePort.Stop();
        Backend backend = new(port);
        // Disposing the instance's scene first removes its objects from the stub's shared list, so
        // tag lookups meet only the new scene. The local of the same name needs "this." to reach
        // the field.
        this.scene.Dispose();
        using Scene scene = new Scene($"http://localhost:{port}");
        // Waits, for up to 50 rounds of 0.1 s, until the workspaces have loaded from the backend.
        RunUntil(scene, () => scene.gameManager.initHttp.workspaces != null);
        scene.Run("type Title Window");
        scene.RunFrames(0.3);
        // Typing the unchanged title saves nothing, so the only body is the seeded /workspaces
        // one.
        Assert.Single(backend.bodies);
        scene.Run("type Title Notes");
        // A new title adds a second body.
        RunUntil(scene, () => backend.bodies.Count > 1);
        // The body has lowercase keys, the new title, the settings Scene set and the workspace id,
        // while the path keeps the name Window.
        Assert.Equal("{\"title\":\"Notes\",\"contentresolution\":[1280,720],\"scale\":[1,1],\"workspaceid\":\"workspace-1\"}", backend.bodies["/workspaces/workspace-1/windows/Window"]);
    }

    [Fact]
    public void HeaderColorFollowsTheInteraction()
    {
        HeaderUi headerUi = scene.Find("Header").GetComponent<HeaderUi>();
        headerUi.SetHeaderColor(true);
        // Only the green channel is compared, once for each state.
        Assert.Equal(0xEB / 255f, scene.window.headerEntity.headerImage.color.g);
        headerUi.SetHeaderColor(false);
        Assert.Equal(0xF7 / 255f, scene.window.headerEntity.headerImage.color.g);
    }

    [Fact]
    public void ControlWindowEventsAreDisabledForSpecialWindowsOnly()
    {
        HeaderUi headerUi = scene.Find("Header").GetComponent<HeaderUi>();
        headerUi.DisableControlWindowEvents(scene.window);
        // An ordinary window keeps its Close button and an editable title.
        Assert.True(scene.Find("Close").activeSelf && scene.window.headerEntity.title.interactable);
        scene.window.isActionWindow = true;
        headerUi.DisableControlWindowEvents(scene.window);
        // An action window loses both.
        Assert.False(scene.Find("Close").activeSelf || scene.window.headerEntity.title.interactable);
    }

    [Fact]
    public void WebviewRenderingStopsAtOnceAndResumesAfterHalfASecondAtAThirdForAPortfolio()
    {
        Vuplex.WebView.IWebView webView = scene.window.webviewController.webViewPrefab.WebView;
        FrustumResolutionScaling frustum = scene.gameManager.frustumResolutionScaling;
        string State() => $"{webView.width}x{webView.height} {webView.focused} {webView.renderingEnabled}";
        // A 1 by 1 size shows whether the next call resizes the view.
        webView.Resize(1, 1);
        frustum.StartCoroutine(frustum.SetWebviewRendering(scene.window, false));
        // No frame has run, yet rendering and focus are off and the size is back to 1280 by 720,
        // so the first step takes effect at once.
        Assert.Equal("1280x720 False False", State());
        scene.window.isPortfolio = true;
        scene.window.windowSettings.scale = new[] { 1.5f, 3f };
        frustum.StartCoroutine(frustum.SetWebviewRendering(scene.window));
        scene.RunFrames(0.3);
        // After 0.3 s, rendering and focus are back but the size is unchanged.
        Assert.Equal("1280x720 True True", State());
        scene.RunFrames(0.4);
        // By 0.7 s the portfolio size applies: with scale 1.5 by 3, the width becomes 640 and the
        // height stays 720.
        Assert.Equal("640x720 True True", State());
    }

    [Fact]
    public void ClickOverNoUiClosesColorPickersAndOverUiLeavesThemOpen()
    {
        scene.Run("click Theme1");
        // The pointer is over the theme button during the press, and the open picker stays.
        scene.Run("mouse Theme1");
        scene.RunFrames(0.05);
        Assert.True(scene.Find("ColorPicker1").activeSelf);
        // With no name the pointer is over nothing, and the next press closes the picker.
        scene.Run("mouse");
        scene.RunFrames(0.05);
        Assert.False(scene.Find("ColorPicker1").activeSelf);
    }

    [Fact]
    public void PointerUpCallsBackForTheLeftButtonOnly()
    {
        int calls = 0;
        PointerUpListener listener = new GameObject("Listener").AddComponent<PointerUpListener>();
        listener.OnPointerUpCallback = () => calls++;
        // A right-button release is ignored.
        listener.OnPointerUp(new PointerEventData { button = PointerEventData.InputButton.Right });
        Assert.Equal(0, calls);
        listener.OnPointerUp(new PointerEventData { button = PointerEventData.InputButton.Left });
        Assert.Equal(1, calls);
    }

    [Fact]
    public void RectIsVisibleInFrontOfTheCameraAndInsideItsViewOnly()
    {
        Camera camera = new GameObject("Camera").AddComponent<Camera>();
        RectTransform rect = new GameObject("Rect").AddComponent<RectTransform>();
        rect.width = rect.height = 1;
        rect.localPosition = new Vector3(0, 0, 10);
        // The camera is at the origin with fieldOfView 60 and aspect 16/9. At distance 10 the
        // half-height is 10 × tan 30° ≈ 5.77 and the half-width ≈ 10.3, so a 1 by 1 rect at x 0 is
        // inside.
        Assert.True(UIVisibilityUtility.IsVisibleToCamera(rect, camera));
        rect.localPosition = new Vector3(30, 0, 10);
        // By the stub camera's formula, x 30 maps to 0.5 + 30 / 20.5 ≈ 1.96 in viewport x, beyond
        // 1.
        Assert.False(UIVisibilityUtility.IsVisibleToCamera(rect, camera));
        rect.localPosition = new Vector3(0, 0, -10);
        // A negative z is behind the camera.
        Assert.False(UIVisibilityUtility.IsVisibleToCamera(rect, camera));
    }

    [Fact]
    public void UppercaseFirstCapitalizesTheFirstLetter()
    {
        Assert.Equal("Window", "window".UppercaseFirst());
        // An empty string comes back empty.
        Assert.Equal("", "".UppercaseFirst());
    }

    public void Dispose() => scene.Dispose();

    private string Sprites(params string[] names)
    {
        // Reads each named object's Image sprite name; a missing sprite would throw.
        return string.Join(" ", names.Select(name => scene.Find(name).GetComponent<Image>().sprite.name));
    }

    private static void RunUntil(Scene scene, Func<bool> condition)
    {
        // At most 50 rounds of 0.1 s, about five seconds. If the condition never holds, the loop
        // just ends and the caller's assert reports it.
        for (int frames = 0; frames < 50 && !condition(); frames++)
        {
            scene.RunFrames(0.1);
        }
    }
}
