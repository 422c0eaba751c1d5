/*
 * Shows the drone speed from SmartfoxManager.droneSpeed as a whole number with an MPH or KPH
 * label. The label is set once at Start and again whenever OnUnitsChanged fires.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class SpeedDisplay : MonoBehaviour
{
    [SerializeField] TMP_Text speedText;
    [SerializeField] TMP_Text speedUnits;

    private void Start()
    {
        SmartfoxManager.droneSpeed += UpdateSpeed;
        SmartfoxManager.OnUnitsChanged += UnitsChanged;
        UnitsChanged();
    }

    private void OnDestroy()
    {
        SmartfoxManager.droneSpeed -= UpdateSpeed;
        SmartfoxManager.OnUnitsChanged -= UnitsChanged;
    }

    public void UpdateSpeed(float speed, int roomId)
    {
        if (DroneSettings.isMetricUnits)
        {
            // The incoming speed is treated as miles per hour. For example, 10 becomes 16.09 and
            // is shown as 16, because the cast truncates.
            speed *= 1.60934f;
        }
        speedText.text = "" + (int)speed;
    }

    void UnitsChanged()
    {
        if (DroneSettings.isMetricUnits)
        {
            speedUnits.text = "KPH";
        }
        else
        {
            speedUnits.text = "MPH";
        }
    }
}
