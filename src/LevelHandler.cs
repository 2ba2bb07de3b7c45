/*
 * Start reads levels[currentLevel - 1], so currentLevel is 1-based and must fall within the array.
 * Start turns that level's object on, then raises in order: its type, its start position, its
 * pick-up position when one is set, its enemy count, ShowWeaponary when weaponary is true, and the
 * first objective.
 */
using UnityEngine;

// Starts the level that GameConstants.currentLevel names and hands out its objectives.
public class LevelHandler : MonoBehaviour
{
    [System.Serializable]
    public class Level
    {
        public GameObject levelObject;
        public int type;
        public Transform startPosition;
        public Transform pickUpPosition;
        public int enemiesToKill;
        public bool weaponary;
        public string[] objectives;
    }

    public static event System.Action<int> SetLevelType;
    public static event System.Action<Transform> SetStartPosition;
    public static event System.Action<Transform> SetPickUpPosition;
    public static event System.Action<int> SetEnemiesToKill;
    public static event System.Action ShowWeaponary;
    public static event System.Action<string> SetLevelObjectiveText;

    public Level[] levels;
    int nextObjective;

    Level level;

    void Start()
    {
        level = levels[GameConstants.currentLevel - 1];
        level.levelObject.SetActive(true);
        SetLevelType?.Invoke(level.type);
        SetStartPosition?.Invoke(level.startPosition);
        if (level.pickUpPosition != null)
        {
            SetPickUpPosition?.Invoke(level.pickUpPosition);
        }
        SetEnemiesToKill?.Invoke(level.enemiesToKill);
        if (level.weaponary)
        {
            ShowWeaponary?.Invoke();
        }
        SetObjectiveText();
    }

    /// <summary>
    /// Each call reports the next objective and advances; with four objectives, a fifth call does
    /// nothing. Example: Start reports objective 1, and three further calls report objectives 2 to
    /// 4.
    /// </summary>
    public void SetObjectiveText()
    {
        if (nextObjective < level.objectives.Length)
        {
            SetLevelObjectiveText?.Invoke(level.objectives[nextObjective++]);
        }
    }
}
