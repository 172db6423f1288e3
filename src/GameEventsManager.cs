/*
 * A scene-wide singleton that creates the RequestEvents hub and exposes it to other scripts
 * through GameEventsManager.instance.
 */
using UnityEngine;

public class GameEventsManager : MonoBehaviour
{
    public RequestEvents requestEvents;

    public static GameEventsManager instance { get; private set; }

    private void Awake()
    {
        if (instance != null)
        {
            Debug.LogError("Found more than one manager");
        }
        instance = this;

        requestEvents = gameObject.AddComponent<RequestEvents>();
    }
}
