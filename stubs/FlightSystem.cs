using UnityEngine;

// A stand-in for the flight asset's FlightSystem: it keeps the jet's speed; no flight model runs.
public class FlightSystem : MonoBehaviour
{
    public float Speed;
}
