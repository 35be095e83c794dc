using UnityEngine;

namespace PlaneParking
{
    /// <summary>
    /// The chosen environment, kept in PlayerPrefs between runs.
    /// </summary>
    public class Global
    {
        public static int currentEnvironmentPrefabNum;

        public static int getCurrentEnvironmentPrefabNum()
        {
            return PlayerPrefs.GetInt("CurrentEnvironmentPrefabNum");
        }

        public static void setCurrentEnvironmentPrefabNum(int value)
        {
            PlayerPrefs.SetInt("CurrentEnvironmentPrefabNum", value);
        }
    }
}
