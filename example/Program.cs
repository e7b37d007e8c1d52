/*
 * Reads commands from standard input and turns each into simulated input, a direct script call or
 * a run of 0.02 s frames through Host. It reaches the player, HUD and rope through the static
 * fields that Scenes fills. Script output is redirected into captured. After every command, Flush
 * prints that output indented, then Status adds one line built from PlayerPrefs, Time and, in
 * Gameplay, the HUD and rope state.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// The start: plays the host's part. It builds the scenes, starts at "loading", steps 0.02 s frames and
/// reads one command a line, then prints the scripts' log lines and one status line.
/// </summary>
static class Program
{
    const float Frame = 0.02f;
    /// <summary>
    /// Initialised before Main redirects Console, so flushed lines and status lines still reach the
    /// real console while script output goes into captured.
    /// </summary>
    static readonly TextWriter output = Console.Out;
    static readonly StringWriter captured = new StringWriter();

    static void Main()
    {
        Console.SetOut(captured);
        Scenes.Register();
        Host.Load("loading");
        // The loading scene is built but no frame has run yet, so this first line shows t=0.00.
        output.WriteLine(Status());
        string line;
        while ((line = Console.In.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            if (words[0] == "quit") break;
            try { Command(words); }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException || e is NullReferenceException) { Console.WriteLine("? " + line); }
            Flush();
            output.WriteLine(Status());
        }
        // Quit sends OnApplicationQuit and destroys the scene; the last Flush prints what that
        // logged, with no status line after it.
        Host.Quit();
        Flush();
    }

    static void Command(string[] w)
    {
        switch (w[0])
        {
            case "K": Press(KeyCode.K); break;
            case "1": Press(KeyCode.Alpha1); break;
            case "2": Press(KeyCode.Alpha2); break;
            case "wait": Run(w.Length > 1 ? int.Parse(w[1]) : 1); break;
            case "turn": Scenes.player.transform.rotation = Quaternion.Euler(0, float.Parse(w[1]), 0); Run(1); break;
            case "go": Scenes.player.transform.position = new Vector3(float.Parse(w[1]), 1, float.Parse(w[2])); Run(1); break;
            // Axis values stay stored in Input until the next axis command, so movement continues
            // through later waits.
            case "axis": Host.Axis("Horizontal", float.Parse(w[1])); Host.Axis("Vertical", float.Parse(w[2])); Run(1); break;
            case "show": Show(string.Join(" ", w.Skip(1))); break;
            // Only sets the result that the ad stub hands to later callbacks; no frame runs.
            case "ad": Advertisement.result = Enum.Parse<ShowResult>(w[1]); break;
            // Presses at the first point for one frame so that GetMouseButtonDown fires, holds at
            // the second point for the given frames (25 by default), then releases for one frame
            // so that GetMouseButtonUp fires.
            case "drag":
                Host.Mouse(true, new Vector3(float.Parse(w[1]), float.Parse(w[2]), 0));
                Run(1);
                Host.Mouse(true, new Vector3(float.Parse(w[3]), float.Parse(w[4]), 0));
                Run(w.Length > 5 ? int.Parse(w[5]) : 25);
                Host.Mouse(false, new Vector3(float.Parse(w[3]), float.Parse(w[4]), 0));
                Run(1);
                break;
            default: Button(w[0]); break;
        }
    }

    /// <summary>
    /// The key is released after the step without another frame, so GetKey is true during exactly
    /// one frame.
    /// </summary>
    static void Press(KeyCode key)
    {
        Host.Key(key, true);
        Run(1);
        Host.Key(key, false);
    }

    /// <summary>Steps frames; a newly loaded scene, or a reloaded Gameplay (a new HUD), also gets its first frame before the next input.</summary>
    static void Run(int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            string scene = Host.scene;
            InGameUIScript hud = Scenes.hud;
            Host.Step(Frame);
            // A load happens at the end of a step, so the new scripts' Start runs only in this
            // extra step. That step adds another 0.02 s and is not counted in frames.
            if (Host.scene != scene || !ReferenceEquals(Scenes.hud, hud)) Host.Step(Frame);
        }
    }

    /// <summary>A HUD button: calls that method of the scene's scripts, then one frame runs.</summary>
    static void Button(string name)
    {
        MonoBehaviour[] scripts = { Scenes.hud, Scenes.rope };
        // Searches the HUD first, then the rope, for a public parameterless instance method of
        // that name; a name found on both goes to the HUD.
        MonoBehaviour target = scripts.FirstOrDefault(s => s != null && s.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes) != null);
        if (target == null)
        {
            Console.WriteLine("? " + name);
            return;
        }
        Host.Call(target, name);
        Run(1);
    }

    /// <summary>Prints where an active object is, its parent and its animation.</summary>
    static void Show(string name)
    {
        GameObject g = GameObject.Find(name);
        if (g == null)
        {
            Console.WriteLine(name + ": none");
            return;
        }
        Transform t = g.transform;
        Animator animator = g.GetComponent<Animator>();
        // Gives the first of these states that layer 0 is in, or null when none matches.
        string state = animator == null ? "" : new[] { "HumanoidWalk", "HumanoidRun", "attack", "react", "death" }.FirstOrDefault(n => animator.GetCurrentAnimatorStateInfo(0).IsName(n));
        Console.WriteLine($"{name}: position={t.position} local={t.localPosition} rotation={t.eulerAngles} parent={(t.parent == null ? "none" : t.parent.name)} distance={Vector3.Distance(t.position, Scenes.player.transform.position):0.00}" + (state != null && state != "" ? " playing=" + state : ""));
    }

    /// <summary>Prints the log lines, a run of the same line once with its count.</summary>
    static void Flush()
    {
        string[] lines = captured.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
        captured.GetStringBuilder().Clear();
        // Only neighbouring repeats merge: the lines A, A, B, A print as "A (x2)", "B", "A".
        for (int i = 0; i < lines.Length;)
        {
            int n = 1;
            while (i + n < lines.Length && lines[i + n] == lines[i]) n++;
            output.WriteLine(n > 1 ? $"  {lines[i]} (x{n})" : "  " + lines[i]);
            i += n;
        }
    }

    static string Status()
    {
        string s = $"[{Host.scene} t={Time.time:0.00}] GameCoins={PlayerPrefs.GetInt("GameCoins")} totalCoins={PlayerPrefs.GetInt("totalCoins")} crimeRate={PlayerPrefs.GetFloat("crimeRate"):0.00} timeScale={Time.timeScale}";
        // hud stays null until the first Gameplay build, and outside Gameplay only the common part
        // is printed.
        if (Host.scene != "Gameplay" || Scenes.hud == null) return s;
        InGameUIScript h = Scenes.hud;
        ropethrowscript r = Scenes.rope;
        var panels = new[] { h.canva, h.paused, h.loadings, h.ratingss, h.gameend }.Where(p => p.activeSelf).Select(p => p.name).ToList();
        if (h.controls[0].activeSelf) panels.Add("controls");
        // Reeling takes precedence over holding, which takes precedence over a visible line; a
        // disabled line renderer reads as off.
        string rope = r.pullnear ? "reeling" : r.cancelpull ? "holding" : r.gb.GetComponent<LineRenderer>().enabled ? "out" : "off";
        return s + $" life={Scenes.player.life} camera={Scenes.player.cameraBehaviour.maxDistance} panels={string.Join(",", panels)} rope={rope}" + (r.pulledObject != null ? " pulled=" + r.pulledObject.name : "")
            + $" police cars={GameObject.FindGameObjectsWithTag("policeai").Length} pedestrians={GameObject.FindGameObjectsWithTag("Human").Length}"
            + $" health={h.healthbar.fillAmount:0.##} star={h.crimeStar.fillAmount:0.##} label={h.coinText.text} icon={h.UIgoats.FirstOrDefault(g => g.activeSelf)?.name} gui={string.Join(" | ", Host.labels.Select(l => l.text))}";
    }
}
