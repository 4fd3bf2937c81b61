using System;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// Runs the game on the engine stand-in and drives it with touch commands, one a line:
/// tap NAME, steer DX DY, hold, lift, escape, wait S. After each it prints one screen line.
/// The commands are public, so that the tests drive the game the same way.
/// </summary>
public static class Host
{
    public const float FrameTime = 1f / 60;

    // One finger for each job: taps, steering, and holding the speed joystick.
    const int TapFinger = 1;
    const int SteerFinger = 2;
    const int HoldFinger = 3;

    static readonly Vector2 SteerStart = new Vector2(600, 240);
    static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

    static bool steerDown;
    static bool holdDown;

    /// <summary>A fresh engine at Menu2, with PlayerPrefs kept in that file (null: in memory).</summary>
    public static void Start(string playerPrefsFile)
    {
        Engine.Reset(playerPrefsFile);
        steerDown = false;
        holdDown = false;
        Screen.width = 800;
        Screen.height = 480;
        SystemInfo.supportsVibration = true;
        Scenes.Register();
        Engine.LoadScene("Menu2");
        Frame();
    }

    public static void Frame()
    {
        Engine.RunFrame(FrameTime);
    }

    /// <summary>Taps the active button of that name: down one frame, up one frame. False when there is none.</summary>
    public static bool Tap(string name)
    {
        GuiButton button = FindButton(name);
        if (button == null) return false;
        Vector3 point = Cameras.GetGUICamera().WorldToScreenPoint(button.transform.position);
        Engine.FingerDown(TapFinger, new Vector2(point.x, point.y));
        Frame();
        Engine.FingerUp(TapFinger);
        Frame();
        return true;
    }

    /// <summary>
    /// The steering finger goes down at (600, 240) if it is not down, then moves by (dx, dy); it stays
    /// down. A finger cannot leave the screen, so the point is kept on its pixels (0..799, 0..479).
    /// </summary>
    public static void Steer(float dx, float dy)
    {
        if (!steerDown)
        {
            Engine.FingerDown(SteerFinger, SteerStart);
            steerDown = true;
            Frame();
        }
        float x = Math.Max(0, Math.Min(Screen.width - 1, SteerStart.x + dx));
        float y = Math.Max(0, Math.Min(Screen.height - 1, SteerStart.y + dy));
        Engine.FingerMove(SteerFinger, new Vector2(x, y));
        Frame();
    }

    /// <summary>A finger down on the centre of SpeedJoystick's touch zone, one frame; it stays down. False without a SpeedJoystick.</summary>
    public static bool Hold()
    {
        SpeedJoystick joystick = UnityEngine.Object.FindObjectOfType(typeof(SpeedJoystick)) as SpeedJoystick;
        if (joystick == null) return false;
        Rect zone = joystick.touchZone;
        Vector2 centre = new Vector2(zone.x + zone.width / 2, zone.y + zone.height / 2);
        if (holdDown)
            Engine.FingerMove(HoldFinger, centre);
        else
            Engine.FingerDown(HoldFinger, centre);
        holdDown = true;
        Frame();
        return true;
    }

    /// <summary>Every finger up, one frame.</summary>
    public static void Lift()
    {
        if (steerDown) Engine.FingerUp(SteerFinger);
        if (holdDown) Engine.FingerUp(HoldFinger);
        steerDown = false;
        holdDown = false;
        Frame();
    }

    /// <summary>Escape (the back key) down for one frame.</summary>
    public static void Escape()
    {
        Engine.PressKey(KeyCode.Escape);
        Frame();
    }

    /// <summary>Frames for that many seconds (fewer if the game quits).</summary>
    public static void Wait(float seconds)
    {
        int frames = (int)Math.Round(seconds / FrameTime);
        for (int i = 0; i < frames && !Engine.quitCalled; i++)
            Frame();
    }

    /// <summary>
    /// "scene gameState timeScale=0.00 [z=0.0] | name=text ... | buttons: ... | shown: ...":
    /// the active text meshes, GuiButtons, and objects holding a Menu, Helper, HighScore or Cart.
    /// </summary>
    public static string ScreenLine()
    {
        StringBuilder line = new StringBuilder();
        line.Append(Application.loadedLevelName).Append(' ').Append(GlobalOptions.gameState)
            .Append(" timeScale=").Append(Time.timeScale.ToString("0.00", Invariant));
        Player player = UnityEngine.Object.FindObjectOfType(typeof(Player)) as Player;
        if (player != null)
            line.Append(" z=").Append(player.transform.position.z.ToString("0.0", Invariant));

        line.Append(" |");
        foreach (tk2dTextMesh text in Found<tk2dTextMesh>())
            line.Append(' ').Append(text.name).Append('=').Append(text.text);

        line.Append(" | buttons:");
        foreach (GuiButton button in Found<GuiButton>())
            line.Append(' ').Append(button.name);

        line.Append(" | shown:");
        foreach (Zalvatix script in Found<Zalvatix>())
            if (script is Menu || script is Helper || script is HighScore || script is Cart)
                line.Append(' ').Append(script.name);
        return line.ToString();
    }

    /// <summary>Does one command line and returns the text to print: the screen line, "no NAME", or "quit".</summary>
    public static string Run(string commandLine)
    {
        string[] words = commandLine.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return ScreenLine();
        float a, b;
        switch (words[0])
        {
            case "tap":
                if (words.Length != 2) return "usage: tap NAME";
                if (!Tap(words[1])) return "no " + words[1];
                break;
            case "steer":
                if (words.Length != 3 || !Number(words[1], out a) || !Number(words[2], out b))
                    return "usage: steer DX DY";
                Steer(a, b);
                break;
            case "hold":
                if (!Hold()) return "no SpeedJoystick";
                break;
            case "lift":
                Lift();
                break;
            case "escape":
                Escape();
                break;
            case "wait":
                if (words.Length != 2 || !Number(words[1], out a)) return "usage: wait S";
                Wait(a);
                break;
            default:
                return "unknown command: " + commandLine.Trim();
        }
        return Engine.quitCalled ? "quit" : ScreenLine();
    }

    public static void Main(string[] args)
    {
        Start("playerprefs.txt");
        Console.WriteLine(ScreenLine());
        string commandLine;
        while ((commandLine = Console.ReadLine()) != null)
        {
            if (commandLine.Trim().Length == 0) continue;
            Console.WriteLine(Run(commandLine));
            if (Engine.quitCalled) break;
        }
    }

    static GuiButton FindButton(string name)
    {
        foreach (GuiButton button in Found<GuiButton>())
            if (button.name == name) return button;
        return null;
    }

    /// <summary>The active objects of the loaded scene that hold a T.</summary>
    static T[] Found<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectsOfType(typeof(T)) as T[] ?? new T[0];
    }

    static bool Number(string word, out float value)
    {
        return float.TryParse(word, NumberStyles.Float, Invariant, out value);
    }
}
