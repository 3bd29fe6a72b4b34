/*
 * Reads one typed line, splits it into words and acts on the first word. Depending on that word it
 * queues pointer events or a key for the game, sets an axis or the tilt, runs frames through
 * Host.Frame, or prints the current screen. Wait, click, drag and key run their own frames, while
 * hold and tilt only set values that later frames read. A line whose word, word count or number
 * does not fit gets a "cannot read" line on the same writer.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// The typed commands, one a line: wait, click, drag, key, hold, tilt and screen.
/// </summary>
public static class Commands
{
    /// <summary>
    /// InvariantCulture makes "0.5" parse the same on any machine locale; text that is not a number
    /// throws FormatException, which Run catches.
    /// </summary>
    static float Num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    static void Frames(int count)
    {
        // The count is an upper bound: the loop stops early once Host.Quitting is set, so a long
        // wait ends when the game quits.
        for (int i = 0; i < count && !Host.Quitting; i++) Host.Frame();
    }

    static void Pointer(EventType type, float x, float y)
    {
        // Only queued here as a (type, position) pair; nothing reads it until the next frame runs.
        Host.Events.Add((type, new Vector2(x, y)));
    }

    public static void Run(string line, TextWriter output)
    {
        // A null separator splits on any whitespace, and RemoveEmptyEntries keeps repeated spaces
        // from making empty words.
        var w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        try
        {
            // A blank line has no words and maps to "", which matches no case and so falls through
            // to the "cannot read" line.
            switch (w.Length == 0 ? "" : w[0])
            {
                case "wait" when w.Length == 2:
                    // Seconds become 0.02 s frames: "wait 1.5" runs 75 frames, while "wait 0.01"
                    // rounds to zero frames.
                    Frames((int)Math.Round(Num(w[1]) / 0.02));
                    return;
                case "click" when w.Length == 3:
                    // Both arguments are parsed before the first event is queued, so a bad number
                    // leaves nothing behind; down and up then share a single frame.
                    Pointer(EventType.MouseDown, Num(w[1]), Num(w[2]));
                    Pointer(EventType.MouseUp, Num(w[1]), Num(w[2]));
                    Frames(1);
                    return;
                case "drag" when w.Length == 5:
                    float x1 = Num(w[1]), y1 = Num(w[2]), x2 = Num(w[3]), y2 = Num(w[4]);
                    Pointer(EventType.MouseDown, x1, y1);
                    Frames(1);
                    // Five drag steps, each a fifth further; "drag 0 0 100 50" moves through
                    // (20,10), (40,20) up to (100,50), with seven frames in all.
                    for (int i = 1; i <= 5; i++)
                    {
                        Pointer(EventType.MouseDrag, x1 + (x2 - x1) * i / 5, y1 + (y2 - y1) * i / 5);
                        Frames(1);
                    }
                    Pointer(EventType.MouseUp, x2, y2);
                    Frames(1);
                    return;
                // TryParse is case-sensitive, so "space" fails while "Space" passes; a numeric
                // name such as "32" also parses.
                case "key" when w.Length == 2 && Enum.TryParse(w[1], out KeyCode key):
                    Host.Keys.Add(key);
                    Frames(1);
                    return;
                case "hold" when w.Length == 3 && (w[1] == "Horizontal" || w[1] == "Vertical"):
                    // No frame runs here, and the value stays until another hold overwrites it.
                    Host.Axes[w[1]] = Num(w[2]);
                    return;
                case "tilt" when w.Length == 3:
                    // z is always set to 0, and the tilt holds for every later frame until the
                    // next tilt.
                    Input.acceleration = new Vector3(Num(w[1]), Num(w[2]), 0);
                    return;
                case "screen" when w.Length == 1:
                    PrintScreen(output);
                    return;
            }
        }
        catch (FormatException) { }
        // Reached by an unknown word, a wrong word count, a failing guard such as an unknown key,
        // or a number that will not parse.
        output.WriteLine("cannot read: " + line);
    }

    // The enabled cameras, the renderers shown, the sounds heard (none while the listener is paused),
    // the animations playing, then the GUI's draws.
    static void PrintScreen(TextWriter output)
    {
        // Inactive objects are left out of every section below.
        var shown = Host.Objects.Where(o => o.active).ToList();
        // Sorted by ascending depth, so the camera drawn on top is listed last.
        foreach (var c in shown.Select(o => o.camera).Where(c => c != null && c.enabled).OrderBy(c => c.depth))
            output.WriteLine($"camera {c.gameObject.name} {c.transform.position} depth {c.depth}");
        foreach (var r in shown.Select(o => o.renderer).Where(r => r != null && r.enabled))
            output.WriteLine($"renderer {r.gameObject.name} material {r.material?.name}" + (r.material != null && r.material.offset.x != 0 ? $" offset {r.material.offset}" : ""));
        foreach (var g in shown.Select(o => o.guiTexture).Where(g => g != null && g.enabled))
            output.WriteLine($"guitexture {g.gameObject.name} {g.pixelInset}");
        // While AudioListener.pause is set no sound line appears at all, even for sources whose
        // isPlaying is true.
        foreach (var a in shown.Select(o => o.audio).Where(a => a != null && a.clip != null && a.isPlaying && !AudioListener.pause))
            output.WriteLine($"sound {a.gameObject.name} {a.clip.name} volume {a.volume:0.##}");
        foreach (var a in shown.Select(o => o.animation).Where(a => a != null))
            foreach (var p in a.playing) output.WriteLine($"animation {a.gameObject.name} layer {p.Key} {p.Value}");
        foreach (var d in Host.Draws) output.WriteLine(d);
    }
}
