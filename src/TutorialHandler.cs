/*
 * Shows tutorial steps in order, raising DisableJoyStick whenever one appears; Next hides the
 * current step and shows the next one, or raises LevelCompleteHandler after the last.
 */
using UnityEngine;

public class TutorialHandler : MonoBehaviour
{
    public static event System.Action LevelCompleteHandler;
    public static event System.Action DisableJoyStick;

    public GameObject[] steps;
    int current;

    void Start()
    {
        steps[0].SetActive(true);
        DisableJoyStick?.Invoke();
    }

    public void Next()
    {
        steps[current].SetActive(false);
        if (++current < steps.Length)
        {
            steps[current].SetActive(true);
            DisableJoyStick?.Invoke();
        }
        else
        {
            LevelCompleteHandler?.Invoke();
        }
    }
}
