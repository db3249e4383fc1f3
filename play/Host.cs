/*
 * Text commands reach the game in three ways: as faked input that scripts poll through Input, as
 * messages sent by name to components, and as trigger callbacks between two objects. Objects are
 * looked up by name among all scene objects, active or not. Every command that is carried out ends
 * with one Engine.Frame, so its effects pass through Start and Update before the next line is
 * read. Empty, unknown and quit lines advance no frame.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part of the engine: loads New_Menu, runs the commands read from standard input and a frame after each.
/// </summary>
public static class Host
{
    public static void Start()
    {
        Scenes.Register();
        Engine.quit = false;
        Engine.Load("New_Menu");
    }

    public static bool Run(string line)
    {
        // Empty entries are dropped, so repeated spaces do not shift the argument positions.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        switch (words[0])
        {
            case "click":
                // A missing object prints a note and gives null, which the ?. calls turn into a
                // no-op; the command still ends with a frame.
                var target = Find(words[1]);
                if (words[2] == "SetActive") target?.SetActive(bool.Parse(words[3]));
                else target?.SendMessage(words[2], words.Length > 3 ? string.Join(" ", words.Skip(3)) : null);
                break;
            case "key":
                var key = Enum.Parse<KeyCode>(words[1]);
                // The key is down for exactly one frame, since Frame clears Input.down, and the
                // release shows as GetKeyUp in Run's closing frame.
                Engine.PressKey(key, true);
                Engine.Frame();
                Engine.PressKey(key, false);
                break;
            case "swipe":
                Swipe(Number(words[1]), Number(words[2]), Number(words[3]), Number(words[4]));
                break;
            case "touch":
                Touch(Find(words[1]), Find(words[2]));
                break;
            case "wait":
                // One frame fewer than round(seconds / FrameTime), because Run's closing frame
                // completes the count: wait 1 gives 29 + 1 = 30 frames, and wait 0 still gives
                // one.
                for (int i = 1; i < Math.Round(Number(words[1]) / Engine.FrameTime); i++) Engine.Frame();
                break;
            case "show":
                foreach (var root in Engine.Objects.Where(o => o.transform.parent == null).ToArray()) Show(root, 0);
                break;
            case "prefs":
                foreach (var pref in PlayerPrefs.values) Console.WriteLine(pref.Key + " = " + pref.Value);
                break;
            case "quit":
                // Returns before the closing frame, so quitting advances nothing.
                return false;
            default:
                Console.WriteLine("unknown command " + words[0]);
                return true;
        }
        Engine.Frame();
        // Turns false once a script calls Application.Quit, which ends the input loop.
        return !Engine.quit;
    }

    static float Number(string word)
    {
        // Invariant culture reads "0.5" as a half whatever the machine's locale.
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    static GameObject Find(string name)
    {
        // Unlike GameObject.Find, this also matches inactive objects; with duplicate names the
        // earliest created wins.
        var found = Engine.Objects.FirstOrDefault(o => o.name == name);
        if (found == null) Console.WriteLine("no object " + name);
        return found;
    }

    static void Swipe(float x1, float y1, float x2, float y2)
    {
        // Press at the start point, move a quarter further after each of four frames, then release
        // at the end point. For "swipe 0 0 200 0" the pointer sits at 50, 100, 150 and 200.
        // EasyGesture sees the press in the first frame and the release four frames later.
        Engine.Mouse(x1, y1, true);
        for (int i = 1; i <= 4; i++)
        {
            Engine.Frame();
            Engine.Mouse(x1 + (x2 - x1) * i / 4, y1 + (y2 - y1) * i / 4, null);
        }
        Engine.Mouse(x2, y2, false);
    }

    static void Touch(GameObject trigger, GameObject other)
    {
        foreach (var message in new[] { "OnTriggerEnter", "OnTriggerStay" })
        {
            // Checked again before each message, because the OnTriggerEnter handler may deactivate
            // or destroy either object, and then OnTriggerStay is skipped.
            if (!trigger || !other || !trigger.activeInHierarchy || !other.activeInHierarchy) return;
            var collider = other.GetComponent<Collider>();
            if (!trigger.GetComponent<Collider>().enabled || !collider.enabled) return;
            trigger.SendMessage(message, collider);
        }
    }

    static void Show(GameObject go, int depth)
    {
        // An inactive object is left out along with all of its children.
        if (!go.activeInHierarchy) return;
        var line = new string(' ', depth * 2) + go.name;
        var text = go.GetComponent<Text>();
        if (text) line += " \"" + text.text + "\"";
        var animation = go.GetComponent<Animation>();
        if (animation && animation.current != null && animation.IsPlaying(animation.current.clip)) line += " [" + animation.current.clip + "]";
        var camera = go.GetComponent<Camera>();
        if (camera) line += " depth " + camera.depth;
        var t = go.transform;
        // Only the x scale, the x and y position and the x and y angles are printed, and only when
        // they differ from 1 or 0.
        if (t.localScale.x != 1) line += " scale " + t.localScale.x;
        if (t.localPosition.x != 0 || t.localPosition.y != 0) line += " at (" + t.localPosition.x + ", " + t.localPosition.y + ")";
        if (t.localEulerAngles.x != 0 || t.localEulerAngles.y != 0) line += " turned (" + t.localEulerAngles.x + ", " + t.localEulerAngles.y + ")";
        Console.WriteLine(line);
        foreach (var child in t.children.ToArray()) Show(child.gameObject, depth + 1);
    }
}
