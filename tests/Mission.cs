using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using UnityEngine;

// The scripts keep their state in statics, so the tests run one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The mission scene of the start, loaded anew, run on the start's commands; what the game prints is kept.
/// </summary>
public class Mission
{
    public readonly StringWriter Printed = new StringWriter();

    public Mission()
    {
        // What a new run of the program starts with.
        Time.timeScale = 1;
        Input.acceleration = Vector3.zero;
        Host.Axes.Clear();
        Host.Quitting = false;
        android_helico2.activer = true;
        d.vibreur = true;
        SaveData.flag_stop = true;
        SaveData.flag = false;
        SaveData.score = 0;
        TriggerMeteo.triggerPluie = false;
        TriggerMeteo.triggerOrage = false;
        animationDeclench.numAnim = 0;
        // No test reaches the address that the code names: the proxy setting points at this machine.
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:9");
        Console.SetOut(Printed);
        Scene.Load();
    }

    public Mission Run(params string[] lines)
    {
        foreach (var line in lines) Commands.Run(line, Printed);
        return this;
    }

    public string Screen()
    {
        var w = new StringWriter();
        Commands.Run("screen", w);
        return w.ToString();
    }

    public static GameObject Find(string name) { return Host.Objects.First(o => o.name == name); }

    public static Transform Helicopter => Find("helicopter").transform;

    // Runs frames until done, within the seconds of game time given.
    public Mission Until(Func<bool> done, float seconds = 120)
    {
        for (int i = 0; i < seconds * 50 && !done(); i++) Run("wait 0.02");
        Xunit.Assert.True(done());
        return this;
    }

    public Mission To(float z) { return Until(() => Helicopter.position.z < z); }

    // After take-off, holding the height, at speed km/h set by the + button.
    public Mission Fly(int kmh = 0)
    {
        return Run("tilt -0.8 0", "wait 12.5").Speed(kmh);
    }

    public Mission Speed(int kmh)
    {
        for (int i = 0; i < kmh / 10; i++) Run("click 1146 298");
        return this;
    }

    // Holds the tilt y for the seconds given, then flies straight on.
    public Mission Turn(int tiltY, float seconds)
    {
        return Run($"tilt -0.8 {tiltY}", "wait " + seconds.ToString(System.Globalization.CultureInfo.InvariantCulture), "tilt -0.8 0");
    }
}
