using UnityEngine;

/// <summary>
/// Start of a route: holds the route's stops in order and makes one of them active at a time, and
/// counts down the level's time limit.
/// </summary>
public class StartPointScript : MonoBehaviour {

    public GameObject camera;
    public GameObject canvas;
    public GameObject bus;

    public BusStopScript[] busStops;

    // The level's time limit, in seconds.
    public float levelTime;

    float startTime;

    void Start()
    {
        startTime = Time.time;
        for (int i = 0; i < busStops.Length; i++)
        {
            busStops[i].startPoint = gameObject;
            busStops[i].id = i;
        }
        // BusStopScript.Start deactivates its own area and the order of Starts is not fixed, so
        // the first stop is made active once every Start has run.
        Invoke("ActivateFirstStop", 0f);
    }

    void ActivateFirstStop()
    {
        ActivateStop(0);
    }

    void ActivateStop(int id)
    {
        if (id >= busStops.Length)
            return;
        busStops[id].area.Activate();
        busStops[id].EnableAnimation();
    }

    public float getRemainingTime()
    {
        return Mathf.Max(0f, levelTime - (Time.time - startTime));
    }

    /// <summary>
    /// Called once the bus has stopped at the stop: closes its area and makes the next stop active.
    /// </summary>
    public void NextStop(BusStopScript stop, BusStopAreaScript area)
    {
        area.Deactivate();
        ActivateStop(stop.id + 1);
    }
}
