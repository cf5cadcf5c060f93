/// <summary>
/// Mini-game of TPS: its progress bar fills, then TPS.CameraDisabled_Completly runs.
/// </summary>
public class CameraDisbleScript : ProgressMiniGame
{
    public void StartCameraDisabling()
    {
        StartProgress(myTps.CameraDisabled_Completly);
    }
}
