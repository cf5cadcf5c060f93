/// <summary>
/// Mini-game of TPS: its progress bar fills, then TPS.DataTransfered_Completly runs.
/// </summary>
public class DataTransferScript : ProgressMiniGame
{
    public void StartDataTransfering()
    {
        StartProgress(myTps.DataTransfered_Completly);
    }
}
