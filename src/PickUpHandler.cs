/// <summary>
/// Reaching this pick-up spot raises the static OnPickingPosition event.
/// </summary>
public class PickUpHandler : MissionSpot
{
    public static event System.Action OnPickingPosition;

    protected override void Reached()
    {
        OnPickingPosition?.Invoke();
    }
}
