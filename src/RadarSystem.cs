using UnityEngine;

/// <summary>
/// The HUD radar; Gui turns it on and off.
/// </summary>
public class RadarSystem : MonoBehaviour
{
}
