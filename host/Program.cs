/*
 * The console player: it does Unity's part and no more. It loads the first scene of the build
 * order, runs frames on the simulated clock, delivers input and "renders" by printing.
 * Lines on standard input:
 *   tap <object name or path>   pointer down, up and click on that active object, then one frame
 *                               (name#2 is the second active object of that name or path)
 *   tap <name> <words>          the same, pressed on the first character of those words in the
 *                               object's text as shown (a link in a text lies under its words)
 *   type <name> <text>          sets an input field's text, then ends the edit, then one frame
 *   back                        Escape for one frame
 *   background                  the app leaves the screen: OnApplicationFocus(false), then
 *                               OnApplicationPause(true), then one frame
 *   foreground                  it comes back: OnApplicationPause(false), then
 *                               OnApplicationFocus(true), then one frame
 *   wait <seconds>              runs frames for that long on the simulated clock
 *   screen                      prints the active objects under each canvas, with their texts
 *                               (and fonts), toggle states, input fields, images and colours
 *   quit                        ends the run
 * With no more input it runs frames in real time until the program quits.
 * Play takes the lines from any reader, and hands a line it does not know to the caller's handler
 * (the tests' driver adds its own lines that way).
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using CalsaLio.Loader;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Host
{
    public static class Program
    {
        public static void Main()
        {
            Play(Console.In, null);
        }

        public static void Play(TextReader input, Func<string, bool> otherLine)
        {
            SceneManager.sceneLoaded += (scene, mode) => Console.WriteLine("Scene loaded: " + scene.name);
            EngineLoop.Boot(SceneName.TargetOrder);
            EngineLoop.RunFrame();

            string line;
            while (!EngineLoop.QuitRequested && (line = input.ReadLine()) != null)
            {
                Run(line.Trim(), otherLine);
            }
            while (!EngineLoop.QuitRequested)
            {
                EngineLoop.RunFrame();
                Thread.Sleep((int) (EngineLoop.FRAME_TIME * 1000));
            }
            EngineLoop.Quit();
            Console.WriteLine("Application quit");
        }

        private static void Run(string line, Func<string, bool> otherLine)
        {
            string[] parts = line.Split(new[] { ' ' }, 2);
            string argument = parts.Length > 1 ? parts[1].Trim() : string.Empty;
            switch (parts[0])
            {
                case "":
                    return;
                case "tap":
                    string[] tap = argument.Split(new[] { ' ' }, 2);
                    GameObject target = Find(tap[0]);
                    Vector2? position = target == null ? null : tap.Length > 1 ? PositionOf(target, tap[1]) : Vector2.zero;
                    if (position != null)
                    {
                        EventSystem.Tap(target, position.Value);
                        EngineLoop.RunFrame();
                    }
                    return;
                case "type":
                    string[] field = argument.Split(new[] { ' ' }, 2);
                    GameObject input = Find(field[0]);
                    InputField inputField = input != null ? input.GetComponent<InputField>() : null;
                    if (inputField != null)
                    {
                        inputField.TypeAndEndEdit(field.Length > 1 ? field[1] : string.Empty);
                        EngineLoop.RunFrame();
                    }
                    else if (input != null)
                    {
                        Console.WriteLine("Not an input field: " + field[0]);
                    }
                    return;
                case "back":
                    Input.PressKey(KeyCode.Escape);
                    EngineLoop.RunFrame();
                    return;
                case "background":
                    EngineLoop.SendToAll("OnApplicationFocus", false);
                    EngineLoop.SendToAll("OnApplicationPause", true);
                    EngineLoop.RunFrame();
                    return;
                case "foreground":
                    EngineLoop.SendToAll("OnApplicationPause", false);
                    EngineLoop.SendToAll("OnApplicationFocus", true);
                    EngineLoop.RunFrame();
                    return;
                case "wait":
                    float seconds = float.Parse(argument, CultureInfo.InvariantCulture);
                    for (float t = 0; t < seconds - 0.0001f && !EngineLoop.QuitRequested; t += EngineLoop.FRAME_TIME)
                    {
                        EngineLoop.RunFrame();
                    }
                    return;
                case "screen":
                    PrintScreen();
                    return;
                case "quit":
                    Application.Quit();
                    return;
                default:
                    if (otherLine == null || !otherLine(line))
                    {
                        Console.WriteLine("Unknown command: " + line);
                    }
                    return;
            }
        }

        public static GameObject Find(string nameOrPath)
        {
            string[] parts = nameOrPath.Split('#');
            int index = parts.Length > 1 ? int.Parse(parts[1]) - 1 : 0;
            GameObject found = Object.FindObjectsOfType<Transform>()
                .Select(t => t.gameObject)
                .Where(go => PathOf(go.transform) == parts[0] || PathOf(go.transform).EndsWith("/" + parts[0]) || go.name == parts[0])
                .Skip(index)
                .FirstOrDefault();
            if (found == null)
            {
                Console.WriteLine("No active object: " + nameOrPath);
            }
            return found;
        }

        // Where the words stand in the object's text: its position, one unit a character shown.
        private static Vector2? PositionOf(GameObject target, string words)
        {
            TMP_Text label = target.GetComponent<TMP_Text>();
            int character = label != null ? label.GetParsedText().IndexOf(words, StringComparison.Ordinal) : -1;
            if (character < 0)
            {
                Console.WriteLine("No text \"" + words + "\" in " + target.name);
                return null;
            }
            return target.transform.position + new Vector3(character, 0);
        }

        private static string PathOf(Transform transform)
        {
            return transform.parent == null ? transform.name : PathOf(transform.parent) + "/" + transform.name;
        }

        private static void PrintScreen()
        {
            Console.WriteLine("--- screen ---");
            foreach (Canvas canvas in Object.FindObjectsOfType<Canvas>().Where(c => c.rootCanvas == c).OrderBy(c => c.sortingOrder))
            {
                Print(canvas.transform, 0);
            }
            Console.WriteLine("--- end ---");
        }

        private static void Print(Transform transform, int depth)
        {
            if (!transform.gameObject.activeInHierarchy)
            {
                return;
            }
            var text = new StringBuilder(new string(' ', depth * 2)).Append(transform.name);
            var images = new StringBuilder();
            foreach (Component component in transform.gameObject.GetComponents<Component>())
            {
                switch (component)
                {
                    case Text label when label.enabled:
                        text.Append(" \"").Append(label.text).Append('"');
                        if (label.font != null)
                        {
                            text.Append(" (font ").Append(label.font.name).Append(')');
                        }
                        break;
                    case TMP_Text label when label.enabled:
                        text.Append(" \"").Append(label.text).Append('"');
                        break;
                    case Toggle toggle:
                        text.Append(toggle.isOn ? " [on]" : " [off]");
                        break;
                    case InputField inputField:
                        text.Append(" [").Append(inputField.text).Append(']');
                        break;
                    case Image image when image.enabled:
                        if (image.sprite != null)
                        {
                            images.Append(" <").Append(image.sprite.name).Append('>');
                        }
                        if (image.color != Color.white)
                        {
                            images.Append(" #").Append(ColorUtility.ToHtmlStringRGB(image.color));
                        }
                        break;
                }
            }
            Console.WriteLine(text.Append(images));
            foreach (Transform child in transform)
            {
                Print(child, depth + 1);
            }
        }
    }
}
