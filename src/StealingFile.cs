/// <summary>
/// Mini-game of TPS: its progress bar fills, then TPS.fileStolen_Completly runs.
/// </summary>
public class StealingFile : ProgressMiniGame
{
    public void StartFilesStealing()
    {
        StartProgress(myTps.fileStolen_Completly);
    }
}
