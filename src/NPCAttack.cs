using UnityEngine;

// Every attack interval, while the player is within range, the enemy hurts the player.
public class NPCAttack : MonoBehaviour
{
    public static event System.Action<float> ConsumePlayerHealth;

    public Transform player;
    public float range = 10;
    public float damage = 1;
    public float attackInterval = 1;
    float sinceAttack;

    void Update()
    {
        if ((sinceAttack += Time.deltaTime) >= attackInterval && Vector3.Distance(transform.position, player.position) <= range)
        {
            sinceAttack = 0;
            ConsumePlayerHealth?.Invoke(damage);
        }
    }
}
