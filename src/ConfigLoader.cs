using System.Collections;
using UnityEngine;

/// <summary>
/// Downloads the config once; the menu and the presets read what it sets.
/// </summary>
public class ConfigLoader : MonoBehaviour
{
    public static bool init;
    public static bool IsPro;
    public static bool presetsEnable;
    static JSONObject settings;

    public static JSONObject GetSettings()
    {
        return settings;
    }

    void Start()
    {
        StartCoroutine(LoadConfig(DroneSettings.GetUrl("Config", DroneSettings.passcodeStr)));
    }

    IEnumerator LoadConfig(string url)
    {
        UnityEngine.Networking.UnityWebRequest uwr = UnityEngine.Networking.UnityWebRequest.Get(url);
        yield return uwr.SendWebRequest();

        if (uwr.result == UnityEngine.Networking.UnityWebRequest.Result.Success)
        {
            JSONObject config = new JSONObject(uwr.downloadHandler.text);
            IsPro = config["pro"].b;
            presetsEnable = config["presets"].b;
            settings = config["settings"];
            init = true;
        }
        uwr.Dispose();
    }
}
