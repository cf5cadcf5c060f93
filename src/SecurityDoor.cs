/// <summary>
/// Mini-game of TPS: its progress bar fills, then TPS.DoorIsHacked runs.
/// </summary>
public class SecurityDoor : ProgressMiniGame
{
    public void SecurityDoor_Hacking()
    {
        StartProgress(myTps.DoorIsHacked);
    }
}
