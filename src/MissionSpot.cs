using UnityEngine;

// A spot in a level: when the player's collider enters it, it hides and reports once.
public abstract class MissionSpot : MonoBehaviour
{
    protected abstract void Reached();

    protected void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            gameObject.SetActive(false);
            Reached();
        }
    }
}
