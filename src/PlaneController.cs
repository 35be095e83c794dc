using UnityEngine;

public class PlaneController : MonoBehaviour
{
    public AudioSource engineAudioSource;

    public GUIText UPtext;

    public GUIText ringNotify;

    private GameLogic gameLogic;

    private void Start()
    {
        gameLogic = GameObject.Find("GameControl").GetComponent<GameLogic>();
    }

    /// <summary>
    /// A ring flown through is hidden and counted off; the finish is MissionCompletedScript's.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<MissionCompletedScript>() == null)
        {
            other.gameObject.SetActive(value: false);
            gameLogic.ringsRemaining--;
        }
    }
}
