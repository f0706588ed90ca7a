/*
 * Drives the game from the command line with no player window. Main checks the arguments,
 * registers the scene builders, loads the named scene and hands the script's lines to Play. Play
 * strips comments and blank lines and passes each line's words to Command, which turns them into
 * frames, input, clicks or a screen print in the middle of the run. Dump and DumpObject walk the
 * live hierarchy from its active roots into one block of text. A bad script line reaches Main as
 * an ArgumentException carrying its line number and becomes exit code 1; a usage error gives 2 and
 * a finished run gives 0.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// The start: does the Unity player's part. Loads the named scene, plays the input file one command a
    /// line, then prints the screen. The log is printed as it comes.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // Only one or two arguments are accepted: the scene name and an optional script file.
            // Any other count is a usage error.
            if (args.Length < 1 || args.Length > 2)
            {
                Console.Error.WriteLine("usage: dotnet run --project host -- <Scene> [input-file]");
                return 2;
            }
            // The invariant culture makes numbers parse and print with a dot on every machine, so
            // "scroll 0.5" and the dumped colours and positions read the same everywhere.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            // Registration runs before the load so that the scene name given on the command line
            // already has a builder.
            Scenes.Register();
            try
            {
                SceneManager.LoadScene(args[0]);
                // With no script file, the run is just sixty frames followed by the final dump.
                Play(args.Length > 1 ? File.ReadAllLines(args[1]) : new[] { "frames 60" });
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is IOException)
            {
                Console.Error.WriteLine("host: " + e.Message);
                return 1;
            }
            // Quit runs before the final dump, so the printed screen is the state after the game
            // has been told to quit.
            Engine.Quit();
            Console.Write(Dump());
            return 0;
        }

        /// <summary>Carries out the input file's commands; a line it cannot carry out throws.</summary>
        public static void Play(string[] lines)
        {
            for (int n = 0; n < lines.Length; n++)
            {
                // Text after '#' is a comment, and runs of spaces collapse. For example, "frames
                // 10   # wait" gives ["frames", "10"], and an empty or comment-only line yields no
                // words and is skipped.
                string[] words = lines[n].Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                {
                    continue;
                }
                try
                {
                    Command(words);
                }
                catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
                {
                    // Each failure is rethrown with its 1-based line number and the trimmed source
                    // line. A missing argument shows up as an IndexOutOfRangeException from
                    // reading past the end of words and is caught here too.
                    throw new ArgumentException($"line {n + 1}: '{lines[n].Trim()}': {e.Message}");
                }
            }
        }

        private static void Command(string[] words)
        {
            switch (words[0])
            {
                case "frames":
                    // A count of zero or less runs no frames.
                    for (int i = int.Parse(words[1]); i > 0; i--)
                    {
                        Engine.Frame();
                    }
                    break;
                case "touch":
                    // touch and move take x and y as the next two words; Point parses them.
                    Input.Touch(TouchPhase.Began, Point(words, 1));
                    break;
                case "move":
                    Input.Touch(TouchPhase.Moved, Point(words, 1));
                    break;
                case "release":
                    // release takes no coordinates: the touch ends at Input.mousePosition.
                    Input.Touch(TouchPhase.Ended, Input.mousePosition);
                    break;
                case "mouse":
                    // The second word must be exactly "down" or "up". For example, "mouse 0 down
                    // 100 200" presses button 0 at (100, 200).
                    bool down = words[2] == "down" ? true : words[2] == "up" ? false : throw new ArgumentException("down or up");
                    Input.Mouse(int.Parse(words[1]), down, Point(words, 3));
                    break;
                case "scroll":
                    Input.Scroll(float.Parse(words[1], CultureInfo.InvariantCulture));
                    break;
                case "key":
                    // Keys are joined with '+', and each part must be a KeyCode name written
                    // exactly as in the enum. "LeftControl+D" sends both keys together; an unknown
                    // name throws ArgumentException.
                    Input.Keys(words[1].Split('+').Select(Enum.Parse<KeyCode>));
                    break;
                case "click":
                    // The rest of the line is the object's path, rejoined with single spaces so
                    // that names such as "Cameras/Main Camera" still match.
                    string path = string.Join(" ", words.Skip(1));
                    GameObject target = SceneObjects.Find(path);
                    // A missing or inactive object counts the same as one with no click handler,
                    // and both cases throw below.
                    IPointerClickHandler[] handlers = target != null && target.activeInHierarchy ? target.GetComponents<IPointerClickHandler>() : new IPointerClickHandler[0];
                    if (handlers.Length == 0)
                    {
                        throw new ArgumentException("nothing to click at " + path);
                    }
                    // Every click handler on the object is called, each with its own event data
                    // for the current EventSystem.
                    handlers.ToList().ForEach(h => h.OnPointerClick(new PointerEventData(EventSystem.current)));
                    break;
                // Only "ad fail" is a command. "ad" followed by any other word falls to the
                // default case and is unknown.
                case "ad" when words[1] == "fail":
                    MaxSdk.FailNextShow();
                    break;
                case "dump":
                    Console.Write(Dump());
                    break;
                default:
                    throw new ArgumentException("unknown command");
            }
        }

        private static Vector2 Point(string[] words, int at)
        {
            // Reads two consecutive words as x and y. For example, the words of "touch 540 960"
            // with at = 1 give (540, 960).
            return new Vector2(float.Parse(words[at], CultureInfo.InvariantCulture), float.Parse(words[at + 1], CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// The screen: each active object's path with its texts, images' fill and colour, and CanvasGroup alpha;
        /// an object of the world (not under a Canvas) away from the origin, with its position.
        /// </summary>
        public static string Dump()
        {
            // The header marks where each dump starts, which matters when "dump" is also used
            // mid-script.
            StringBuilder screen = new StringBuilder("--- screen ---\n");
            // Only active root objects start a walk; DumpObject descends from each one.
            foreach (GameObject go in Engine.Objects.Where(go => go.transform.parent == null && go.activeInHierarchy))
            {
                DumpObject(go.transform, screen, false);
            }
            return screen.ToString();
        }

        private static void DumpObject(Transform t, StringBuilder screen, bool inCanvas)
        {
            screen.Append(SceneObjects.PathOf(t.gameObject));
            // Once an object has a Canvas, it and everything below it count as UI, and none of
            // them print a position.
            inCanvas |= t.gameObject.GetComponent<Canvas>() != null;
            if (!inCanvas && t.position != Vector3.zero)
            {
                // World objects print a position only when it is not the origin. For example, the
                // gold-level TV placed at (2.5, 1.5, 12) shows one.
                screen.Append(" pos=" + t.position);
            }
            foreach (Component c in t.gameObject.GetComponents<Component>())
            {
                // Each recognised component appends one fragment, in component order, and any
                // other component adds nothing. Image fill and CanvasGroup alpha print with two
                // decimals, and a sprite is named only when it has a non-empty name.
                screen.Append(c switch
                {
                    Text text => $" text=\"{text.text}\"",
                    TMP_Text text => $" text=\"{text.text}\"",
                    Image image => $" image(fill={image.fillAmount:0.00}, color={image.color}{(string.IsNullOrEmpty(image.sprite?.name) ? "" : ", sprite=" + image.sprite.name)})",
                    CanvasGroup group => $" alpha={group.alpha:0.00}",
                    _ => "",
                });
            }
            screen.Append('\n');
            foreach (Transform child in t)
            {
                // The parent is already active here, so checking activeSelf is enough to skip an
                // inactive branch along with all its descendants.
                if (child.gameObject.activeSelf)
                {
                    DumpObject(child, screen, inCanvas);
                }
            }
        }
    }
}
