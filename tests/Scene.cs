/*
 * Base for the game's tests. The constructor registers the scene builders, points console output
 * at this test's writer, and resets static game flags and the time scale, since every test runs
 * one after another over the same static state. Helpers run command lines in order, apply lethal
 * damage, and find objects by name among active ones.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the scene that the example builds, through the example's own commands.
public abstract class Scene
{
    protected System.IO.StringWriter output = new System.IO.StringWriter();

    protected Scene()
    {
        SceneBuilder.Register();
        System.Console.SetOut(output);
        GameConstants.splash = GameConstants.gameJustStarted = GameConstants.isShowingWarning = false;
        GameConstants.currentRobot = 0;
        Time.timeScale = 1;
    }

    protected static GamePlayManager Gp
    {
        get { return GamePlayManager.instance; }
    }

    protected static void Run(params string[] lines)
    {
        System.Array.ForEach(lines, Commands.Run);
    }

    protected static void Kill(int count)
    {
        // Takes the first count damage handlers on active objects; asking for more than exist
        // throws.
        foreach (CharacterDamage enemy in Object.FindObjectsOfType<CharacterDamage>()[..count])
        {
            enemy.ApplyDamage(100, Vector3.zero, Vector3.zero, null, true, false);
        }
    }

    protected static bool On(string name)
    {
        return GameObject.Find(name) != null;
    }

    protected static T Get<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    protected static string Shown(string name)
    {
        return Get<UnityEngine.UI.Text>(name).text;
    }
}
