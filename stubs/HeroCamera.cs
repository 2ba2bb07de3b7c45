using UnityEngine;

// A stand-in for the hero asset's HeroCamera: it keeps the camera's vertical limits; no camera runs.
public class HeroCamera : MonoBehaviour
{
    public float minAngleY;
    public float maxAngleY;
}
