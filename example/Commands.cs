// The player's side of the host: typed commands turned into button presses, animation events, keys,
// taps, joystick drags and frames.
using System;
using System.Globalization;
using JoyStickNew;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Commands
{
    static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

    public static void Run(string line)
    {
        string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        try
        {
            switch (words[0])
            {
                case "send": Send(words[1], words[2], words.Length > 3 ? (object)float.Parse(words[3], Invariant) : null); break;
                case "key": Key((KeyCode)Enum.Parse(typeof(KeyCode), words[1])); break;
                case "tap": Tap(words[1]); break;
                case "walk": Walk(float.Parse(words[1], Invariant), float.Parse(words[2], Invariant)); break;
                case "wait": Host.Run(float.Parse(words[1], Invariant)); break;
                case "show": Show(); break;
                default: Host.Log("unknown command: " + words[0]); break;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
        {
            Host.Log("usage: send OBJECT METHOD [NUMBER] | key NAME | tap OBJECT | walk X Z | wait SECONDS | show");
        }
    }

    /// <summary>A button's OnClick or an animation event: the method is sent to the object, then a frame runs.</summary>
    public static void Send(string objectName, string method, object value = null)
    {
        GameObject target = GameObject.Find(objectName);
        if (target == null) { Host.Log("no active object " + objectName); return; }
        target.SendMessage(method, value);
        Host.Step();
    }

    public static void Key(KeyCode key)
    {
        Host.QueueInput(() => Input.PressKey(key));
        Host.Step();
    }

    /// <summary>A finger taps the screen where the object shows: down for a frame, up the next.</summary>
    public static void Tap(string objectName)
    {
        GameObject target = GameObject.Find(objectName);
        if (target == null || Camera.main == null) { Host.Log("nothing to tap: " + objectName); return; }
        Vector3 point = target.transform.position;
        BoxCollider box = target.GetComponent<BoxCollider>();
        if (box != null) point += target.transform.rotation * box.center;
        Vector3 screen = Camera.main.WorldToScreenPoint(point);
        Host.Log("[tap] " + objectName + " at " + new Vector2(screen.x, screen.y));
        Host.QueueInput(() => Input.Mouse(screen, true));
        Host.Step();
        Host.QueueInput(() => Input.Mouse(screen, false));
        Host.Step();
    }

    /// <summary>The player walks to (x, z): a finger on the joystick drags toward it, frame by frame, until the
    /// player is there or stops moving (a checkpoint took control, or play is frozen).</summary>
    public static void Walk(float x, float z)
    {
        GameObject player = GameObject.FindGameObjectWithTag(Constant.TAG.PLAYER);
        CNAbstractController stick = player.GetComponent<Controller3DExample>().MovementJoystick;
        Vector2 finger = new Vector2((stick.TouchZoneMin.x + stick.TouchZoneMax.x) / 2 * Screen.width, (stick.TouchZoneMin.y + stick.TouchZoneMax.y) / 2 * Screen.height);
        TouchPhase phase = TouchPhase.Began;
        int still = 0;
        for (int frame = 0; frame < 3000 && still < 15; frame++)
        {
            Vector3 to = new Vector3(x, 0, z) - player.transform.position;
            to.y = 0;
            if (to.magnitude < 0.15f) break;
            Transform cam = Camera.main.transform;
            Vector3 forward = cam.forward, right = cam.right;
            forward.y = right.y = 0;
            Vector2 drag = new Vector2(Vector3.Dot(to.normalized, right.normalized), Vector3.Dot(to.normalized, forward.normalized));
            if (phase != TouchPhase.Began) finger += drag * 4;
            Touch touch = new Touch { fingerId = 1, position = finger, phase = phase };
            Host.QueueInput(() => Input.AddTouch(touch));
            Vector3 before = player.transform.position;
            Host.Step();
            still = Vector3.Distance(before, player.transform.position) < 0.001f && phase != TouchPhase.Began ? still + 1 : 0;
            phase = TouchPhase.Moved;
        }
        Touch lift = new Touch { fingerId = 1, position = finger, phase = TouchPhase.Ended };
        Host.QueueInput(() => Input.AddTouch(lift));
        Host.Step();
        Host.Log("[walk] player at " + player.transform.position);
    }

    public static void Show()
    {
        Host.Log("scene " + SceneManager.GetActiveScene().name + ", time scale " + Time.timeScale);
        foreach (GameObject go in Host.ActiveObjects())
        {
            Text text = go.GetComponent<Text>();
            Host.Log("  " + go.name + " " + go.transform.position + (text != null ? " \"" + text.text + "\"" : ""));
        }
    }
}
