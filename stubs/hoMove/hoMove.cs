// Stand-in for the hoMove waypoint mover, written here from the game's calls: while moving and
// enabled it walks its object along its waypoints, looping, and at each waypoint sends
// StayForSomeTime to the object (no receiver is required).
using UnityEngine;

public class hoMove : MonoBehaviour
{
    public Transform[] waypoints;
    public float speed = 2;
    public bool moving = true;
    int next;

    public void Stop()
    {
        moving = false;
        next = 0;
    }

    public void Pause() => moving = false;

    public void Resume() => moving = true;

    void Update()
    {
        if (!moving || waypoints == null || waypoints.Length == 0) return;
        var target = waypoints[next].position;
        var toTarget = target - transform.position;
        var step = speed * Time.deltaTime;
        if (toTarget.magnitude > step)
        {
            transform.position += toTarget.normalized * step;
            return;
        }
        transform.position = target;
        next = (next + 1) % waypoints.Length;
        gameObject.SendMessage("StayForSomeTime");
    }
}
