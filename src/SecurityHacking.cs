/// <summary>
/// Mini-game of TPS: its progress bar fills, then TPS.SecurityIsHacked_Completly runs.
/// </summary>
public class SecurityHacking : ProgressMiniGame
{
    public void StartSecuritHacking()
    {
        StartProgress(myTps.SecurityIsHacked_Completly);
    }
}
