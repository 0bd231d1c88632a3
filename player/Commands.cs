// A person's input as typed commands: show, click, drag, swipe, key, wait. Each is a thin wrapper
// over a function here that the tests call too.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each command returns an empty string when it acted and a message when it could not. Click, Drag,
/// Swipe and Key end with Host.Play(1f), so one second of game time passes before the next command
/// or Show reads the screen.
/// </summary>
public static class Commands
{
    /// <summary>Runs one command line and returns what it prints.</summary>
    public static string Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return "";
        // The range copy holds the arguments after the command word. For "click 패키지선택하기 2" it is
        // {"패키지선택하기", "2"}, and it is empty when only a command word was typed.
        string[] rest = words[1..];
        switch (words[0])
        {
            case "show": return Show();
            // The optional second argument is a 1-based count among active buttons of the same
            // name; without it the first match is pressed.
            case "click": return Click(rest[0], rest.Length > 1 ? int.Parse(rest[1]) : 1);
            // Every argument is parsed as a board cell number, so "drag 1 2 7" becomes Drag(1, 2,
            // 7); a non-numeric argument makes int.Parse throw.
            case "drag": return Drag(Array.ConvertAll(rest, int.Parse));
            case "swipe": return Swipe(float.Parse(rest[0], CultureInfo.InvariantCulture));
            case "key": return Key(rest);
            case "wait": Wait(float.Parse(rest[0], CultureInfo.InvariantCulture)); return "";
            default: return "unknown command: " + words[0] + " (show, click, drag, swipe, key, wait)";
        }
    }

    /// <summary>Plays the given game time.</summary>
    public static void Wait(float seconds)
    {
        Host.Play(seconds);
    }

    /// <summary>Presses the n-th active button of that name, as a person does: only if it can be pressed.</summary>
    public static string Click(string name, int n = 1)
    {
        // Buttons are gathered depth-first, each parent before its children, and only under the
        // main canvas. Inactive objects are skipped together with their whole subtree, so hidden
        // popups and the parentless Prefabs root are never matched.
        var found = new List<Button>();
        if (Scenes.MainCanvas) Collect(Scenes.MainCanvas.transform, t =>
        {
            Button b = t.GetComponent<Button>();
            // Names are compared after Plain strips "(Clone)", so an instantiated copy of a prefab
            // matches the prefab's own name.
            if (b != null && Plain(t.gameObject.name) == name) found.Add(b);
        });
        // With two matching buttons, "click X 3" fails here. The count appears in the message only
        // when it is above 1.
        if (found.Count < n) return "no active button " + name + (n > 1 ? " " + n : "");
        Button button = found[n - 1];
        // A button that is found but is not enabled or not interactable is reported instead of
        // pressed, so its listeners never run.
        if (!button.enabled || !button.interactable) return name + " is disabled";
        // Listeners are invoked directly, with no pointer event or raycast, so an object covering
        // the button does not stop the press.
        button.onClick.Invoke();
        Host.Play(1f);
        return "";
    }

    /// <summary>Holds the pointer on the first cell, moves it over the others one frame each, and lets go.</summary>
    public static string Drag(params int[] cells)
    {
        var points = new List<Vector3>();
        foreach (int cell in cells)
        {
            // Cells are looked up by CurAreaNum_, the number Show prints first in each board cell.
            // Without a GameMgr the lookup is skipped and info stays null.
            EachAreaInfo info = GameMgr.GetInstance() ? GameMgr.GetInstance().ListEachAreaInfoCS_.Find(x => x.CurAreaNum_ == cell) : null;
            if (info == null) return "no board cell " + cell;
            points.Add(info.transform.position);
        }
        foreach (Vector3 p in points)
        {
            // Every cell is resolved before the pointer moves, so one unknown number leaves the
            // pointer untouched. The press then starts on the first cell and stays down for one
            // frame at each cell in order.
            Host.SetPointer(true, p);
            Host.Frame();
        }
        Host.SetPointer(false, points[points.Count - 1]);
        Host.Frame();
        Host.Play(1f);
        return "";
    }

    /// <summary>Holds the pointer in the middle of the stage scroll view, moves it dx pixels over five frames, and lets go.</summary>
    public static string Swipe(float dx)
    {
        if (!Scenes.StageScroll) return "no stage screen";
        Vector3 centre = Scenes.StageScroll.transform.position;
        // The pointer is held for six frames at 0, 1/5 … 5/5 of dx from the centre. For dx = -500
        // the x offsets are 0, -100, -200, -300, -400 and -500.
        for (int i = 0; i <= 5; i++)
        {
            Host.SetPointer(true, centre + new Vector3(dx * i / 5f, 0f, 0f));
            Host.Frame();
        }
        Host.SetPointer(false, centre + new Vector3(dx, 0f, 0f));
        Host.Frame();
        Host.Play(1f);
        return "";
    }

    /// <summary>Presses each key for one frame, one after another.</summary>
    public static string Key(params string[] names)
    {
        foreach (string name in names)
        {
            // Parsing ignores case, so "escape" gives KeyCode.Escape. A bad name stops the loop
            // there: earlier keys have already been pressed, and the final second of play is
            // skipped.
            if (!Enum.TryParse(name, true, out KeyCode key)) return "unknown key " + name;
            Host.PressKey(key);
            Host.Frame();
        }
        Host.Play(1f);
        return "";
    }

    /// <summary>
    /// The screen: scene and open popups, then each active object with a text, a button or a
    /// sprite, in hierarchy order, and on the play screen the board and the path.
    /// </summary>
    public static string Show()
    {
        var sb = new StringBuilder();
        GameMgr gm = GameMgr.GetInstance();
        // MainCanvas is null until the Main scene is built. The loading screen is recognised by
        // the object named LoadingImage that Scenes.BuildLoading creates.
        if (!Scenes.MainCanvas || !gm)
        {
            GameObject loading = GameObject.Find("LoadingImage");
            return loading ? "loading screen" : "nothing to show";
        }
        var popups = new List<string>();
        var board = new HashSet<Transform>();
        // The board layers are collected so that ShowTree skips them; on the play screen ShowBoard
        // prints them as a grid instead.
        foreach (GameObject root in BoardRoots(gm)) board.Add(root.transform);
        foreach (Transform child in Children(Scenes.MainCanvas.transform))
            if (child.gameObject.activeSelf && child.name.StartsWith("Popup")) popups.Add(child.name);
        sb.AppendLine("scene: " + gm.SceneCS.CurSceneType_ + (popups.Count > 0 ? "   popups: " + string.Join(", ", popups) : ""));
        ShowTree(Scenes.MainCanvas.transform, 0, board, sb);
        if (gm.SceneCS.CurSceneType_ == SceneType.씬스테이지)
        {
            sb.Append("page dots:");
            // A dot whose red channel is full marks the current page.
            foreach (GameObject dot in gm.scrollMoveCS.listPosView)
                sb.Append(dot.GetComponent<Image>().color.r >= 1f ? " (*)" : " ( )");
            sb.AppendLine("   scroll position " + Scenes.StageScroll.horizontalNormalizedPosition.ToString("0.00", CultureInfo.InvariantCulture));
        }
        if (gm.SceneCS.CurSceneType_ == SceneType.씬플레이) ShowBoard(gm, sb);
        return sb.ToString().TrimEnd();
    }

    /// <summary>
    /// Depth grows only below children that printed a line, so silent containers add no indent.
    /// SceneStart has no text, button or sprite of its own, so its buttons print at SceneStart's
    /// own depth.
    /// </summary>
    static void ShowTree(Transform t, int depth, HashSet<Transform> board, StringBuilder sb)
    {
        foreach (Transform child in Children(t))
        {
            if (!child.gameObject.activeSelf || board.Contains(child)) continue;
            Button button = child.GetComponent<Button>();
            Text text = child.GetComponent<Text>();
            Image image = child.GetComponent<Image>();
            string line = "";
            if (button != null) line += "[" + Plain(child.name) + "]" + (button.enabled && button.interactable ? "" : " disabled");
            if (text != null) line += Plain(child.name) + " \"" + text.text + "\"";
            // A button and a text on one object join into one line, such as "[Name]Name "text"".
            // The name is added before a sprite only when nothing came before it.
            if (image != null && image.sprite != null) line += (line == "" ? Plain(child.name) : "") + " <" + image.sprite.name + ">";
            if (line != "") sb.AppendLine(new string(' ', depth * 2) + line);
            ShowTree(child, line != "" ? depth + 1 : depth, board, sb);
        }
    }

    /// <summary>N rows of cells: cell number, #number shown, @place on the path, * lit, ! flashing red.</summary>
    static void ShowBoard(GameMgr gm, StringBuilder sb)
    {
        List<EachAreaInfo> cells = gm.ListEachAreaInfoCS_;
        List<EachAreaInfo> path = gm.ListConnectAreaInfoCS_;
        // The board is taken to be square: 25 cells give n = 5. Cell i sits at row i / n and
        // column i % n, so row 2, column 3 is cells[13].
        int n = (int)Math.Round(Math.Sqrt(cells.Count));
        Transform fronts = gm.GameMapMgrCS.AreaInnerFrontRoot.transform;
        Transform backs = gm.GameMapMgrCS.AreaBackRoot.transform;
        sb.AppendLine("board " + n + "x" + n + " (cell #number shown @place on the path, * lit, ! flashing red):");
        for (int row = 0; row < n; row++)
        {
            var line = new StringBuilder();
            for (int col = 0; col < n; col++)
            {
                int i = row * n + col;
                EachAreaInfo cell = cells[i];
                string s = cell.CurAreaNum_.ToString();
                if (cell.IdxNum_ > 0) s += "#" + cell.IdxNum_;
                // IndexOf gives the 0-based place in the connected path, which is printed from 1;
                // -1 means the cell is not on the path.
                int place = path.IndexOf(cell);
                if (place >= 0) s += "@" + (place + 1);
                // Front and back images are taken from the layer root's child at the cell's own
                // index. Those roots must therefore list one child per cell, in cell-list order; a
                // missing child just leaves the mark off.
                Image front = i < fronts.childCount ? fronts.GetChild(i).GetComponent<Image>() : null;
                if (front != null && front.gameObject.activeSelf && front.sprite != null && front.sprite.name == "BulbOn") s += "*";
                Image back = i < backs.childCount ? backs.GetChild(i).GetComponent<Image>() : null;
                // Any alpha above zero counts. The AreaBack prefab starts at alpha 0, so "!"
                // appears only while something raises it.
                if (back != null && back.color.a > 0f) s += "!";
                line.Append(s.PadRight(10));
            }
            sb.AppendLine("  " + line.ToString().TrimEnd());
        }
        sb.AppendLine("path: " + string.Join(" ", path.ConvertAll(c => c.CurAreaNum_)));
    }

    static IEnumerable<GameObject> BoardRoots(GameMgr gm)
    {
        GameMapMgr m = gm.GameMapMgrCS;
        return new[] { m.lineRoot, m.AreaBackRoot, m.ConnectRoot, m.AreaInnerBackRoot, m.AreaInnerFrontRoot, m.AreaInnetTextRoot, m.AreaInfoRoot, m.AreaClickRoot, gm.ClickRoundObj };
    }

    static void Collect(Transform t, Action<Transform> visit)
    {
        foreach (Transform child in Children(t))
        {
            if (!child.gameObject.activeSelf) continue;
            visit(child);
            Collect(child, visit);
        }
    }

    static IEnumerable<Transform> Children(Transform t)
    {
        for (int i = 0; i < t.childCount; i++) yield return t.GetChild(i);
    }

    static string Plain(string name)
    {
        return name.Replace("(Clone)", "");
    }
}
