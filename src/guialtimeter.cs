using UnityEngine;

/// <summary>
/// Shows the plane's altitude on the HUD while enabled.
/// </summary>
public class guialtimeter : MonoBehaviour
{
    public AltitudeCalculateScript altitude;

    private void OnGUI()
    {
        GUI.Label(new Rect(20f, 30f, 200f, 24f), "ALT: " + altitude.Altitude + " m");
    }
}
