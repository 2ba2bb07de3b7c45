/*
 * Swaps the waiting person for the one held under the robot, and hides the held one again on
 * request.
 */
using UnityEngine;

public class PersonSwitchingHandler : MonoBehaviour
{
    public GameObject waitingPerson;
    public GameObject personInHand;

    public void SwitchPersons()
    {
        waitingPerson.SetActive(false);
        personInHand.SetActive(true);
    }

    public void HidePersonInHand()
    {
        personInHand.SetActive(false);
    }
}
