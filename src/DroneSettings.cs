public enum UserType { PILOT, OBSERVER, PUBLIC_OBSERVER }

public class MissionData
{
    public int missionId;
}

/// <summary>
/// Who this client's user is, the mission, and where the servers are.
/// </summary>
public static class DroneSettings
{
    // Settings of the servers: both are on this machine.
    public static string webServerUrl = "http://127.0.0.1:5080/";
    public static string smartfoxHost = "127.0.0.1";
    public static int smartfoxPort = 9933;

    public static UserType userType;
    public static bool isObserver => userType == UserType.OBSERVER || userType == UserType.PUBLIC_OBSERVER;
    public static bool isMainPilot;
    public static bool isMetricUnits;
    public static string passcodeStr;
    public static MissionData missionData = new MissionData();

    public static string GetUrl(string name, string query)
    {
        return webServerUrl + name + "?passcode=" + query;
    }
}
