/// <summary>
/// Mini-game of TPS: its progress bar fills, then TPS.Bomb_is_Deffused runs.
/// </summary>
public class BombDiffusionScript : ProgressMiniGame
{
    public void StartBombDeffusing()
    {
        StartProgress(myTps.Bomb_is_Deffused);
    }
}
