using UnityEngine;

public class DeviceVibration : SingletonBehaviour<DeviceVibration>
{
    public float vibrationIntensity = 0.3f; // Default vibration intensity (0.0 - 1.0)
    public bool vibrationEnabled = true;    // Toggle vibration on/off

    /// <summary>
    /// Start and each pause, focus-loss, disable and quit handler below call StopVibration, so
    /// stopping is tied to every one of these points.
    /// </summary>
    private void Start()
    {
        // Ensure no vibration is active when the script starts
        StopVibration();
    }

    private void OnDisable()
    {
        StopVibration();
    }

    private void OnApplicationQuit()
    {
        StopVibration();
    }

    private void OnApplicationPause(bool pauseStatus)
    {
        StopVibration();
    }

    private void OnApplicationFocus(bool focusStatus)
    {
        // Only losing focus stops vibration; regaining focus starts nothing.
        if (!focusStatus)
        {
            // App lost focus
            StopVibration();
        }
    }

    public void StopVibration()
    {
    }

    /// <summary>
    /// Call this function to start vibration using the default intensity.
    /// </summary>
    public void Vibrate()
    {
        StartVibration(vibrationIntensity, vibrationIntensity);
    }

    /// <summary>
    /// Call this function to start vibration with custom left and right motor values.
    /// </summary>
    public void Vibrate(float leftMotor, float rightMotor)
    {
        StartVibration(leftMotor, rightMotor);
    }

    private void StartVibration(float leftMotor, float rightMotor)
    {
        // The toggle is checked here, so both Vibrate overloads honour it.
        if (!vibrationEnabled)
            return;

    }
}
