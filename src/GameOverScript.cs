using System.Collections;
using UnityEngine;
/// <summary>
/// The mission screens of a level: mission failed and mission complete.
/// </summary>
public class GameOverScript : MonoBehaviour
{
    public GameObject missionFailed_UI;    // panel shown when the mission fails
    public GameObject missionComplete_UI;  // panel shown when the mission is successful

    /// <summary>
    /// Ends the game at once, so that enemies stop reacting, and shows the failed panel after the delay.
    /// </summary>
    public void MissionFailed(float delay)
    {
        GameConstants.isGameOver = true;
        StartCoroutine(ShowMissionFailed(delay));
    }
    IEnumerator ShowMissionFailed(float delay)
    {
        yield return new WaitForSeconds(delay);
        missionFailed_UI.SetActive(true);
    }
    /// <summary>
    /// Shows the complete panel and unlocks the next level, which the main menu reads (never past 10).
    /// </summary>
    public void MissionSuccessful()
    {
        missionComplete_UI.SetActive(true);
        int nextLevel = GameConstants.LevelNo < 10 ? GameConstants.LevelNo + 1 : 10;
        if (PlayerPrefs.GetInt("unlocklevel") < nextLevel)
        {
            PlayerPrefs.SetInt("unlocklevel", nextLevel);
            PlayerPrefs.Save();
        }
    }
    // Waits 1.5 seconds, as Enemy.CallMissionComplete does.
    public IEnumerator Calling_MissionSuccessful()
    {
        yield return new WaitForSeconds(1.5f);
        MissionSuccessful();
    }
}
