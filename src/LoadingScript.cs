/*
 * Requests a load of the "city plane" scene from Update, so the load starts as soon as frames run.
 */
using UnityEngine;

public class LoadingScript : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
        loading();
    }

    private void loading()
    {
        Application.LoadLevel("city plane");
    }
}
