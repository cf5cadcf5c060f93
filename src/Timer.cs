using UnityEngine;
/// <summary>
/// Timer counts game time while it is started. Toggle() is true once each time the duration
/// has passed, and then it counts the next period (EnemyFiring clones it from the "fireTimer" object).
/// </summary>
public class Timer : MonoBehaviour
{
    float timeDuration;   // length of one period
    float elapsedTime;    // time counted in the current period
    bool isRunning;       // counting or not
    bool isToggled;       // a period has passed since the last Toggle()

    public void SetTimeDuration(float duration)
    {
        timeDuration = duration;
    }
    // Starting a running timer keeps its count, because Enemy calls this every frame while firing.
    public void StartTimer()
    {
        isRunning = true;
    }
    public void Stop()
    {
        isRunning = false;
        isToggled = false;
        elapsedTime = 0;
    }
    public bool Toggle()
    {
        bool toggled = isToggled;
        isToggled = false;
        return toggled;
    }
    void Update()
    {
        if (!isRunning)
        {
            return;
        }
        elapsedTime += Time.deltaTime;
        if (elapsedTime >= timeDuration)
        {
            elapsedTime -= timeDuration;
            isToggled = true;
        }
    }
}
