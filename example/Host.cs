/*
 * Drives a scene from typed commands in place of Unity's player loop and input. Start registers
 * the scene builders once, clears the image-target actions, starts the scene and runs its first
 * frame. Do splits a line into words and hands them to Run. Run handles commands that take no
 * object first, then looks up an object by path with Find and acts on it. Most commands end with
 * Engine.Step, so their effect is visible to the next command, and input set for a gesture is
 * cleared after it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The example host: does Unity's part for the game's scripts. It registers a builder for each
// scene and prefab, starts a scene, runs frames of 0.02 s and turns typed commands into input.
public static class Host
{
    /// <summary>
    /// Set on the first Start, so the Register calls below run only once however many scenes are
    /// started.
    /// </summary>
    static bool registered;

    // What the AR camera does when it recognises an image target, set by the scene builders.
    public static readonly Dictionary<string, Action> ImageTargets = new Dictionary<string, Action>();

    public static void Start(string scene)
    {
        if (!registered)
        {
            registered = true;
            StartScenes.Register();
            GamePlayScene.Register();
            ARGameScene.Register();
            CardsScene.Register();
            AdsScene.Register();
            QuizScene.Register();
            FurScene.Register();
        }
        // Emptied before the new scene starts, so the found command sees only the targets the new
        // scene's builders add.
        ImageTargets.Clear();
        // The first frame runs, so the scene's Start methods have run when the player acts.
        Engine.Start(scene);
        Engine.Step();
    }

    // Runs one command line and returns what it reports.
    public static string Do(string line)
    {
        // RemoveEmptyEntries drops the gaps left by repeated spaces, so "click  OK" becomes
        // ["click", "OK"].
        string[] a = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (a.Length == 0)
        {
            return "";
        }
        // A missing word (IndexOutOfRangeException), an unparsable number (FormatException) or an
        // unknown key name (ArgumentException) is reported as a bad command; any other exception
        // propagates to the caller.
        try
        {
            return Run(a[0], a.Skip(1).ToArray());
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
        {
            return "bad command: " + line;
        }
    }

    static string Run(string command, string[] a)
    {
        switch (command)
        {
            case "wait":
                Engine.Run(Num(a[0]));
                return "";
            case "seed":
                UnityEngine.Random.InitState(int.Parse(a[0]));
                return "";
            case "scene":
                // The scene loads at the end of this frame and starts in the next.
                SceneManager.LoadScene(a[0]);
                Engine.Step();
                Engine.Step();
                return "";
            case "key":
                // The parse ignores case, so "space" matches KeyCode.Space.
                Input.PressKey(Enum.Parse<KeyCode>(a[0], true));
                Engine.Step();
                return "";
            case "gyro":
                Input.gyro.attitude = new Quaternion(Num(a[0]), Num(a[1]), Num(a[2]), Num(a[3]));
                Engine.Step();
                return "";
            case "swipe":
                // One touch at the mouse position, moved by the given x delta for a single frame.
                Input.SetTouches(new Touch { position = Input.mousePosition, deltaPosition = new Vector2(Num(a[0]), 0), phase = TouchPhase.Moved });
                Engine.Step();
                Input.SetTouches();
                return "";
            case "pinch":
                // Two touches 100 px apart about the mouse position: the second begins in one
                // frame, and in the next both move outward by half the amount. So "pinch 40"
                // widens the gap from 100 to 140, and a negative value narrows it.
                Vector2 p = Input.mousePosition;
                Vector2 half = new Vector2(50, 0);
                Vector2 more = new Vector2(Num(a[0]) / 2, 0);
                Input.SetTouches(new Touch { position = p - half, phase = TouchPhase.Stationary }, new Touch { position = p + half, phase = TouchPhase.Began });
                Engine.Step();
                Input.SetTouches(new Touch { position = p - half - more, phase = TouchPhase.Moved }, new Touch { position = p + half + more, phase = TouchPhase.Moved });
                Engine.Step();
                Input.SetTouches();
                return "";
            case "release":
                Input.ReleaseMouse();
                Engine.Step();
                return "";
            case "prefs":
                return a[0] + " = " + Prefs(a[0]);
        }
        // Every command below needs an object. With no argument the reply is "unknown command",
        // and with an unmatched name it is "no object named". An unknown command whose argument
        // does name an object falls through to the last return.
        GameObject go = Find(a.Length > 0 ? a[0] : "");
        if (go == null)
        {
            return a.Length > 0 ? "no object named " + a[0] : "unknown command: " + command;
        }
        switch (command)
        {
            case "show":
                return Show(go);
            case "found":
                // Only names that a scene builder put in ImageTargets answer, such as ARGameBag's
                // ImageTarget_<id>.
                if (!ImageTargets.TryGetValue(go.name, out Action found))
                {
                    return go.name + " is not an image target";
                }
                found();
                Engine.Step();
                return "";
            case "click":
            case "slide":
                Selectable selectable = go.GetComponent<Selectable>();
                // Like the UI, an inactive object or a non-interactable Selectable takes no click.
                // An object without a Selectable passes this check.
                if (!go.activeInHierarchy || (selectable != null && !selectable.interactable))
                {
                    return "refused: " + go.name + " is inactive or not interactable";
                }
                // The slider value is parsed before pointerTarget is set, so a bad number leaves
                // the event state untouched.
                float value = command == "slide" ? Num(a[1]) : 0;
                EventSystem.pointerTarget = go;
                EventSystem.current?.SetSelectedGameObject(go);
                // Unity's event system logs an exception thrown by a handler and goes on.
                try
                {
                    if (command == "slide")
                    {
                        go.GetComponent<Slider>().value = value;
                    }
                    else if (go.GetComponent<Toggle>() != null)
                    {
                        go.GetComponent<Toggle>().isOn = !go.GetComponent<Toggle>().isOn;
                    }
                    else
                    {
                        // An object with neither a Toggle nor a Button gets no event, but a frame
                        // still runs.
                        go.GetComponent<Button>()?.onClick.Invoke();
                    }
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
                Engine.Step();
                // The target is set only for the one frame in which the handlers' effects run.
                EventSystem.pointerTarget = null;
                return "";
            case "tap":
            case "press":
            case "moveto":
                // The mouse is moved over the object's screen point. "press" holds the button
                // until "release", "tap" presses and releases over two frames, and "moveto" only
                // moves, as in dragging an object already held.
                Input.mousePosition = Camera.main.WorldToScreenPoint(go.transform.position);
                if (command != "moveto")
                {
                    Input.PressMouse();
                }
                Engine.Step();
                if (command == "tap")
                {
                    Input.ReleaseMouse();
                    Engine.Step();
                }
                return "";
        }
        return "unknown command: " + command;
    }

    static float Num(string s)
    {
        return float.Parse(s, CultureInfo.InvariantCulture);
    }

    static string Prefs(string key)
    {
        // The string is tried first, then the float, then the int. A key that holds only an int
        // reads as an empty string and a zero float here, so its int is shown; a float stored as 0
        // also lands on the int branch.
        if (!PlayerPrefs.HasKey(key))
        {
            return "(none)";
        }
        string s = PlayerPrefs.GetString(key);
        if (s.Length > 0)
        {
            return s;
        }
        float f = PlayerPrefs.GetFloat(key);
        return f != 0 ? f.ToString(CultureInfo.InvariantCulture) : PlayerPrefs.GetInt(key).ToString();
    }

    // The scene object whose path ends with the given "a/b/c" name, active ones first;
    // "name#k" is the k-th such object.
    public static GameObject Find(string path)
    {
        // "#k" counts from 1: "OK#2" skips one match, and without "#" nothing is skipped.
        // OrderByDescending puts active objects first and is stable, so matches keep their scene
        // order within each group.
        string[] parts = path.Split('#');
        string[] names = parts[0].Split('/');
        return Engine.SceneObjects()
            .Where(go => Matches(go.transform, names))
            .OrderByDescending(go => go.activeInHierarchy)
            .Skip(parts.Length > 1 ? int.Parse(parts[1]) - 1 : 0)
            .FirstOrDefault();
    }

    static bool Matches(Transform t, string[] names)
    {
        // Names are compared from the object upward through its parents, so "a/b" matches any b
        // whose parent is a, at any depth in the scene.
        for (int i = names.Length - 1; i >= 0; i--, t = t.parent)
        {
            if (t == null || t.name != names[i])
            {
                return false;
            }
        }
        return true;
    }

    static string Show(GameObject go)
    {
        // Only the properties of the UI, audio and transform components present are appended,
        // followed by the names of the direct children.
        var s = new StringBuilder(go.name + (go.activeInHierarchy ? " active" : " inactive"));
        if (go.GetComponent<Text>() != null) s.Append(" text=\"" + go.GetComponent<Text>().text + "\"");
        if (go.GetComponent<Toggle>() != null) s.Append(" isOn=" + go.GetComponent<Toggle>().isOn);
        if (go.GetComponent<Slider>() != null) s.Append(" value=" + go.GetComponent<Slider>().value.ToString(CultureInfo.InvariantCulture));
        if (go.GetComponent<Selectable>() != null) s.Append(" interactable=" + go.GetComponent<Selectable>().interactable);
        if (go.GetComponent<Image>() != null && go.GetComponent<Image>().sprite != null) s.Append(" sprite=" + go.GetComponent<Image>().sprite.name);
        AudioSource audio = go.GetComponent<AudioSource>();
        if (audio != null) s.Append(" clip=" + (audio.clip != null ? audio.clip.name : "none") + " playing=" + audio.isPlaying + " mute=" + audio.mute);
        s.Append(" position=" + go.transform.position + " rotation=" + go.transform.eulerAngles + " scale=" + go.transform.localScale);
        for (int i = 0; i < go.transform.childCount; i++)
        {
            s.Append(i == 0 ? " children: " : ", ").Append(go.transform.GetChild(i).name);
        }
        return s.ToString();
    }
}
