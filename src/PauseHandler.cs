/*
 * Both buttons restore normal time first; Resume asks for the controls back, and Restart sets
 * PlayLevel while keeping currentLevel.
 */
using UnityEngine;

public class PauseHandler : MonoBehaviour
{
    public static event System.Action<GameObject> ShowGameControls;
    public static event System.Action OnRestartPressed;

    public void Resume()
    {
        Time.timeScale = 1;
        ShowGameControls?.Invoke(gameObject);
    }

    public void Restart()
    {
        Time.timeScale = 1;
        GameConstants.PlayLevel = true;
        OnRestartPressed?.Invoke();
    }
}
