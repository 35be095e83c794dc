using UnityEngine;

public class GlovalScript
{
    private static bool soundOff;

    // Turning sound off mutes the whole game; turning it on again restores the volume.
    public static bool soundTurnOffFlag
    {
        get { return soundOff; }
        set
        {
            soundOff = value;
            AudioListener.volume = value ? 0f : 1f;
        }
    }
}
