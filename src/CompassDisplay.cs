/*
 * Turns the yaw value from SmartfoxManager.screenAngle into a Z-axis rotation of yawCircle, easing
 * toward the newest reading each frame while subscribed between Start and OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class CompassDisplay : MonoBehaviour
{
    [SerializeField] private Transform yawCircle;

    private Quaternion targetRotation = Quaternion.identity;

    private void Start()
    {
        SmartfoxManager.screenAngle += UpdateRotation;
    }

    private void OnDestroy()
    {
        SmartfoxManager.screenAngle -= UpdateRotation;
    }

    private void Update()
    {
        // Moves a fifth of the remaining angle each frame, so the ease speed depends on frame
        // rate.
        yawCircle.localRotation = Quaternion.Slerp(yawCircle.localRotation, targetRotation, 0.2f);
    }

    public void UpdateRotation(float x, float y, float z, int roomId)
    {
        targetRotation = Quaternion.Euler(0, 0, y);
    }
}
