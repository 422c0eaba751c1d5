using System;
using UnityEngine;

/// <summary>
/// Turns the gamepad's buttons into events.
/// </summary>
public class RalveLixInputManager : MonoBehaviour
{
    public static event Action NorthButton;

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.JoystickButton3))
        {
            NorthButton?.Invoke();
        }
    }
}
