/*
 * Enemy health: ApplyDamage lowers hitPoints and, at zero or below, reports EnemyKilled and
 * destroys the object; Nearest finds the closest enemy for the weapons.
 */
using System.Linq;
using UnityEngine;

public class CharacterDamage : MonoBehaviour
{
    public static event System.Action EnemyKilled;

    public float hitPoints = 20;
    bool dead;

    public void ApplyDamage(float damage, Vector3 attackDir, Vector3 attackerPos, Transform attacker, bool isPlayer, bool isExplosion)
    {
        hitPoints -= damage;
        // The dead flag stops a second lethal hit, landing before destruction takes effect, from
        // counting the kill twice.
        if (hitPoints <= 0 && !dead)
        {
            dead = true;
            EnemyKilled?.Invoke();
            Destroy(gameObject);
        }
    }

    // The live enemy nearest to a point within range, or null.
    public static CharacterDamage Nearest(Vector3 from, float range)
    {
        return FindObjectsOfType<CharacterDamage>().Where(e => Vector3.Distance(from, e.transform.position) <= range)
            .OrderBy(e => Vector3.Distance(from, e.transform.position)).FirstOrDefault();
    }
}
