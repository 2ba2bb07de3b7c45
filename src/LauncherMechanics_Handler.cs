using UnityEngine;

/// <summary>
/// Fires a homing missile at the nearest enemy within range, then turns the rocket button off for
/// reloadTime seconds.
/// </summary>
public class LauncherMechanics_Handler : MonoBehaviour
{
    public static event System.Action<bool> SetRocketButton;

    public GameObject missile;
    public float range = 60;
    public float reloadTime = 3;

    public void rocketLauncher_Clicked()
    {
        CharacterDamage enemy = CharacterDamage.Nearest(transform.position, range);
        // With no enemy in range, nothing is fired and the button is left as it was.
        if (enemy != null)
        {
            GameObject launched = Instantiate(missile, transform.position, transform.rotation);
            launched.GetComponent<HomingMissile_Launcher>().target = enemy.gameObject;
            launched.SetActive(true);
            SetRocketButton?.Invoke(false);
            // Reloaded is called by name after the delay and turns the button back on.
            Invoke("Reloaded", reloadTime);
        }
    }

    void Reloaded()
    {
        SetRocketButton?.Invoke(true);
    }
}
