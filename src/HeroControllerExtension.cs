/*
 * Holds the robot's health and relays its events: damage and healing go through AddHealth, which
 * clamps the health and reports it as a fraction, while picking up and landing raise their own
 * static events.
 */
using UnityEngine;

public class HeroControllerExtension : MonoBehaviour
{
    public static event System.Action<float> NormalizedHealthLeft;
    public static event System.Action SwitchPersons;
    public static event System.Action HasPickedUpPerson;
    public static event System.Action OnLandingEffect;

    public float maxHealth = 100;
    public float health = 100;
    public GameObject miniGun;
    public GameObject miniGun2;
    public GameObject rocketLauncher;

    public void ApplyDamage(float amount)
    {
        AddHealth(-amount);
    }

    public void AddHealth(float amount)
    {
        // Example: with maxHealth 100 and health 10, ApplyDamage(30) gives 0 and reports 0;
        // healing past maxHealth stops at 100 and reports 1.
        health = System.Math.Clamp(health + amount, 0, maxHealth);
        NormalizedHealthLeft?.Invoke(health / maxHealth);
    }

    public void ShowWeaponary()
    {
        miniGun.SetActive(true);
        miniGun2.SetActive(true);
        rocketLauncher.SetActive(true);
    }

    public void PersonPickedUp()
    {
        // SwitchPersons is raised before HasPickedUpPerson.
        SwitchPersons?.Invoke();
        HasPickedUpPerson?.Invoke();
    }

    public void Landed()
    {
        OnLandingEffect?.Invoke();
    }
}
