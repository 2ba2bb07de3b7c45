// The player's choices, kept across scene loads.
public static class GameConstants
{
    public static bool splash = true;
    public static bool TakeToSs;
    public static bool PlayLevel;
    public static bool takeToMm;
    public static bool gameJustStarted;
    public static bool isShowingWarning;
    public static int currentLevel = 1;
    public static int currentRobot;
    // The campaign; levels 16 and 17 past it are the wave levels.
    public static int TotalLevels = 15;
}
