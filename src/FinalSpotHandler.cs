/// <summary>
/// Reaching the final spot raises the static LevelCompleteHandler event.
/// </summary>
public class FinalSpotHandler : MissionSpot
{
    public static event System.Action LevelCompleteHandler;

    protected override void Reached()
    {
        LevelCompleteHandler?.Invoke();
    }
}
