/*
 * Flies straight toward its target each frame and raises RocketFired on arrival; if the target is
 * gone, it destroys itself.
 */
using UnityEngine;

public class HomingMissile_Launcher : MonoBehaviour
{
    public static event System.Action<GameObject, HomingMissile_Launcher> RocketFired;

    public GameObject target;
    public float speed = 40;
    bool hit;

    void Update()
    {
        if (target == null)
        {
            DestroyGameobject();
            return;
        }
        transform.position = Vector3.MoveTowards(transform.position, target.transform.position, speed * Time.deltaTime);
        // MoveTowards lands exactly on the target once it is within one step, so exact equality
        // works; the hit flag keeps the report to one.
        if (transform.position.Equals(target.transform.position) && !hit)
        {
            hit = true;
            RocketFired?.Invoke(target, this);
        }
    }

    public void DestroyGameobject()
    {
        Destroy(gameObject);
    }
}
