/*
 * Next moves currentLevel one level further and Restart keeps it; both set PlayLevel, as the open
 * level command does, before raising their event.
 */
using UnityEngine;

// The buttons of the level-complete, level-fail and tutorial-end dialogues.
public class LevelEndHandler : MonoBehaviour
{
    public static event System.Action OnNextPressed;
    public static event System.Action OnRestartPressed;

    public void Next()
    {
        GameConstants.currentLevel++;
        GameConstants.PlayLevel = true;
        OnNextPressed?.Invoke();
    }

    public void Restart()
    {
        GameConstants.PlayLevel = true;
        OnRestartPressed?.Invoke();
    }
}
