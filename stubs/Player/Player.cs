// Stands in for the Unity player (the host program): it boots the launch scene, builds the root
// objects of "GameScene" when the game loads it, feeds touches, keys, focus and pause, runs the
// frames, and prints what the screen shows. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Player
{
    private readonly string _dataDir;
    private readonly TextWriter _out;

    public Player(string dataDir, TextWriter output)
    {
        _dataDir = dataDir;
        _out = output;
    }

    /// <summary>Boots the launch scene and runs the game until the home screen is up.</summary>
    public void Boot()
    {
        Directory.CreateDirectory(_dataDir);
        EngineHost.Reset(_dataDir);
        EngineHost.Log = _out;
        EngineHost.SceneLoader = LoadScene;
        EngineHost.CreatePlaceholder("ApplicationScene", null, typeof(ApplicationScene));
        EngineHost.Run(1f);
        Show();
    }

    private void LoadScene(string scene)
    {
        // Only GameScene can be loaded here; any other name prints an error and loads nothing,
        // whereas the Unity player loads any scene in the build.
        if (scene != "GameScene")
        {
            _out.WriteLine("error: no scene " + scene);
            return;
        }
        // Every root exists before the game manager wakes, as in a loaded scene.
        EngineHost.CreatePlaceholder("Main Camera", null, typeof(Camera));
        EngineHost.CreatePlaceholder("EventSystem", null, typeof(EventSystem));
        GameObject canvas = EngineHost.CreatePlaceholder("Canvas", null, typeof(Canvas));
        EngineHost.CreatePlaceholder("LoginPanel", canvas.transform, typeof(LoginPanel));
        EngineHost.CreatePlaceholder("LevelPanel", canvas.transform, typeof(LevelPanel));
        EngineHost.CreatePlaceholder("StoryLevelPanel", canvas.transform, typeof(StoryLevelPanel));
        EngineHost.CreatePlaceholder("GamePlayMainUI", canvas.transform, typeof(GamePlayMainUI));
        EngineHost.CreatePlaceholder("TipsPanel", canvas.transform, typeof(TipsPanel));
        GameObject slicing = EngineHost.CreatePlaceholder("SlicingController", null);
        EngineHost.CreatePlaceholder("SliceableObjects", slicing.transform);
        EngineHost.CreatePlaceholder("ScanObjects", slicing.transform);
        EngineHost.CreatePlaceholder("SplineRoot", slicing.transform);
        slicing.AddComponent<Slicer2DController>();
        EngineHost.CreatePlaceholder("LivesSystem", null, typeof(LivesSystem));
        EngineHost.CreatePlaceholder("GameManager", null, typeof(GameManager));
    }

    /// <summary>Runs one command line; false once the player quits.</summary>
    public bool Execute(string line)
    {
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return true;
        }
        _out.WriteLine("> " + line.Trim());
        try
        {
            switch (words[0])
            {
                case "tap" when words.Length >= 2:
                    Tap(words[1], words.Length > 2 ? words[2] : null, words.Length > 3 ? string.Join(" ", words.Skip(3)) : null);
                    return true;
                case "drag" when words.Length == 5:
                    float[] p = words.Skip(1).Select(w => float.Parse(w, CultureInfo.InvariantCulture)).ToArray();
                    Drag(new Vector3(p[0], p[1]), new Vector3(p[2], p[3]));
                    return true;
                case "wait" when words.Length == 2:
                    EngineHost.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                    return true;
                case "show":
                    Show();
                    return true;
                case "focus" when words.Length == 2 && (words[1] == "on" || words[1] == "off"):
                    EngineHost.SetFocus(words[1] == "on");
                    EngineHost.Step();
                    return true;
                case "pause" when words.Length == 2 && (words[1] == "on" || words[1] == "off"):
                    EngineHost.SetPause(words[1] == "on");
                    EngineHost.Step();
                    return true;
                case "back":
                    EngineHost.PressKeyUp(KeyCode.Escape);
                    EngineHost.Step();
                    return true;
                case "quit":
                    EngineHost.Quit();
                    return false;
            }
        }
        catch (FormatException)
        {
        }
        _out.WriteLine("error: unknown command: " + line.Trim());
        return true;
    }

    private void Tap(string path, string handler, string arg)
    {
        // A tap is not a pointer click routed through the EventSystem, as a real touch would be:
        // it flips every Toggle on the control, then calls the named handler on it and its parents
        // by SendMessageUpwards, passing a number when the argument parses as an int.
        GameObject control = FindControl(path);
        if (control == null)
        {
            _out.WriteLine("error: nothing at " + path);
            return;
        }
        // GetComponents never grows a placeholder, so looking does not add a blank control.
        foreach (Toggle toggle in control.GetComponents<Toggle>())
        {
            toggle.isOn = !toggle.isOn;
        }
        if (handler != null)
        {
            if (arg == null)
            {
                // A handler taking a GameObject gets the control, as a click wired with the button itself.
                control.SendMessageUpwards(handler, control, SendMessageOptions.RequireReceiver);
            }
            else
            {
                control.SendMessageUpwards(handler, int.TryParse(arg, out int number) ? number : arg, SendMessageOptions.RequireReceiver);
            }
        }
        EngineHost.Step();
    }

    private void Drag(Vector3 from, Vector3 to)
    {
        // A real screen reports the finger in every frame it moves; here a drag is one Began
        // touch, six evenly spaced Moved touches, and an Ended touch, each given its own frame,
        // followed by one frame with no touch. For example, a drag from 0 to 60 pixels moves 10
        // pixels a frame.
        const int moves = 6;
        Vector2 start = Camera.main.WorldToScreenPoint(from);
        Vector2 end = Camera.main.WorldToScreenPoint(to);
        Vector2 last = start;
        EngineHost.SetTouches(new Touch { fingerId = 0, position = start, phase = TouchPhase.Began });
        EngineHost.Step();
        for (int i = 1; i <= moves; i++)
        {
            Vector2 point = Vector2.Lerp(start, end, (float)i / moves);
            EngineHost.SetTouches(new Touch { fingerId = 0, position = point, deltaPosition = point - last, phase = TouchPhase.Moved });
            EngineHost.Step();
            last = point;
        }
        EngineHost.SetTouches(new Touch { fingerId = 0, position = end, phase = TouchPhase.Ended });
        EngineHost.Step();
        EngineHost.SetTouches();
        EngineHost.Step();
    }

    /// <summary>The active object whose path ends with the given one; "(Clone)" and spaces may be left out.</summary>
    private GameObject FindControl(string path)
    {
        string wanted = "/" + path.Trim('/');
        foreach (GameObject go in ActiveObjects())
        {
            string full = "/" + PathOf(go.transform);
            if (full.EndsWith(wanted) || full.Replace("(Clone)", string.Empty).Replace(" ", string.Empty).EndsWith(wanted))
            {
                return go;
            }
        }
        return null;
    }

    private static IEnumerable<GameObject> ActiveObjects()
    {
        var stack = new Stack<Transform>(EngineHost.Roots().Where(g => g != null && g.activeSelf).Select(g => g.transform).Reverse());
        while (stack.Count > 0)
        {
            Transform t = stack.Pop();
            yield return t.gameObject;
            for (int i = t.childCount - 1; i >= 0; i--)
            {
                Transform child = t.GetChild(i);
                if (child != null && child.gameObject.activeSelf)
                {
                    stack.Push(child);
                }
            }
        }
    }

    private static string PathOf(Transform t)
    {
        return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
    }

    /// <summary>Prints the active panels and dialogs, the texts, and the pieces on the board.</summary>
    public void Show()
    {
        // Nothing is drawn; instead, the panels, dialogs, texts, animator states and board pieces
        // that the screen would show are printed as lines of text.
        List<GameObject> active = ActiveObjects().ToList();
        GameObject canvas = GameObject.Find("Canvas");
        if (canvas != null)
        {
            var panels = new List<string>();
            foreach (Transform child in canvas.transform)
            {
                if (child.gameObject.activeSelf)
                {
                    panels.Add(child.name);
                }
            }
            _out.WriteLine("screen: " + string.Join(", ", panels));
        }
        var dialogs = active.SelectMany(go => go.GetComponents<DialogBase>()).Select(d => d.GetType().Name);
        _out.WriteLine("dialogs: " + string.Join(", ", dialogs));
        foreach (GameObject go in active)
        {
            foreach (Text text in go.GetComponents<Text>())
            {
                if (!string.IsNullOrEmpty(text.text))
                {
                    _out.WriteLine("text " + PathOf(go.transform) + ": " + text.text.Replace("\n", "\\n"));
                }
            }
        }
        foreach (GameObject go in active)
        {
            foreach (Animator animator in go.GetComponents<Animator>())
            {
                if (animator.enabled && animator.CurrentState != null)
                {
                    _out.WriteLine("playing " + PathOf(go.transform) + ": " + animator.CurrentState);
                }
            }
        }
        int cuts = active.Count(go => go.GetComponents<GameUICutNode>().Length > 0);
        int pieceNodes = active.Count(go => go.GetComponents<GameUIPieceNode>().Length > 0);
        if (cuts + pieceNodes > 0)
        {
            _out.WriteLine("hud: cuts " + cuts + ", pieces " + pieceNodes);
        }
        GameObject board = GameObject.Find("SlicingController");
        Transform pieces = board != null ? board.transform.Find("SliceableObjects") : null;
        if (pieces != null)
        {
            foreach (Transform piece in pieces)
            {
                foreach (Slicer2D slicer in piece.GetComponents<Slicer2D>())
                {
                    _out.WriteLine("piece " + piece.name + ": area " + slicer.GetPolygonToSlice().GetArea().ToString("0.###", CultureInfo.InvariantCulture));
                }
            }
        }
    }
}
