// The host's part: loads the first scene as Unity does, then reads commands from standard input, one a
// line, and does with them what Unity does with a player's taps, clicks, keys, animation events and
// trigger contacts. See README.md for the commands.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    /// <summary>
    /// Length of every simulated frame, one sixtieth of a second; "wait" turns its seconds into a
    /// count of these, so "wait 1" steps 60 frames.
    /// </summary>
    const float FrameTime = 1f / 60f;

    public static void Main()
    {
        Scenes.Register();
        Host.UsePrefsFile("Program.prefs");
        SceneManager.LoadScene(0);
        // One frame is stepped right after loading, here and for the load command, before the next
        // command is read.
        Host.Frame(FrameTime);
        string line;
        // ReadLine gives null at the end of input, which ends the program; a blank or spaces-only
        // line splits into no words and is skipped.
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length > 0)
            {
                Run(words);
            }
        }
    }

    static void Run(string[] words)
    {
        // The second word is looked up for every command, but only send, show and the message in
        // default use the result; it is null when there is no second word or no object by that
        // name.
        GameObject target = words.Length > 1 ? Host.Find(words[1]) : null;
        switch (words[0])
        {
            // Each case has a guard, so a command whose words don't fit it, such as "wait abc" or
            // "load" with no index, falls through to default and prints the usage line.
            case "wait" when words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
                // The frame count is rounded, not truncated: wait 0.5 gives 30 frames, wait 0.005
                // gives 0, and a negative time gives none.
                for (int i = 0; i < Math.Round(seconds / FrameTime); i++)
                {
                    Host.Frame(FrameTime);
                }
                break;
            case "send" when words.Length >= 3 && target != null:
                object value = null;
                if (words.Length > 3)
                {
                    // A fourth word that parses as a number is passed on as its text, so "send
                    // Ball Speed 2.5" passes the string "2.5"; any other word must name an object,
                    // which is passed instead, or the command stops with a message.
                    value = double.TryParse(words[3], NumberStyles.Float, CultureInfo.InvariantCulture, out _) ? words[3] : Host.Find(words[3]);
                    if (value == null)
                    {
                        Console.WriteLine("no object named " + words[3]);
                        break;
                    }
                }
                Host.Send(target, words[2], value);
                break;
            // Enum.TryParse matches names case-sensitively, so "key Space" works where "key space"
            // does not; it also accepts a plain integer.
            case "key" when words.Length == 2 && Enum.TryParse(words[1], out KeyCode key):
                Host.PressKey(key);
                break;
            case "load" when words.Length == 2 && int.TryParse(words[1], out int index):
                SceneManager.LoadScene(index);
                Host.Frame(FrameTime);
                break;
            case "show" when target != null:
                Show(target);
                break;
            case "list":
                Console.WriteLine("scene " + SceneManager.GetActiveScene().buildIndex + ", time scale " + Format(Time.timeScale) + ", " + Format(Time.timeSinceLevelLoad) + " s since load");
                Console.WriteLine(string.Join(" ", Host.Objects.Select(obj => obj.name)));
                break;
            case "prefs":
                Console.WriteLine(string.Join(" ", Host.Prefs.OrderBy(pair => pair.Key).Select(pair => pair.Key + "=" + pair.Value)));
                break;
            default:
                // Tells a mistyped object from a malformed command: "send Foo Bar" with no object
                // Foo names Foo, while "send Ball" with Ball present prints usage, because its
                // guard needs three words.
                Console.WriteLine((words[0] == "send" || words[0] == "show") && words.Length > 1 && target == null
                    ? "no object named " + words[1]
                    : "commands: wait SECONDS | send OBJECT METHOD [ARG] | key KEY | load INDEX | show OBJECT | list | prefs");
                break;
        }
    }

    static void Show(GameObject obj)
    {
        Transform transform = obj.transform;
        Quaternion rotation = transform.rotation;
        // Angle about z in degrees from the world rotation; a 90° turn about z, q = (0, 0, 0.707,
        // 0.707), gives atan2(1, 0) = 90, and identity gives 0.
        float angle = Mathf.Atan2(2 * (rotation.w * rotation.z + rotation.x * rotation.y), 1 - 2 * (rotation.y * rotation.y + rotation.z * rotation.z)) * Mathf.Rad2Deg;
        Console.WriteLine(obj.name + (obj.activeSelf ? " active" : " inactive") + (obj.activeSelf && !obj.activeInHierarchy ? " (parent inactive)" : "")
            + ", tag " + obj.tag + ", position " + transform.position + ", local scale " + transform.localScale + ", rotation z " + Format(angle)
            + (transform.parent == null ? "" : ", parent " + transform.parent.name));
        // Skip(1) drops the first component, which is the Transform already printed on the line
        // above.
        foreach (Component component in obj.GetComponents<Component>().Skip(1))
        {
            Type type = component.GetType();
            // Public fields, static ones included, except constants and those declared on
            // Component or Object, such as gameObject; then public instance properties except
            // those on Component or Object and those whose type is nested, which leaves out
            // ParticleSystem.main.
            var members = type.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
                .Where(field => field.DeclaringType != typeof(Component) && field.DeclaringType != typeof(UnityEngine.Object) && !field.IsLiteral)
                .Select(field => field.Name + "=" + Format(field.GetValue(field.IsStatic ? null : component)))
                .Concat(type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(property => property.DeclaringType != typeof(Component) && property.DeclaringType != typeof(UnityEngine.Object) && !property.PropertyType.IsNested)
                .Select(property => property.Name + "=" + Format(property.GetValue(component))));
            Console.WriteLine("  " + type.Name + ": " + string.Join(", ", members));
        }
    }

    static string Format(object value)
    {
        switch (value)
        {
            case null:
                return "none";
            case UnityEngine.Object obj:
                return obj.name;
            case string text:
                return "\"" + text + "\"";
            case float number:
                // Up to three decimals with trailing zeros dropped: 1/3 prints 0.333 and 2 prints
                // 2.
                return number.ToString("0.###", CultureInfo.InvariantCulture);
            case IDictionary dictionary:
                // Keys and values print with their own ToString, not through Format, so an
                // Animator's trigger counts show as {Jump: 2}.
                return "{" + string.Join(", ", dictionary.Keys.Cast<object>().Select(key => key + ": " + dictionary[key])) + "}";
            case Array array:
                // Up to six items are listed, each through Format, as [1, 2.5, none]; seven or
                // more print only the count, as [7 items].
                return array.Length <= 6 ? "[" + string.Join(", ", array.Cast<object>().Select(Format)) + "]" : "[" + array.Length + " items]";
            default:
                return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}
