/*
 * Builds in code the objects a Unity scene of the app would hold and fills their fields as the
 * inspector would. It then activates them so that the stub wakes their components with the
 * references already set. Each top object is made inactive through Root, and each child is
 * parented before its component is added, so no Awake runs while the wiring is under way. Run
 * turns a line of input into a button click, a finished text edit or a mouse press. Find and Print
 * walk the same object trees in creation order.
 */
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.InputSystem;
using UnityEngine.UI;
using UnityEngine.Video;
using Vuplex.WebView;
using Object = UnityEngine.Object;

/*
What a Unity scene would hold, made in code and filled as the inspector would, then activated
*/
public class Scene : IDisposable
{
    /// <summary>
    /// Top objects in creation order, which is also the order of activation, of Find's search and
    /// of destruction.
    /// </summary>
    private readonly List<GameObject> roots = new();
    public readonly GameManager gameManager;
    public readonly WindowEntity window;

    /// <summary>
    /// serverUrl may be null, as Program passes when it gets no argument, and it goes as is to
    /// InitHttp.
    /// </summary>
    public Scene(string serverUrl)
    {
        GameObject manager = Root("GameManager");
        // FindWithTag matches only objects active in their hierarchy, so this tag and the Window
        // tag can be found only after the roots are activated at the end.
        manager.tag = "GameManager";
        manager.AddComponent<TrackpadUtilities>();
        manager.AddComponent<CameraController>();
        manager.AddComponent<TrackpadWindowRules>();
        manager.AddComponent<MouseWindowRules>();
        // Filling fields right after AddComponent works because the inactive root keeps Awake from
        // running until activation.
        CursorController cursor = manager.AddComponent<CursorController>();
        cursor.cursorImage = Add<Image>("Cursor", manager);
        cursor.cursorSprites = new[] { Placeholder("Pointer") };
        manager.AddComponent<FrustumResolutionScaling>();
        manager.AddComponent<ControlHeaderState>();
        manager.AddComponent<InitHttp>().serverUrl = serverUrl;
        manager.AddComponent<QueueHttpController>();
        manager.AddComponent<PersistencyManager>();
        gameManager = manager.AddComponent<GameManager>();
        Root("EventSystem").AddComponent<EventSystem>();

        GameObject windowObject = Root("Window");
        windowObject.tag = "Window";
        // The full-screen test expects exactly this position and scale back after toggling twice.
        windowObject.transform.localPosition = new Vector3(0, 1, 12);
        windowObject.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        window = windowObject.AddComponent<WindowEntity>();
        window.boxCollider = windowObject.AddComponent<BoxCollider>();
        // The 1280 by 720 resolution and the 1 by 1 scale appear unchanged in the JSON that the
        // rename test expects the backend to receive.
        window.windowSettings = new WindowSettings { title = "Window", contentResolution = new[] { 1280, 720 }, scale = new[] { 1f, 1f } };
        window.webviewController = windowObject.AddComponent<WebviewController>();
        window.webviewController.webViewPrefab = Add<WebViewPrefab>("WebView", windowObject);
        window.webviewController.SetWebviewActive(false);
        // The close test expects this one-window list to end up empty.
        manager.GetComponent<FrustumResolutionScaling>().instantiatedWindows = new List<WindowEntity> { window };
        HeaderEntity header = window.headerEntity = Add<HeaderEntity>("Header", windowObject);
        header.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        header.gameObject.AddComponent<HeaderUi>().headerEntity = header;
        header.headerImage = header.gameObject.AddComponent<Image>();
        header.title = Add<TMP_InputField>("Title", header.gameObject);
        header.title.text = "Window";
        // One ControlWindow object is stored on both the header and the window, and it takes the
        // header's 0.5 scale.
        ControlWindow controlWindow = header.controlWindowUi = window.controlWindow = Add<ControlWindow>("ControlWindow", header.gameObject);
        controlWindow.transform.localScale = header.transform.localScale;
        controlWindow.windowEntity = window;
        ControlWindowUi controlWindowUi = controlWindow.gameObject.AddComponent<ControlWindowUi>();
        controlWindowUi.defaultIcon = Placeholder("Default");
        // Enum.GetNames gives the names in value order, here TrueToSize, FullScreen, Close. The
        // icon lists therefore line up with ActionButton: index 1 holds FullScreenSelected and
        // FullScreenHovered.
        string[] actions = Enum.GetNames<ActionButton>();
        controlWindowUi.selectedIcons = actions.Select(action => Placeholder(action + "Selected")).ToList();
        controlWindowUi.hoveredIcons = actions.Select(action => Placeholder(action + "Hovered")).ToList();
        // Each action button is named after its action, so Run("click FullScreen") finds it. It
        // carries an Image whose sprite the tests read back.
        Array.ForEach(actions, action => Add<Button>(action, controlWindow.gameObject).gameObject.AddComponent<Image>());

        GameObject tutorialObject = Root("Tutorial");
        TutorialPanelController tutorial = tutorialObject.AddComponent<TutorialPanelController>();
        CategoryPanelController categories = tutorial.categoryPanelController = Add<CategoryPanelController>("Categories", tutorialObject);
        categories.buttonStatus = new[] { Placeholder("Inactive"), Placeholder("Active") };
        categories.categoryButtons = new Button[2];
        tutorial.pagePanelController = new PagePanelController[2];
        // The foreach variable is new in each pass, so each button's lambda keeps its own
        // category, 0 or 1. The same holds for page and theme below.
        foreach (int category in new[] { 0, 1 })
        {
            categories.categoryButtons[category] = MakeButton("Category" + category, categories.gameObject, () => categories.SetButtonStatus(category));
            PagePanelController panel = tutorial.pagePanelController[category] = Add<PagePanelController>("Pages" + category, tutorialObject);
            // Pages share the category's Inactive and Active sprites for their own buttons.
            panel.buttonStatus = categories.buttonStatus;
            panel.xyzButtons = new Button[3];
            panel.gifs = new Sprite[3];
            panel.videos = new PagePanelController.VideoEntry[3];
            foreach (int page in new[] { 0, 1, 2 })
            {
                panel.xyzButtons[page] = MakeButton($"Page{category}{page}", panel.gameObject, () => panel.SetButtonStatus(page));
                panel.gifs[page] = Placeholder($"Gif{category}{page}");
                // For category 0, page 1 the files are window01.mp4 and trackpad01.mp4. Page 2
                // gets no trackpad video, and the tests expect the still trackpad image there
                // instead.
                panel.videos[page].windowVideoFile = $"window{category}{page}.mp4";
                panel.videos[page].trackpadVideoFile = page < 2 ? $"trackpad{category}{page}.mp4" : null;
            }
            panel.gif = Add<Image>("Gif" + category, panel.gameObject);
            panel.trackpadImage = Add<Image>("TrackpadImage" + category, panel.gameObject);
            panel.trackpadRawImage = Add<RawImage>("TrackpadRawImage" + category, panel.gameObject);
            panel.windowVideoPlayer = Add<VideoPlayer>("WindowVideo" + category, panel.gameObject);
            panel.trackpadVideoPlayer = Add<VideoPlayer>("TrackpadVideo" + category, panel.gameObject);
            panel.trackpadVideoPlayer.targetTexture = new RenderTexture();
        }

        GameObject themesObject = Root("Themes");
        ThemesController themes = themesObject.AddComponent<ThemesController>();
        themes.colorPicker = new GameObject[2];
        themes.buttons = new GameObject[2];
        foreach (int theme in new[] { 0, 1 })
        {
            // Each color picker starts hidden, and its theme button's click shows it.
            GameObject picker = themes.colorPicker[theme] = Add<Image>("ColorPicker" + theme, themesObject).gameObject;
            picker.SetActive(false);
            themes.buttons[theme] = MakeButton("Theme" + theme, themesObject, () => picker.SetActive(true)).gameObject;
        }

        // Activating the roots in creation order is what runs Awake on the components beneath
        // them, with all fields already set. The color pickers stay inactive and are not woken.
        roots.ForEach(root => root.SetActive(true));
        PlayerLoop.Frame();
    }

