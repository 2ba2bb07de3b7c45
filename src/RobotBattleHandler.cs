using UnityEngine;

// Its children are the enemy robots, which come on when the player arrives.
public class RobotBattleHandler : MonoBehaviour
{
    public static event System.Action<int> SetEnemiesToKill;
    public static event System.Action ShowLevelObjective;
    bool started;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player") && !started)
        {
            started = true;
            for (int i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).gameObject.SetActive(true);
            }
            SetEnemiesToKill?.Invoke(transform.childCount);
            ShowLevelObjective?.Invoke();
        }
    }
}
