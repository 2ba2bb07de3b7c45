using UnityEngine;

// A stand-in for the camera asset's ShakeCamera: DoShake lifts the camera by shakeIntensity for half
// a second, then it rests.
public class ShakeCamera : MonoBehaviour
{
    public float shakeIntensity;

    public void DoShake()
    {
        transform.position = transform.position + new Vector3(0, shakeIntensity, 0);
        Invoke("Rest", 0.5f);
    }

    void Rest()
    {
        transform.position = transform.position - new Vector3(0, shakeIntensity, 0);
    }
}
