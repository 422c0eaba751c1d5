/*
 * Lets a pilot choose one of six mouse modes from a row of toggle buttons that slides open and
 * shut, and exposes the chosen mode to other code through static queries. The mode is kept in a
 * static int, so all instances share it and the last button pressed sets it. Start links each mode
 * number to its button by index, hides the modes the configuration does not allow, wires each
 * button to set the mode and refresh the toggles, and leaves the row collapsed. For observers it
 * resets the mode to none and disables the whole object.
 */
using UnityEngine;
using UnityEngine.UI;

public class MouseFuntionSelection : MonoBehaviour
{
    /// <summary>
    /// These values also index the buttons array, so they must stay 0 to 5 with no gaps to match
    /// the six slots filled in Start.
    /// </summary>
    private const int None = 0;
    private const int Drawing = 1;
    private const int Location = 2;
    private const int AddMarker = 3;
    private const int RemoveMarker = 4;
    private const int VideoFocus = 5;

    public static bool isVideoFocusSettingEnable = false;

    [SerializeField] Button MouseButton;
    [SerializeField] RectTransform buttonBase;

    [SerializeField] ToggleButtonImage noneButton;
    [SerializeField] ToggleButtonImage drawingButton;
    [SerializeField] ToggleButtonImage locationButton;
    [SerializeField] ToggleButtonImage addmarkerButton;
    [SerializeField] ToggleButtonImage removeMarkerButton;
    [SerializeField] ToggleButtonImage videoFocusButton;
    ToggleButtonImage[] buttons;

    static int state; // can be none(0), drawing(1), location(2), custom waypoint addmarker(3), custom waypoint removemarker(4), or video focus(5)

    public static bool isDrawingActive()
    {
        return state == Drawing;
    }

    public static bool isLocationActive()
    {
        return state == Location;
    }

    public static bool isAddMakerActive()
    {
        return state == AddMarker;
    }

    public static bool isRemoveMakerActive()
    {
        return state == RemoveMarker;
    }

    public static bool isVideoFocusActive()
    {
        return state == VideoFocus;
    }

    bool isExpanded = false;

    // Start is called before the first frame update
    void Start()
    {
        // Reset here, observers too, so a value left by an earlier instance does not carry over.
        state = None;
        if (DroneSettings.userType == UserType.OBSERVER || DroneSettings.userType == UserType.PUBLIC_OBSERVER)
        {
            // disable function selection buttons
            gameObject.SetActive(false);
            return;
        }

        // Slot order follows the mode constants, which lets UpdateButtons compare each index with
        // state.
        buttons = new ToggleButtonImage[6];
        buttons[None] = noneButton;
        buttons[Drawing] = drawingButton;
        buttons[Location] = locationButton;
        buttons[AddMarker] = addmarkerButton;
        buttons[RemoveMarker] = removeMarkerButton;
        buttons[VideoFocus] = videoFocusButton;

        // Video focus stays hidden unless the config search below finds a videofocus entry.
        videoFocusButton.gameObject.SetActive(false);

        // Location and both marker modes appear only in pro builds; their listeners are still
        // added below.
        if (!ConfigLoader.IsPro)
        {
            locationButton.gameObject.SetActive(false);
            addmarkerButton.gameObject.SetActive(false);
            removeMarkerButton.gameObject.SetActive(false);
        }

        MouseButton.onClick.AddListener(OnMouseButtonClick);
        // Every handler writes the shared mode and then refreshes all toggles, so only the pressed
        // button shows as on.
        noneButton.GetComponent<Button>().onClick.AddListener(() => { state = None; UpdateButtons(); });
        drawingButton.GetComponent<Button>().onClick.AddListener(() => { state = Drawing; UpdateButtons(); });
        locationButton.GetComponent<Button>().onClick.AddListener(() => { state = Location; UpdateButtons(); });
        addmarkerButton.GetComponent<Button>().onClick.AddListener(() => { state = AddMarker; UpdateButtons(); });
        removeMarkerButton.GetComponent<Button>().onClick.AddListener(() => { state = RemoveMarker; UpdateButtons(); });
        videoFocusButton.GetComponent<Button>().onClick.AddListener(() => { state = VideoFocus; UpdateButtons(); });

        // Walks the entries keyed settings, then general, then their elements, looking for the key
        // videofocus; only its presence counts, not its value. If the config is not loaded or the
        // build is not pro, the button stays hidden.
        if (ConfigLoader.init)
        {
            if (ConfigLoader.IsPro)
            {
                JSONObject config = ConfigLoader.GetSettings();
                for (int i = 0; i < config.Count; i++)
                {
                    if (config[i]["key"].str == "settings")
                    {
                        JSONObject settings = config[i]["elements"];
                        for(int j = 0; j < settings.Count; j++)
                        {
                            if(settings[j]["key"].str == "general")
                            {
                                JSONObject elements = settings[j]["elements"];
                                for(int k = 0; k < elements.Count; k++)
                                {
                                    if (elements[k]["key"].str == "videofocus")
                                    {
                                        videoFocusButton.gameObject.SetActive(true);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        UpdateButtons();
        // Starts closed at width 0 and height 45, the same size OnMouseButtonClick uses as its
        // closed target.
        buttonBase.sizeDelta = new Vector2(0, 45);
    }

    void OnMouseButtonClick()
    {
        Debug.Log("mouse button clicked");
        // Each click flips isExpanded, so clicks alternate between the open and closed targets.
        isExpanded = !isExpanded;
        if (isExpanded)
        {
            // Tweens for half a second from the current sizeDelta to 250 wide, so a click during a
            // tween starts from the width shown at that moment.
            LeanTween.value(buttonBase.gameObject, buttonBase.sizeDelta, new Vector2(250, 45), 0.5f).setOnUpdate((Vector2 val) =>
            {
                buttonBase.sizeDelta = val;
            });
        }
        else
        {
            LeanTween.value(buttonBase.gameObject, buttonBase.sizeDelta, new Vector2(0, 45), 0.5f).setOnUpdate((Vector2 val) =>
            {
                buttonBase.sizeDelta = val;
            });
        }
    }

    /// <summary>
    /// Sets on only the button whose index equals state; with state 0 the none button is the lit
    /// one.
    /// </summary>
    void UpdateButtons()
    {
        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].isOn = state == i;
        }
    }
}
