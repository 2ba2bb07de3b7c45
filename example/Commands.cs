/*
 * Drives the game from standard input as a text console: Main registers the GamePlay scene
 * builder, then runs each line until input ends, and reports any exception as an error line
 * instead of stopping. Run treats the first word as a command (open, wait, enter, look) or else as
 * the name of a scene object, to which the second word is sent as a message.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The start: it reads commands, one a line, that stand for the player's hands and eyes.
public static class Commands
{
    static void Main()
    {
        SceneBuilder.Register();
        string line;
        while ((line = System.Console.ReadLine()) != null)
        {
            try
            {
                Run(line);
            }
            catch (System.Exception e)
            {
                // Prints the inner exception's message when there is one, otherwise the
                // exception's own.
                System.Console.WriteLine("error: " + (e.InnerException ?? e).Message);
            }
        }
    }

    public static void Run(string line)
    {
        // Runs of spaces count as one separator, so a blank or all-space line gives no words and
        // is ignored.
        string[] words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        switch (words[0])
        {
            case "open":
                // As the screen before would set them: nothing for the menu.
                GameConstants.TakeToSs = words[1] == "levels";
                GameConstants.PlayLevel = words[1] == "level";
                if (GameConstants.PlayLevel)
                {
                    // "open level 5" sets currentLevel to 5; "open levels" and "open menu" leave
                    // it unchanged.
                    GameConstants.currentLevel = int.Parse(words[2]);
                }
                Application.LoadLevel("GamePlay");
                break;
            case "wait":
                // Invariant culture, so "0.5" always parses with a dot as the decimal mark.
                Host.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            case "enter":
                // The first collider on a Player-tagged object is used as the visitor, so the
                // named mission spot reacts as if the player walked in; First throws when there is
                // none.
                Collider player = Object.FindObjectsOfType<Collider>().First(c => c.gameObject.CompareTag("Player"));
                GameObject.Find(words[1]).SendMessage("OnTriggerEnter", player);
                break;
            case "look":
                if (ConsoliPELDERIXUtills.bannerShowing)
                {
                    System.Console.WriteLine("[ad banner]");
                }
                foreach (Transform root in Object.FindObjectsOfType<Transform>().Where(t => t.parent == null))
                {
                    Look(root, "");
                }
                break;
            default:
                // Example: "gpUiManager Fire true" sends Fire with the boolean true; with only two
                // words, no argument is passed.
                GameObject.Find(words[0]).SendMessage(words[1], words.Length > 2 ? Argument(string.Join(" ", words.Skip(2))) : null);
                break;
        }
    }

    static object Argument(string text)
    {
        bool flag;
        float number;
        // Bool is tried before float, so "true" stays a boolean, "1.5" becomes 1.5f, and anything
        // else is sent as the joined text.
        return bool.TryParse(text, out flag) ? flag : float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number) ? number : text;
    }

    static void Look(Transform t, string indent)
    {
        Text text = t.GetComponent<Text>();
        Image image = t.GetComponent<Image>();
        // Shows a Text's string, otherwise an Image's fill amount, otherwise just the name.
        System.Console.WriteLine(indent + t.gameObject.name + (text != null ? ": " + text.text : image != null ? ": " + image.fillAmount : ""));
        for (int i = 0; i < t.childCount; i++)
        {
            // Inactive children, and everything under them, are left out.
            if (t.GetChild(i).gameObject.activeSelf)
            {
                Look(t.GetChild(i), indent + "  ");
            }
        }
    }
}
