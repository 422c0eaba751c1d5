using System;
using UnityEngine;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;

/// <summary>
/// Connects to the SmartFox room and turns the room's public messages into the events the HUD
/// listens to.
/// </summary>
public class SmartfoxManager : MonoBehaviour
{
    public static SmartfoxManager instance;

    public static event Action<float, float, float, int> screenAngle;
    public static event Action<float, int> droneSpeed;
    public static event Action OnUnitsChanged;
    public event Action<ISFSObject> presetChange;

    SmartFox sfs;

    void Awake()
    {
        instance = this;
        sfs = new SmartFox();
        sfs.AddEventListener(SFSEvent.PUBLIC_MESSAGE, OnPublicMessage);
        sfs.Connect(DroneSettings.smartfoxHost, DroneSettings.smartfoxPort);
    }

    void Update()
    {
        sfs.ProcessEvents();
    }

    public void SendPublicMessage(string message, ISFSObject data)
    {
        sfs.Send(new PublicMessageRequest(message, data));
    }

    void OnPublicMessage(BaseEvent evt)
    {
        ISFSObject data = (ISFSObject)evt.Params["data"];
        int roomId = ((Room)evt.Params["room"]).Id;
        switch ((string)evt.Params["message"])
        {
            case "preset_change":
                presetChange?.Invoke(data);
                break;
            case "drone_speed":
                droneSpeed?.Invoke(data.GetFloat("speed"), roomId);
                break;
            case "screen_angle":
                screenAngle?.Invoke(data.GetFloat("x"), data.GetFloat("y"), data.GetFloat("z"), roomId);
                break;
            case "units_change":
                DroneSettings.isMetricUnits = data.GetBool("metric");
                OnUnitsChanged?.Invoke();
                break;
        }
    }
}
