using UnityEngine;

// Three people to carry: each pick-up spot comes on after the person before is dropped.
public class TriosLevelHandler : MonoBehaviour
{
    public static event System.Action ShowLevelObjective;
    public static event System.Action OnExitPickingPosition;
    public static event System.Action<Transform> SetPickUpPosition;

    public GameObject[] pickUpSpots;
    public GameObject dropSpot;
    int current;

    /// <summary>
    /// Listens for drops only while enabled; disabling unsubscribes, so a disabled or destroyed
    /// handler is not called.
    /// </summary>
    void OnEnable()
    {
        DropPerson.OnDropingPosition += OnDropingPosition;
    }

    void OnDisable()
    {
        DropPerson.OnDropingPosition -= OnDropingPosition;
    }

    void Start()
    {
        pickUpSpots[0].SetActive(true);
        SetPickUpPosition?.Invoke(pickUpSpots[0].transform);
    }

    void OnDropingPosition()
    {
        OnExitPickingPosition?.Invoke();
        // Example with three spots: the first drop makes current 1 and shows spot two, the second
        // shows spot three, and the third makes current 3 and shows nothing more;
        // OnExitPickingPosition is raised on every drop.
        if (++current < pickUpSpots.Length)
        {
            // The drop spot hides itself when reached, so it is turned back on for the next
            // person.
            dropSpot.SetActive(true);
            pickUpSpots[current].SetActive(true);
            SetPickUpPosition?.Invoke(pickUpSpots[current].transform);
            ShowLevelObjective?.Invoke();
        }
    }
}
