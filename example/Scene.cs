using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MissileBehaviours.Actions;
using MissileBehaviours.Controller;
using MissileBehaviours.Scene;
using MissileBehaviours.Triggers;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Unity's part, done in code: loads the scene's objects with their components and serialized
/// fields, runs frames and hands on the user's keys and clicks. The drone is one more room member.
/// </summary>
public class Scene
{
    public static readonly string[] functions = { "none", "drawing", "location", "addmarker", "removemarker", "videofocus" };
    static readonly string[] functionFields = { "noneButton", "drawingButton", "locationButton", "addmarkerButton", "removeMarkerButton", "videoFocusButton" };

    public readonly Sprite on = new Sprite { name = "on" }, off = new Sprite { name = "off" };
    public readonly Dictionary<string, Button> buttons = new();
    public readonly List<(string message, ISFSObject data)> received = new();
    public readonly Image[] presets = new Image[3];
    public Transform yawCircle;
    public TMP_Text speedText, speedUnits;
    public RectTransform bar;
    public GameObject menu, missile, target;
    public TrailRenderer trail;
    readonly SmartFox drone = new();

    // Loads the start objects and runs the frame in which the config comes in.
    public Scene()
    {
        Engine.Clear();
        WebServer.Start(DroneSettings.webServerUrl);
        Load("Start", go =>
        {
            go.AddComponent<AudioSource>();
            go.AddComponent<SoundManager>().Set("buttonClick", new AudioClip { name = "click" });
            go.AddComponent<SmartfoxManager>();
            go.AddComponent<RalveLixInputManager>();
            go.AddComponent<ConfigLoader>();
        });
        Engine.Frame();
        drone.AddEventListener(SFSEvent.PUBLIC_MESSAGE, e => received.Add(((string)e.Params["message"], (ISFSObject)e.Params["data"])));
        drone.Connect(DroneSettings.smartfoxHost, DroneSettings.smartfoxPort);
    }

    // Builds one object as a scene holds it: its components and fields are set before Awake.
    public static GameObject Load(string name, System.Action<GameObject> build)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        build(go);
        go.SetActive(true);
        return go;
    }

    GameObject LoadButton(string name)
    {
        return Load(name, go =>
        {
            go.AddComponent<RectTransform>();
            buttons[name] = go.AddComponent<Button>();
            go.AddComponent<Image>();
        });
    }

    public void LoadHud()
    {
        yawCircle = Load("YawCircle", go => { }).transform;
        Load("Compass", go => go.AddComponent<CompassDisplay>().Set("yawCircle", yawCircle));
        Load("Speed", go =>
        {
            speedText = go.AddComponent<TMP_Text>();
            speedUnits = go.AddComponent<TMP_Text>();
            go.AddComponent<SpeedDisplay>().Set("speedText", speedText).Set("speedUnits", speedUnits);
        });
        menu = Load("Menu", go =>
        {
            bar = go.AddComponent<RectTransform>();
            var selection = go.AddComponent<MouseFuntionSelection>().Set("MouseButton", LoadButton("menu").GetComponent<Button>()).Set("buttonBase", bar);
            for (int i = 0; i < functions.Length; i++)
                selection.Set(functionFields[i], LoadButton(functions[i]).AddComponent<ToggleButtonImage>().Set("onSprite", on).Set("offSprite", off));
        });
        Load("Presets", go =>
        {
            var controls = go.AddComponent<PresetControls>().Set("presetNormal", off).Set("presetSelected", on);
            for (int i = 0; i < 3; i++)
            {
                var button = LoadButton("preset" + (i + 1));
                presets[i] = button.GetComponent<Image>();
                controls.Set("p" + (i + 1) + "Rect", button.GetComponent<RectTransform>());
            }
        });
        Frames(1);
    }

    public void LoadMissile()
    {
        Load("Spawner", go => go.AddComponent<SpawnMissiles>());
        target = Load("Target", go => go.transform.position = new Vector3(0, 0, 200));
        missile = Load("Missile", go =>
        {
            go.AddComponent<MissileController>().Target = target.transform;
            go.AddComponent<DestroyMissile>().Set("triggers", new List<TriggerBase> { go.AddComponent<OnCollision>().Set("collisionMask", (LayerMask)(1 << 8)),
                go.AddComponent<OnDistanceToTarget>().Set("distance", 20f), go.AddComponent<OnTargetLost>() });
            trail = go.AddComponent<TrailRenderer>();
            go.AddComponent<ToggleTrails>();
        });
    }

    // Runs n frames, the keys down in the first; the drone takes what the room sent it.
    public void Frames(int n, params KeyCode[] keys)
    {
        for (int i = 0; i < n; i++)
        {
            Engine.Frame(i == 0 ? keys : new KeyCode[0]);
            drone.ProcessEvents();
        }
    }

    // A hidden button can't be clicked.
    public void Click(string button)
    {
        if (buttons[button].gameObject.activeSelf) buttons[button].onClick.Invoke();
        Frames(1);
    }

    // The drone sends a public message; each value is "true", "false" or a number.
    public void Say(string message, params string[] pairs)
    {
        var data = new SFSObject();
        foreach (string[] pair in pairs.Select(p => p.Split('=')))
        {
            if (bool.TryParse(pair[1], out bool flag)) data.PutBool(pair[0], flag);
            else data.PutFloat(pair[0], float.Parse(pair[1], CultureInfo.InvariantCulture));
        }
        drone.Send(new PublicMessageRequest(message, data));
        Frames(1);
    }

    public void Hit(int layer)
    {
        missile.SendMessage("OnCollisionEnter", new Collision { gameObject = new GameObject("Obstacle") { layer = layer } });
        Frames(1);
    }

    public void Lose()
    {
        Object.Destroy(target);
        Frames(1);
    }
}