    public void RunFrames(double seconds)
    {
        // The time is checked after each frame, so at least one frame runs even for zero seconds.
        // With the 10 ms pause, 0.3 s gives about 30 frames at most.
        DateTime end = DateTime.Now.AddSeconds(seconds);
        do
        {
            PlayerLoop.Frame();
            Thread.Sleep(10);
        }
        while (DateTime.Now < end);
    }

    /*
    Runs a line of input: click NAME, type NAME TEXT, or mouse [NAME]
    */
    public void Run(string line)
    {
        // At most three parts are split off, so text after the name keeps its spaces: "type Title
        // My Notes" gives the text "My Notes". Unknown verbs do nothing.
        string[] words = line.Split(' ', 3);
        if (words[0] == "click")
        {
            Find(words[1]).GetComponent<Button>().onClick.Invoke();
        }
        else if (words[0] == "type")
        {
            TMP_InputField input = Find(words[1]).GetComponent<TMP_InputField>();
            input.text = words.Length > 2 ? words[2] : "";
            // Setting text raises nothing in the stub, so onEndEdit is invoked here as when the
            // user finishes an edit.
            input.onEndEdit.Invoke(input.text);
        }
        else if (words[0] == "mouse")
        {
            // With no name the pointer is over nothing, so EventSystem.IsPointerOverGameObject
            // gives false.
            EventSystem.current.pointerOver = words.Length > 1 ? Find(words[1]) : null;
            Mouse.current.leftButton.wasPressedThisFrame = true;
        }
    }

