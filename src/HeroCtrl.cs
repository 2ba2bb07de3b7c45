using UnityEngine;

// The robot's controller: walks by the joystick's axes, flies, fights and carries a person.
public class HeroCtrl : MonoBehaviour
{
    public static event System.Action RobotFlyingStopped;

    public float h;
    public float v;
    public bool doFly;
    public bool doCombat;
    public float speed = 5;
    public GameObject weaponInHand;
    bool flying;
    bool carrying;
    bool lastCombat;

    void Update()
    {
        transform.position = transform.position + new Vector3(h, 0, v) * (speed * Time.deltaTime);
        // doCombat is a pulse: each turn to true toggles the stance once.
        if (doCombat != lastCombat && (lastCombat = doCombat))
        {
            weaponInHand.SetActive(!weaponInHand.activeSelf);
        }
    }

    public bool PlayerState()
    {
        return flying;
    }

    public void StartFlying()
    {
        flying = true;
    }

    public void StopFlying()
    {
        if (flying)
        {
            flying = false;
            RobotFlyingStopped?.Invoke();
            GetComponent<HeroControllerExtension>().Landed();
        }
    }

    public void PickUpPerson()
    {
        if (!carrying)
        {
            carrying = true;
            GetComponent<HeroControllerExtension>().PersonPickedUp();
        }
    }

    public void GotoNormalMode()
    {
        carrying = false;
    }
}
