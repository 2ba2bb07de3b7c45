using UnityEngine;

// While held, a mini gun hits the nearest enemy in range every fire interval.
public class MiniGun_FireScript_Handler : MonoBehaviour
{
    public static event System.Action<GameObject> GunBulletsFired;
    public static event System.Action<int, int> SetYAxis;

    public float fireInterval = 0.2f;
    public float range = 30;
    public int aimMinY = -10;
    public int aimMaxY = 10;
    public int freeMinY = -40;
    public int freeMaxY = 80;
    bool firing;
    float sinceFired;

    /// <summary>
    /// Holding fire narrows the reported vertical range to aimMinY..aimMaxY, -10 to 10; releasing
    /// restores -40 to 80.
    /// </summary>
    public void fireButton_State(bool state)
    {
        firing = state;
        SetYAxis?.Invoke(state ? aimMinY : freeMinY, state ? aimMaxY : freeMaxY);
    }

    void Update()
    {
        // The timer counts only while firing and keeps its remainder across a release. Example:
        // with 0.1 s frames and a 0.2 s interval, a shot comes every second frame; the timer
        // resets even when no enemy is in range.
        if (firing && (sinceFired += Time.deltaTime) >= fireInterval)
        {
            sinceFired = 0;
            CharacterDamage enemy = CharacterDamage.Nearest(transform.position, range);
            if (enemy != null)
            {
                GunBulletsFired?.Invoke(enemy.gameObject);
            }
        }
    }
}
