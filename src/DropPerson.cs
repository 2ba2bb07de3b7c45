/// <summary>
/// Reaching the drop spot raises OnDropingPosition, which TriosLevelHandler listens to.
/// </summary>
public class DropPerson : MissionSpot
{
    public static event System.Action OnDropingPosition;

    protected override void Reached()
    {
        OnDropingPosition?.Invoke();
    }
}
