// The input commands a run reads from standard input, one a line:
//   wait N                  run N frames
//   axis NAME VALUE [NAME VALUE ...] [N]   hold axes (Horizontal, Vertical, Joypad_0_DPadX, ...) for N frames (default 1)
//   button NAME [NAME ...] [N]   hold buttons (KB_Inventory, KB_Interact, Cross, ...) together for N frames (default 1)
//   hold NAME / lift NAME   keep a button held over the next commands / release it (no frame runs)
//   key KEYCODE [N]         hold a key (Alpha1, F3, ...) for N frames (default 1)
//   mouse X Y               move the mouse to screen pixel X, Y
//   point NAME[#K]          move the mouse onto the named object on screen (#K: the K-th active one of that name)
//   aim NAME[#K]            move the mouse onto where the named object of the world shows on screen
//   click [BUTTON] [N]      hold a mouse button (0 left, 1 right) for N frames (default 1)
//   mousedown [BUTTON]      press a mouse button and keep it held (one frame runs)
//   mouseup [BUTTON]        release a held mouse button (one frame runs)
//   touch ID X Y [N]        a finger down at X, Y (moved there if already down) for N frames (default 1)
//   touch ID @NAME[#K] [N]  the same, onto the named object on screen
//   release ID              lift a finger (one frame)
//   joypad NAME             a joypad of that name is connected
//   print NAME[#K]          print the first object of that name (active flag, position) how many of that name are active, and what it shows
//   # ...                   a comment
// A held input is released when its frames are over.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public class InputScript
{
    private readonly TextReader mReader;

    public InputScript(TextReader reader) { mReader = reader; }

    private static float num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
    private static int count(string[] p, int index) { return p.Length > index ? int.Parse(p[index]) : 1; }

    /// <summary>Reads and carries out one command; false at the end of the input.</summary>
    public bool Next()
    {
        string line = mReader.ReadLine();
        if (line == null) return false;
        line = line.Trim();
        if (line.Length == 0 || line.StartsWith("#")) return true;
        string[] p = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        switch (p[0])
        {
            case "wait":
                Program.Run(count(p, 1));
                break;
            case "axis":
                int pairs = (p.Length - 1) / 2;
                for (int i = 0; i < pairs; i++) Input.Axes[p[1 + 2 * i]] = num(p[2 + 2 * i]);
                Program.Run(count(p, 1 + 2 * pairs));
                for (int i = 0; i < pairs; i++) Input.Axes.Remove(p[1 + 2 * i]);
                break;
            case "button":
                int names = int.TryParse(p[p.Length - 1], out int frames) && p.Length > 2 ? p.Length - 2 : p.Length - 1;
                for (int i = 1; i <= names; i++) Input.Buttons.Add(p[i]);
                Program.Run(names == p.Length - 1 ? 1 : frames);
                for (int i = 1; i <= names; i++) Input.Buttons.Remove(p[i]);
                break;
            case "hold":
                Input.Buttons.Add(p[1]);
                break;
            case "lift":
                Input.Buttons.Remove(p[1]);
                break;
            case "key":
                var key = (KeyCode)Enum.Parse(typeof(KeyCode), p[1], true);
                Input.Keys.Add(key);
                Program.Run(count(p, 2));
                Input.Keys.Remove(key);
                break;
            case "mouse":
                Input.mousePosition = new Vector3(num(p[1]), num(p[2]), 0);
                break;
            case "point":
                GameObject target = Engine.FindLive(line.Substring(6).Trim());
                if (target != null) Input.mousePosition = target.transform.position;
                break;
            case "aim":
                GameObject aimed = Engine.FindLive(line.Substring(4).Trim());
                GameObject eye = Engine.FindLive("Main Camera");
                if (aimed != null && eye != null) Input.mousePosition = eye.GetComponent<Camera>().WorldToScreenPoint(aimed.transform.position);
                break;
            case "click":
                int b = p.Length > 1 ? int.Parse(p[1]) : 0;
                Input.MouseButtons[b] = true;
                Program.Run(count(p, 2));
                Input.MouseButtons[b] = false;
                break;
            case "mousedown":
            case "mouseup":
                Input.MouseButtons[p.Length > 1 ? int.Parse(p[1]) : 0] = p[0] == "mousedown";
                Program.Run(1);
                break;
            case "touch":
                if (p[2].StartsWith("@"))
                {
                    GameObject onto = Engine.FindLive(p[2].Substring(1));
                    if (onto != null) touch(int.Parse(p[1]), onto.transform.position);
                    Program.Run(count(p, 3));
                    break;
                }
                touch(int.Parse(p[1]), new Vector2(num(p[2]), num(p[3])));
                Program.Run(count(p, 4));
                break;
            case "release":
                int id = int.Parse(p[1]);
                int at = Input.Touches.FindIndex(t => t.fingerId == id);
                if (at >= 0)
                {
                    Touch t = Input.Touches[at];
                    t.phase = TouchPhase.Ended;
                    t.deltaPosition = Vector2.zero;
                    Input.Touches[at] = t;
                    Program.Run(1);
                    Input.Touches.RemoveAll(x => x.fingerId == id);
                }
                break;
            case "print":
                string name = line.Substring(6).Trim();
                GameObject go = Engine.FindLive(name);
                Debug.Log("[print] frame " + Engine.FrameCount + " " + name + (go == null ? " missing" : (go.activeInHierarchy ? " active" : " inactive") + " at " + go.transform.position + " scale " + go.transform.localScale + ", " + Engine.CountActive(name) + " active" + (go == null ? string.Empty : "; " + Engine.Describe(go))));
                break;
            case "joypad":
                Input.JoystickNames = new[] { string.Join(" ", p, 1, p.Length - 1) };
                break;
            default:
                Console.Error.WriteLine("unknown input command: " + line);
                break;
        }
        return true;
    }

    private static void touch(int id, Vector2 position)
    {
        int at = Input.Touches.FindIndex(t => t.fingerId == id);
        if (at < 0)
        {
            Input.Touches.Add(new Touch { fingerId = id, position = position, phase = TouchPhase.Began });
            return;
        }
        Touch old = Input.Touches[at];
        Input.Touches[at] = new Touch { fingerId = id, position = position, deltaPosition = position - old.position, phase = position == old.position ? TouchPhase.Stationary : TouchPhase.Moved };
    }
}
