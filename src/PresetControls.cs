/*
 * Shows three pilot presets as buttons, downloads their values, and for the main pilot sends the
 * chosen preset's speeds and limits to the room as a preset_change message. A preset can be chosen
 * with the buttons, the 1 to 3 keys, or the NorthButton event, which steps through 0, 1, 2 and
 * back to 0. Every local choice goes through SendPreset, which highlights one button and sends
 * only after presets has downloaded. OnReceivePreset highlights the button named by an incoming
 * message.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PresetControls : MonoBehaviour
{

    // Downloaded settings
    JSONObject presets;

    // Buttons
    [SerializeField] RectTransform p1Rect;
    [SerializeField] RectTransform p2Rect;
    [SerializeField] RectTransform p3Rect;

    // Cached components
    [SerializeField] Sprite presetNormal;
    [SerializeField] Sprite presetSelected;

    // Track which preset is currently selected
    int presetSelectedId;

    void Awake()
    {
        // Awake runs before Start, so while this leaves the object inactive, Start does not run
        // and no download or event hookup happens.
        gameObject.SetActive(ConfigLoader.presetsEnable);
    }

    // Start is called before the first frame update
    void Start()
    {
        SmartfoxManager.instance.presetChange += OnReceivePreset;
        RalveLixInputManager.NorthButton += OnNextPresetClicked;
        // The query text adds the mission id after the passcode string for the Presets endpoint.
        StartCoroutine(LoadPresets(DroneSettings.GetUrl("Presets", DroneSettings.passcodeStr+"&missionId=" + DroneSettings.missionData.missionId.ToString())));

        p1Rect.GetComponent<Button>().onClick.AddListener(OnPreset1Clicked);
        p2Rect.GetComponent<Button>().onClick.AddListener(OnPreset2Clicked);
        p3Rect.GetComponent<Button>().onClick.AddListener(OnPreset3Clicked);
    }

    private void OnDestroy()
    {
        SmartfoxManager.instance.presetChange -= OnReceivePreset;
        RalveLixInputManager.NorthButton -= OnNextPresetClicked;
    }

    // Update is called once per frame
    void Update()
    {
        // The number keys call the same handlers as the buttons, so observers are blocked here as
        // well.
        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            OnPreset1Clicked();
        }

        if (Input.GetKeyDown(KeyCode.Alpha2))
        {
            OnPreset2Clicked();
        }
        if (Input.GetKeyDown(KeyCode.Alpha3))
        {
            OnPreset3Clicked();
        }
    }

    /// <summary>
    /// On success, parses the body into presets and, for the main pilot only, sends preset 0 so the
    /// room starts on the first preset. On failure presets stays null, and SendPreset then updates
    /// only the highlight.
    /// </summary>
    IEnumerator LoadPresets(string url)
    {
        UnityEngine.Networking.UnityWebRequest uwr = UnityEngine.Networking.UnityWebRequest.Get(url);
        yield return uwr.SendWebRequest();
        Debug.Log("mission " + url);

        if (uwr.result == UnityEngine.Networking.UnityWebRequest.Result.Success)
        {
            presets = new JSONObject(uwr.downloadHandler.text);

            // don't manage presets if not the mainpilot
            if (DroneSettings.isMainPilot)
            {
                SendPreset(0);
            }
        }
        // Frees the request once the result has been read, whether or not it succeeded.
        uwr.Dispose();
    }

    /// <summary>
    /// Steps through the three presets with wrap-around, for example 2 goes to 0.
    /// </summary>
    void OnNextPresetClicked()
    {
        presetSelectedId++;
        if (presetSelectedId > 2)
        {
            presetSelectedId = 0;
        }
        SendPreset(presetSelectedId);
    }

    /** click methods */
    public void OnPreset1Clicked()
    {
        // Observers return before the click sound and the send.
        if (DroneSettings.isObserver)
        {
            return;
        }
        SoundManager.instance.PlayButtonClick();
        SendPreset(0);
    }

    public void OnPreset2Clicked()
    {
        if (DroneSettings.isObserver)
        {
            return;
        }
        SoundManager.instance.PlayButtonClick();
        SendPreset(1);
    }

    public void OnPreset3Clicked()
    {
        if (DroneSettings.isObserver)
        {
            return;
        }
        SoundManager.instance.PlayButtonClick();
        SendPreset(2);
    }


    /// <summary>
    /// Clears all three sprites and then highlights the one matching i. An i outside 0 to 2 leaves
    /// all three normal.
    /// </summary>
    void SendPreset(int i)
    {
        /* update buttons */
        presetSelectedId = i;
        p2Rect.GetComponent<Image>().sprite = presetNormal;
        p3Rect.GetComponent<Image>().sprite = presetNormal;
        p1Rect.GetComponent<Image>().sprite = presetNormal;
        switch (presetSelectedId)
        {
            case 0:
                p1Rect.GetComponent<Image>().sprite = presetSelected;
                break;
            case 1:
                p2Rect.GetComponent<Image>().sprite = presetSelected;
                break;
            case 2:
                p3Rect.GetComponent<Image>().sprite = presetSelected;
                break;
        }

        /* send preset change to users, set up drone settings */
        if (presets != null)
        {
            var sfso = new Sfs2X.Entities.Data.SFSObject();
            sfso.PutUtfString("pilot_preset_name", presets["info"][i]["pilot_preset_name"].str);
            sfso.PutInt("left_right_speed", (int)presets["info"][i]["left_right_speed"].n);
            sfso.PutInt("up_down_speed", (int)presets["info"][i]["up_down_speed"].n);
            sfso.PutInt("forward_backward_speed", (int)presets["info"][i]["forward_backward_speed"].n);
            sfso.PutInt("minimum_threshold", (int)presets["info"][i]["minimum_threshold"].n);
            sfso.PutInt("rotation_speed", (int)presets["info"][i]["rotation_speed"].n);
            sfso.PutInt("drone_max_speeds", (int)presets["info"][i]["drone_max_speeds"].n);
            sfso.PutInt("dead_zones", (int)presets["info"][i]["dead_zones"].n);
            sfso.PutInt("index", i);

            SmartfoxManager.instance.SendPublicMessage("preset_change", sfso);
            Debug.Log("preset_change");
        }


    }

    /// <summary>
    /// Only the highlight changes here. presetSelectedId is not updated, so a later NorthButton
    /// press steps on from this client's own last choice.
    /// </summary>
    public void OnReceivePreset(Sfs2X.Entities.Data.ISFSObject sfso)
    {
        int index = sfso.GetInt("index");
        p1Rect.GetComponent<Image>().sprite = presetNormal;
        p2Rect.GetComponent<Image>().sprite = presetNormal;
        p3Rect.GetComponent<Image>().sprite = presetNormal;
        if (index == 0)
        {
            p1Rect.GetComponent<Image>().sprite = presetSelected;

        }
        else if (index == 1)
        {
            p2Rect.GetComponent<Image>().sprite = presetSelected;
        }
        else if (index == 2)
        {
            p3Rect.GetComponent<Image>().sprite = presetSelected;
        }
    }
}
