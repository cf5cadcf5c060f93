using UnityEngine;
/// <summary>
/// The lock's difficulty: how many pins the pick must set.
/// </summary>
public class DifficultyManagerScript : MonoBehaviour
{
    public LockPinScript lockPinScript;
    public int newbiePins = 3;

    public void SetDifficulty(string difficulty)
    {
        if (difficulty == "Newbie")
        {
            lockPinScript.pinsToSet = newbiePins;
        }
    }
}
