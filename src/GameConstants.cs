/*
 * Static flags and settings shared between scripts without references: EnemyRayCast sets
 * goingToShoot and stopFiring, which every Enemy polls each frame.
 */
using UnityEngine;
/// <summary>
/// GameConstants
/// </summary>
public class GameConstants : MonoBehaviour //static variable is usefull for program to perform execption and debug.
{
    public static bool isGameStart;
    public static bool isGameOver;
    public static bool isGamePause;
    public static bool isLevelComplete;
    public static bool isPlayerKilled;
    public static bool isPlayerVisible;
    public static bool isEnemyAlerted;
    public static bool isAgentKilled;
    public static bool isCivilianKilled;
    public static bool goingToShoot;
    public static bool stopFiring;
    /// <summary>
    /// FPS.SetKills reads level tables at LevelNo-1, so level 1 uses element 0.
    /// </summary>
    public static int LevelNo=1;
    /// <summary>
    /// Must match an FPS.Awake case exactly, or firstWeapon keeps its assigned value.
    /// </summary>
    public static string weaponName="M1911";
    public static int weaponIndex;
    public static bool visiable;
    public static bool goToMainMenu;
    public static bool goToHome=true;

}
