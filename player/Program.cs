// The host's part: builds the scenes (Scenes.cs), starts TitleScene and plays typed commands,
// one a line, each followed by one frame.
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    // The time of one frame, in seconds.
    public const float FrameTime = 1f / 30f;

    public static void Main()
    {
        // The title scene is loaded and started before the first command is read, so the first
        // command already acts on its objects.
        Start();
        string line;
        while ((line = Console.ReadLine()) != null) {
            if (!Command(line))
                return;
        }
        // Input ended without a quit command: quitting here still sends OnApplicationQuit and
        // saves the preferences, while a quit read from input returns above and skips this.
        Command("quit");
    }

    public static void Start()
    {
        Scenes.Register();
        UnityEngine.SceneManagement.SceneManager.LoadScene("TitleScene");
        // The frame that loads the scene, then its first frame, which starts its scripts.
        Engine.Frame(0f);
        Engine.Frame(FrameTime);
    }

    // Plays one command; false once the game has quit.
    public static bool Command(string line)
    {
        // Splits the command word from the rest at the first space: "tap 100 200" gives "tap" and
        // "100 200", and an empty line gives one empty word, which the empty case ignores.
        string[] words = line.Trim().Split(new[] { ' ' }, 2);
        switch (words[0]) {
        case "tap":
            // Without coordinates the tap lands at the screen's centre, 360, 640 on the default
            // 720 by 1280 screen; numbers are read with a point as the decimal sign in any
            // culture.
            float[] at = words.Length > 1 ? words[1].Split(' ').Select(w => float.Parse(w, CultureInfo.InvariantCulture)).ToArray()
                : new[] { Screen.width / 2f, Screen.height / 2f };
            // The touch is seen only by the frame run at the end of this method, which clears it.
            Input.Touch(at[0], at[1]);
            break;
        case "click":
            Click(words.Length > 1 ? words[1] : "");
            break;
        case "wait":
            // Runs frames in real time: each sleeps 33 ms (the frame time cut to whole
            // milliseconds) and moves the clock on by one frame time, so "wait 1" runs about 30
            // frames, then one more below.
            DateTime end = DateTime.Now.AddSeconds(double.Parse(words[1], CultureInfo.InvariantCulture));
            while (DateTime.Now < end) {
                Thread.Sleep((int)(FrameTime * 1000));
                Engine.Frame(FrameTime);
            }
            break;
        case "show":
            foreach (GameObject root in Engine.Roots())
                Show(root.transform, "", "");
            break;
        case "pause":
        case "resume":
            Engine.SendAll("OnApplicationPause", words[0] == "pause");
            break;
        case "quit":
            // Scripts get OnApplicationQuit before the preferences are written, so values they
            // store on quit are saved; no frame follows.
            Engine.SendAll("OnApplicationQuit");
            PlayerPrefs.Save();
            return false;
        case "":
            break;
        default:
            // An unknown command prints the list and returns without running a frame.
            Console.WriteLine("commands: tap [x y], click PATH, wait SECONDS, show, pause, resume, quit");
            return true;
        }
        Engine.Frame(FrameTime);
        return true;
    }

    // A path of names from a scene object; a number picks a child by its place, as show lists it.
    public static GameObject Find(string path)
    {
        // The first name is looked up with GameObject.Find, each later part below the previous
        // object: "Canvas/2/Price" takes Canvas, its third child, then that child's child named
        // Price; a missing step or a place past the last child gives null.
        string[] parts = path.Split('/');
        GameObject found = GameObject.Find(parts[0]);
        foreach (string part in parts.Skip(1)) {
            if (found == null)
                return null;
            int index;
            Transform child = int.TryParse(part, out index)
                ? (index < found.transform.childCount ? found.transform.GetChild(index) : null)
                : found.transform.Find(part);
            found = child == null ? null : child.gameObject;
        }
        return found;
    }

    static void Click(string path)
    {
        // Calls the button's onClick listeners directly, with no touch or hit test; a missing
        // object, a missing Button or a non-interactable one is reported and nothing runs.
        GameObject target = Find(path);
        Button button = target == null ? null : target.GetComponent<Button>();
        if (button == null)
            Console.WriteLine("no button at " + path);
        else if (!button.interactable)
            Console.WriteLine(path + " is not interactable");
        else
            button.onClick.Invoke();
    }

    static void Show(Transform t, string indent, string place)
    {
        // One line for each object: its indent (two spaces a level), its place under its parent,
        // its name, then its texts, buttons, images and sprites, as in "  2: Item3 [button]";
        // children follow depth first, numbered as Find takes them.
        string line = indent + place + t.gameObject.name;
        foreach (Component c in t.GetComponents<Component>()) {
            if (c is Text)
                line += " \"" + ((Text)c).text + "\"";
            else if (c is Button)
                line += ((Button)c).interactable ? " [button]" : " [button, disabled]";
            else if (c is Image)
                line += Shown(" image ", ((Image)c).enabled, ((Image)c).sprite);
            else if (c is SpriteRenderer)
                line += Shown(" sprite ", ((SpriteRenderer)c).enabled, ((SpriteRenderer)c).sprite);
        }
        Console.WriteLine(line);
        for (int i = 0; i < t.childCount; i++)
            Show(t.GetChild(i), indent + "  ", i + ": ");
    }

    static string Shown(string kind, bool enabled, Sprite sprite)
    {
        return kind + (enabled ? "shown" : "hidden") + (sprite != null ? " " + sprite : "");
    }
}
