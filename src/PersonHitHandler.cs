/// <summary>
/// Reaching this spot raises its own static ShowLevelObjective event.
/// </summary>
public class PersonHitHandler : MissionSpot
{
    public static event System.Action ShowLevelObjective;

    protected override void Reached()
    {
        ShowLevelObjective?.Invoke();
    }
}
