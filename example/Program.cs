// The start: builds the scenes, loads scene 0 and runs the commands read from standard input, one a
// line, each followed by one frame. Arguments: [width height [dpi]] of the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using WelveRa;

/// <summary>
/// Start-up arguments first set the screen, so they are in place before any scene builds its
/// objects.
/// </summary>
static class Program
{
    static void Main(string[] args)
    {
        // With the invariant culture, float.Parse of the arguments and commands and the numbers
        // written to the console all use a dot as the decimal separator, whatever the machine's
        // locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        if (args.Length >= 2)
        {
            // The size is set before Scenes.Register and the first load, because Pages sizes its
            // paged panel from Screen.width and Screen.height at build time.
            Screen.width = int.Parse(args[0]);
            Screen.height = int.Parse(args[1]);
        }
        if (args.Length >= 3) Screen.dpi = float.Parse(args[2]);
        Scenes.Register();
        SceneManager.LoadScene(0);
        // One frame runs before the first command is read, so scene 0's objects have had a frame
        // when input starts.
        Engine.Frame();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            // Blank lines and lines starting with # are skipped entirely: no echo and no frame.
            if (line.Length == 0 || line.StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            Run(line);
            // Every other line, even one Run cannot match, is followed by exactly one frame.
            Engine.Frame();
        }
        // Prefs are written once, after standard input ends.
        PlayerPrefs.Save();
    }

    static float F(string s) => float.Parse(s);

    static void Run(string line)
    {
        // Words are split on single spaces, so "down 10 20" gives w = {"down", "10", "20"}.
        string[] w = line.Split(' ');
        switch (w[0])
        {
            // An optional third word names the object pressed, found with Engine.Find; without it
            // the target passed is null.
            case "down": EventSystem.Down(new Vector2(F(w[1]), F(w[2])), w.Length > 3 ? Engine.Find(w[3]) : null); break;
            case "move": EventSystem.Move(new Vector2(F(w[1]), F(w[2]))); break;
            case "up": EventSystem.Up(); break;
            // The word must spell a KeyCode member exactly, since Enum.Parse is case-sensitive
            // here.
            case "key": Input.Press(Enum.Parse<KeyCode>(w[1])); break;
            case "wait": Engine.Run(F(w[1])); break;
            case "answer": MobileNativeUI.Answer(int.Parse(w[1])); break;
            case "net":
                // Only the word "off" makes the network unreachable; any other word makes it
                // reachable over a local network.
                Application.internetReachability = w[1] == "off" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
                break;
            case "show": Show(w.Length > 1 ? w[1] : null); break;
            // Any other first word is read as Type.Method and the rest of the line, inner spaces
            // kept, is its one argument: "SpaMaskChanger.LongButtonPress Soap" calls
            // LongButtonPress("Soap").
            default: Call(w[0], w.Length > 1 ? line.Substring(w[0].Length + 1) : null); break;
        }
    }

    /// <summary>What a button's On Click entry does: Type.Method with one argument or none.</summary>
    static void Call(string target, string argument)
    {
        string[] tm = target.Split('.');
        // Picks the first live MonoBehaviour, in Engine.Objects order, whose type's short name
        // matches, so the namespace is ignored and a second instance is never reached.
        var component = Engine.Objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).FirstOrDefault(b => b.GetType().Name == tm[0]);
        // The overload is chosen by name and arity only: no argument needs a parameterless method,
        // an argument needs a one-parameter one.
        var method = component?.GetType().GetMethods().FirstOrDefault(m => m.Name == tm[1] && m.GetParameters().Length == (argument == null ? 0 : 1));
        if (method == null)
        {
            Console.WriteLine($"no live {target}");
            return;
        }
        // The argument text is converted to the parameter's type, so "2" becomes an int 2 for
        // LongButtonPress(int).
        object[] args = argument == null ? null : new[] { Convert.ChangeType(argument, method.GetParameters()[0].ParameterType) };
        try
        {
            object result = method.Invoke(component, args);
            // A result is printed only for non-void methods, after "=> ".
            if (method.ReturnType != typeof(void)) Console.WriteLine("=> " + result);
        }
        catch (TargetInvocationException e) { Engine.Report(e.InnerException, component, tm[1]); }
    }

    static void Show(string name)
    {
        // With no name, lists the active scene and the names of all of Engine.Objects.
        if (name == null)
        {
            Console.WriteLine($"scene {SceneManager.GetActiveScene().name}: " + string.Join(" ", Engine.Objects.Select(o => o.name)));
            return;
        }
        var go = Engine.Find(name);
        if (go == null)
        {
            Console.WriteLine(name + ": none");
            return;
        }
        var t = (RectTransform)go.transform;
        var parts = new List<string> { $"active={go.activeSelf}", $"pos={t.anchoredPosition}" };
        // Scale is printed only when it differs from 1, using its x component.
        if (t.localScale.x != 1) parts.Add($"scale={t.localScale.x:0.###}");
        // One part is added per recognised component, in component order; other component types
        // add nothing.
        foreach (var c in go.GetComponents<Component>())
        {
            switch (c)
            {
                case Image i:
                    parts.Add($"sprite={i.sprite?.name} color={(Color32)i.color}");
                    if (i.sprite?.texture != null) parts.Add(Painted(i.sprite.texture));
                    break;
                case Animator a: parts.Add($"animator={(a.enabled ? "on" : "off")} state={a.state} speed={a.speed}"); break;
                case Text x: parts.Add($"text=\"{x.text}\""); break;
                case Scrollbar s: parts.Add($"value={s.value:0.###}"); break;
                case BoxCollider b: parts.Add($"collider={(b.enabled ? "on" : "off")}"); break;
                case AudioSource s: parts.Add($"audio={s.playing?.name}{(s.mute ? "(muted)" : "")}"); break;
                case Rigidbody r: parts.Add($"gravity={r.useGravity}"); break;
                case Button b: parts.Add($"button={(b.enabled ? "on" : "off")}"); break;
                case Canvas v: parts.Add($"renderMode={v.renderMode}"); break;
            }
        }
        Console.WriteLine(name + ": " + string.Join(" ", parts));
    }

    /// <summary>How many pixels are not transparent, their bounds and the first one's colour.</summary>
    static string Painted(Texture2D tex)
    {
        // Pixel index i lies at column i % width and row i / width: in a 256-wide texture, index
        // 513 is at x 1, y 2.
        Color[] px = tex.GetPixels();
        var painted = Enumerable.Range(0, px.Length).Where(i => px[i].a > 0).ToList();
        // A pixel counts as painted when its alpha is above zero, so a texture made of Color.clear
        // reports painted=0.
        if (painted.Count == 0) return $"painted=0 size={tex.width}x{tex.height}";
        int x0 = painted.Min(i => i % tex.width), x1 = painted.Max(i => i % tex.width);
        int y0 = painted.Min(i => i / tex.width), y1 = painted.Max(i => i / tex.width);
        // painted[0] is the lowest index, so first is the colour of the lowest-row, leftmost
        // painted pixel.
        return $"painted={painted.Count} size={tex.width}x{tex.height} bounds={x0},{y0}-{x1},{y1} first={(Color32)px[painted[0]]}";
    }
}