    public GameObject Find(string name)
    {
        // The search is depth first, parent before children, over live roots in creation order.
        // The first match wins, and an unknown name throws, which Program prints.
        return Objects().FirstOrDefault(gameObject => gameObject.name == name) ?? throw new ArgumentException("No object " + name);
    }

    /*
    A line an object, indented by depth, with the plain public fields of its components
    */
    public void Print()
    {
        foreach (GameObject gameObject in Objects())
        {
            string line = $"{gameObject.name} active={gameObject.activeSelf} position={gameObject.transform.position} scale={gameObject.transform.localScale}";
            // Two spaces are added per ancestor: Close, under ControlWindow under Header under
            // Window, gets six.
            for (Transform parent = gameObject.transform.parent; parent != null; parent = parent.parent)
            {
                line = "  " + line;
            }
            foreach (Component component in gameObject.GetComponents<Component>())
            {
                foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    object value = field.GetValue(component);
                    // Engine objects count only when the implicit bool says they are alive, so
                    // null and destroyed references are skipped. Other values show only if they
                    // are a string, an enum or a primitive, which leaves out null, arrays and
                    // lists.
                    if (value is Object engineObject ? engineObject : value is string || value is Enum || value?.GetType().IsPrimitive == true)
                    {
                        line += $" {component.GetType().Name}.{field.Name}={value}";
                    }
                }
            }
            Console.WriteLine(line);
        }
    }

    /// <summary>
    /// Destroy takes each root and its children out of the stub's object list, which every
    /// GameObject shares, so FindWithTag no longer returns this scene's objects.
    /// </summary>
    public void Dispose() => roots.ForEach(Object.Destroy);

    /// <summary>
    /// root =&gt; root uses Object's implicit bool, which drops destroyed roots.
    /// </summary>
    private IEnumerable<GameObject> Objects() => roots.Where(root => root).SelectMany(root => Descendants(root.transform));

    private static IEnumerable<GameObject> Descendants(Transform transform)
    {
        return transform.Cast<Transform>().SelectMany(Descendants).Prepend(transform.gameObject);
    }

    private GameObject Root(string name)
    {
        GameObject root = new GameObject(name);
        root.SetActive(false);
        roots.Add(root);
        return root;
    }

    private static T Add<T>(string name, GameObject parent) where T : Component, new()
    {
        GameObject gameObject = new GameObject(name);
        // Parenting before AddComponent keeps the new object under an inactive root, so its Awake
        // waits until activation. The other order would wake it at once as an active object
        // without a parent.
        gameObject.transform.SetParent(parent.transform);
        return gameObject.AddComponent<T>();
    }

    private static Button MakeButton(string name, GameObject parent, Action onClick)
    {
        Button button = Add<Button>(name, parent);
        // This Image is what Button.image returns and what the tests read sprites from.
        button.gameObject.AddComponent<Image>();
        // The lambda adapts the Action to a UnityAction.
        button.onClick.AddListener(() => onClick());
        return button;
    }

    /// <summary>
    /// The sprite has only a name, which the tests compare to tell sprites apart.
    /// </summary>
    private static Sprite Placeholder(string name) => new Sprite { name = name };
}
