/*
 * Flies the mission along −z through its trigger zones and checks what each one starts: sounds,
 * doctor animations, the voice queue, warnings, wind, rain, storm, cloud and the map limits.
 * Positions are reached with To, which waits until z falls below a value, often followed by a
 * short wait so the zone's effect is drawn. Checks read the screen dump, the scripts' statics and
 * the clip playing on named audio sources.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ZoneTests
{
    /// <summary>
    /// Reads the alpha of the full-screen cloud texture; float.Parse throws when the line carries
    /// no alpha, so it is used only while the overlay fades.
    /// </summary>
    static float Alpha(string screen)
    {
        return float.Parse(System.Text.RegularExpressions.Regex.Match(screen, "texture texNuage 0,0,1280,800 alpha ([-0-9.]+)").Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture);
    }

    static AudioSource Source(string name) { return Mission.Find(name).audio; }
    /// <summary>
    /// Name of the clip the named source is playing, or null when it is silent.
    /// </summary>
    static string Playing(string name) { var a = Source(name); return a.isPlaying ? a.clip.name : null; }

    [Fact]
    public void EiZoneSwitchesToTheOnboardViewAndPlaysItsSounds()
    {
        // At 100 km/h the approach zone at z −352 logs its entry, forces the onboard view and
        // plays the approach clip.
        var m = new Mission().Fly(100).To(-352);
        Assert.Contains("approche EI1", m.Printed.ToString());
        Assert.True(GUI_speed.vueOnboard);
        Assert.Equal("approcheEiSound", Playing("sonsEI"));
        m.To(-388).Run("wait 0.04");
        Assert.Equal("dansEiSound", Playing("sonsEI"));
        m.To(-457).Run("wait 0.04");
        Assert.Equal("sortieEiSound", Playing("sonsEI"));
    }

    [Fact]
    public void DoctorPlaysItsClipsOnKeysAndAntennaZones()
    {
        var m = new Mission().Run("wait 0.1");
        Assert.Equal("soundDoc1", Playing("docteur"));
        Assert.Contains("animation docteur layer -1 idel", m.Screen());
        // Each key forces the onboard view, so the view is reset before each key is pressed.
        var clips = new[] { ("key X", "arretetescon", "medSound_3"), ("key B", "dismoiquetu", "medSound_4") };
        foreach (var (key, animation, sound) in clips)
        {
            GUI_speed.vueOnboard = false;
            m.Run(key);
            Assert.Contains($"animation docteur layer 0 {animation}", m.Screen());
            Assert.Equal(sound, Playing("docteur"));
            Assert.True(GUI_speed.vueOnboard);
        }
        m.Fly(100).To(-497);
        // The antenna zones at −497 and −537 play the right then left animation on layer 0, while
        // the idle one stays on layer −1.
        Assert.Contains("animation docteur layer 0 antennedroite", m.Run("wait 0.04").Screen());
        Assert.Equal("medSound_1", Playing("docteur"));
        m.To(-537);
        Assert.Contains("animation docteur layer 0 antennegauche", m.Run("wait 0.04").Screen());
        Assert.Equal("medSound_2", Playing("docteur"));
        Assert.Contains("animation docteur layer -1 idel", m.Screen());
    }

    [Fact]
    public void VoicesPlayOneAfterAnotherWithTheEarIcon()
    {
        var m = new Mission().Fly(100).To(-560);
        var heard = new List<string>();
        string before = null;
        while (Mission.Helicopter.position.z > -800)
        {
            var screen = m.Run("wait 0.02").Screen();
            var voice = Playing("Brigitte");
            // A voice that ends in a frame has shown its icon in that frame.
            Assert.Equal(voice != null || before != null, screen.Contains("texture texOreille 120,30,150,175"));
            before = voice;
            // A clip is recorded only when it differs from the last one heard, so a voice lasting
            // many frames counts once.
            if (voice != null && heard.LastOrDefault() != voice) heard.Add(voice);
        }
        Assert.Equal(new[] { "soundBrigitte1", "soundBrigitte2", "soundBrigitte4", "soundBrigitte5", "soundManager3" }, heard);
    }

    [Fact]
    public void VoiceWaitsForTheOnePlayingToEnd()
    {
        var m = new Mission().Fly(100).To(-578);
        // A 2 s clip keeps the first voice playing when the next zone is reached.
        Source("Brigitte").clip.length = 2;
        m.To(-618).Run("wait 0.04");
        Assert.Equal("soundBrigitte1", Playing("Brigitte"));
        Assert.Equal(2u, Triggers.brigitteSon);
        // Once the first clip ends, the queued one starts within a frame.
        m.Until(() => Playing("Brigitte") != "soundBrigitte1");
        m.Run("wait 0.02");
        Assert.Equal("soundBrigitte2", Playing("Brigitte"));
    }

    [Fact]
    public void HazardsOnTheWaySetTheirFlagsAndPutTheAttitudeOutOfOrder()
    {
        var m = new Mission().Fly(100).Run("wait 0.1");
        var assiette = Mission.Find("trigAssiette").transform.position;
        // The attitude trigger sits at z −900, with x between 1 and 3000 either side.
        Assert.InRange(Math.Abs(assiette.x), 1, 3000);
        Assert.Equal(-900, assiette.z, 2);
        m.Run("click 329 576").To(-850);
        Assert.True(Triggers.radioTrigger);
        Assert.True(Triggers.DessusHtTrigger);
        // At −850 the radio and upper-line flags are set but not the attitude one, and the dial
        // still shows frame 18.
        Assert.False(Triggers.assietteTrigger);
        Assert.Contains("texture affGuiAssiette[18]", m.Screen());
        var screen = m.To(-885).Run("wait 0.04").Screen();
        Assert.Contains("texture affGuiAssiette[37] 88,523,210,210", screen);
        Assert.Contains("texture texAssietteHS 380,100,520,162", screen);
    }

    [Fact]
    public void WindPushesTheHelicopterToItsRightAtRandomIntervals()
    {
        var m = new Mission().Fly(100).To(-240);
        var xs = new List<float>();
        while (Mission.Helicopter.position.z > -340) { m.Run("wait 0.02"); xs.Add(Mission.Helicopter.position.x); }
        Assert.Contains("Zone Vent", m.Printed.ToString());
        // One gust at a time, 1 to 7 s apart, however long the helicopter stays in the zone.
        var pushes = xs.Zip(xs.Skip(1), (a, b) => b - a).Where(d => Math.Abs(d) > 1e-4).ToList();
        Assert.InRange(pushes.Count, 1, 3);
        // Every push is toward +x, 0.01 to 0.2 m in one frame.
        Assert.All(pushes, p => Assert.InRange(p, 0.01f, 0.2f));
        m.To(-340).Run("wait 0.04");
        float x = Mission.Helicopter.position.x;
        Assert.Contains("sortie zone vent", m.Printed.ToString());
        m.Run("wait 5");
        Assert.Equal(x, Mission.Helicopter.position.x);
    }

    [Fact]
    public void RainStormAndCloudShowOutsideAndTheDialShowsTheStorm()
    {
        var m = new Mission().Fly(100).To(-950);
        m.Run("click 101 729");
        Assert.False(GUI_speed.vueOnboard);
        Assert.True(TriggerMeteo.triggerPluie);
        var rain = new HashSet<string>();
        while (Mission.Helicopter.position.z > -1020)
        {
            var screen = m.Run("wait 0.02").Screen();
            foreach (var line in screen.Split('\n').Where(l => l.StartsWith("texture texPluie["))) rain.Add(line.Split(' ')[1]);
            // While in the rain zone the tower HUD texture is hidden.
            if (TriggerMeteo.zonePluie) Assert.DoesNotContain("texture affHudTour", screen);
        }
        // All eight rain frames must have shown by −1020.
        Assert.Equal(8, rain.Count);
        m.To(-1032).Run("wait 0.04");
        Assert.True(TriggerMeteo.triggerOrage);
        Assert.True(TriggerMeteo.passageOrage);
        // At −1032 the weather dial shows frame 3 and the doctor plays his storm clip.
        Assert.Contains("texture affGuiMeteo[3] 88,523,210,210", m.Screen());
        Assert.Contains("animation docteur layer 0 josedegagenous", m.Screen());
        Assert.Equal("medSound_5", Playing("docteur"));
        m.To(-1070.2f).Run("wait 0.02");
        Assert.True(android_helico2.dansNuage);
        Assert.Contains("animation docteur layer 0 nuage", m.Screen());
        Assert.Equal("medSound_6", Playing("docteur"));
        m.Run("click 101 729");
        // Switching outside inside the cloud starts the overlay at 0.15–0.45 alpha, rising 0.1 a
        // frame until it is drawn with no alpha after 0.3 s.
        float alpha = Alpha(m.Screen());
        Assert.InRange(alpha, 0.15f, 0.45f);
        m.Run("wait 0.02");
        Assert.Equal(alpha + 0.1f, Alpha(m.Screen()), 3);
        m.Run("wait 0.3");
        Assert.Contains("texture texNuage 0,0,1280,800\n", m.Screen());
        m.To(-1231).Run("wait 0.02");
        Assert.False(android_helico2.dansNuage);
        Assert.Contains("texture texNuage 0,0,1280,800 alpha 0.", m.Run("wait 0.1").Screen());
        Assert.DoesNotContain("texPluie", m.Screen());
    }

    [Fact]
    public void RainAndCloudQuadsShowOnboard()
    {
        var m = new Mission().Fly(100).To(-985);
        var materials = new HashSet<string>();
        while (Mission.Helicopter.position.z > -1015)
        {
            var screen = m.Run("wait 0.02").Screen();
            Assert.DoesNotContain("texPluie", screen);
            // Onboard the rain is a quad whose material changes; more than four distinct materials
            // must show, with no screen rain texture.
            foreach (var line in screen.Split('\n').Where(l => l.StartsWith("renderer planPluie"))) materials.Add(line.Split(' ')[3]);
        }
        Assert.True(materials.Count > 4);
        // The rain quad is gone by −1025, the cloud quad shows at −1080 and is gone by −1230.
        Assert.DoesNotContain("renderer planPluie", m.To(-1025).Run("wait 0.04").Screen());
        Assert.Contains("renderer planNuage", m.To(-1080).Run("wait 0.04").Screen());
        Assert.DoesNotContain("renderer planNuage", m.To(-1230).Run("wait 0.04").Screen());
    }

    [Fact]
    public void BankingPastFiftyFiveDegreesInTheCloudExplodesTheHelicopter()
    {
        var m = new Mission().Fly(100).To(-1100);
        // Ten − clicks take the speed from 100 km/h to 0.
        for (int i = 0; i < 10; i++) m.Run("click 1146 541");
        m.Run("tilt -0.8 3.5").Until(() => Host.Objects.Any(o => o.name == "explosion(Clone)"), 15);
        // A z angle of 295–305 degrees is a bank of about 60 degrees, past the 55 of the test
        // name.
        Assert.InRange(Mission.Find("helico_enfant2").transform.eulerAngles.z, 295, 305);
        // At the explosion the end screen has not come yet; the loss-of-control message shows 4.1
        // s later.
        Assert.Equal(0, ArriveeDebriefing.ecranCourant);
        m.Run("wait 4.1");
        Assert.Contains("Vous avez perdu le contrôle de l'appareil", m.Screen());
    }

    [Fact]
    public void StormFlashesThenTheThunderRestartsAndTheStormComesBack()
    {
        var m = new Mission().Run("tilt -0.8 0", "wait 0.02");
        float start = Time.time;
        // The thunder source alternates its two clips every 5 s.
        Assert.Equal("orageSound1", Playing("OrageSon"));
        m.Run("wait 5");
        Assert.Equal("orageSound2", Playing("OrageSon"));
        m.Run("wait 5");
        Assert.Equal("orageSound1", Playing("OrageSon"));
        Source("OrageSon").clip.length = 1000;
        m.Until(() => Host.Objects.Any(o => o.name == "prefabTonnerre(Clone)"), 70);
        Assert.Contains("renderer prefabTonnerre(Clone)", m.Screen());
        Assert.InRange(Time.time - start, 40, 60);
        float flash = Time.time;
        var materials = new List<string>();
        while (Host.Objects.Any(o => o.name == "orage") && Mission.Find("orage").renderer.material.name != "materialsOrage[7]")
        {
            materials.Add(Mission.Find("orage").renderer.material.name);
            m.Run("wait 0.02");
        }
        // The storm renderer steps through all eight materials in order.
        Assert.Equal(Enumerable.Range(0, 8).Select(i => $"materialsOrage[{i}]"), materials.Append("materialsOrage[7]").Distinct());
        m.Until(() => !Host.Objects.Any(o => o.name == "prefabTonnerre(Clone)"), 1);
        Assert.InRange(Time.time - flash, 0.9, 1.1);
        m.Run("wait 1.2");
        // 1.2 s after the flash ends the storm renderer is gone and the second thunder clip plays.
        Assert.DoesNotContain("renderer orage ", m.Screen());
        Assert.Equal("orageSound2", Playing("OrageSon"));
        m.Until(() => Host.Objects.Any(o => o.name == "prefabTonnerre(Clone)"), 60);
        // The storm comes back 40–60 s after the first flash, from material 0 again.
        Assert.InRange(Time.time - flash, 40, 60);
        Assert.Contains("renderer orage material materialsOrage[0]", m.Screen());
    }

    [Fact]
    public void SideHazardsSetTheirFlagsAndTheMapLimitsWarnThenEndTheGame()
    {
        // Holding tilt y 1 for 1.6 s turns the heading to about 270, after which the helicopter
        // flies toward +x.
        var m = new Mission().Fly().Turn(1, 1.6f);
        Assert.InRange(Mission.Helicopter.eulerAngles.y, 260, 280);
        // Outside a cloud the bank stays on the turn's side, within 10 degrees.
        Assert.InRange(Mission.Find("helico_enfant2").transform.eulerAngles.z, 350.1, 360);
        m.Speed(100);
        // Waits until x passes the value, then one more frame so that zone's effect is drawn.
        Func<float, Mission> to = x => m.Until(() => Mission.Helicopter.position.x > x).Run("wait 0.02");
        to(150);
        Assert.True(Triggers.SousHtTrigger);
        to(250);
        Assert.True(Triggers.ligneHtTrigger);
        // The no-fly warning shows by x 360 and is gone by 460; the island-exit warning shows by
        // 610 and is gone by 810.
        Assert.Contains("texture texZoneInterdite 340,100,600,162", to(360).Screen());
        Assert.DoesNotContain("texZoneInterdite", to(460).Screen());
        Assert.Contains("texture texSortieIle 380,100,520,162", to(610).Screen());
        Assert.DoesNotContain("texSortieIle", to(810).Screen());
        Assert.Equal(0, ArriveeDebriefing.ecranCourant);
        m.Until(() => ArriveeDebriefing.ecranCourant == 1, 10);
        // The end screen comes between x 890 and 900, with the game paused and the far-from-island
        // message shown.
        Assert.InRange(Mission.Helicopter.position.x, 890, 900);
        Assert.Contains("Vous vous etes eloignés de l'ile", m.Run("wait 0.02").Screen());
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void OnboardAmbiencePlaysThenLoopsFollowsTheViewAndPauses()
    {
        var m = new Mission().Run("tilt -0.8 0", "wait 0.1");
        // The onboard source plays its start clip first, then loops soundOB at volume 0 in the
        // outside view.
        Assert.Equal("soundOBStart", Playing("SonOB"));
        m.Run("wait 1");
        Assert.Equal("soundOB", Playing("SonOB"));
        Assert.True(Source("SonOB").loop);
        Assert.Equal(0, Source("SonOB").volume);
        m.Run("click 101 729", "wait 0.04");
        // The onboard view raises it to 0.6; pausing stops it and resuming plays the loop again.
        Assert.Equal(0.6f, Source("SonOB").volume);
        m.Run("click 37 397", "wait 0.04");
        Assert.Null(Playing("SonOB"));
        m.Run("click 260 195", "wait 0.04");
        Assert.Equal("soundOB", Playing("SonOB"));
    }
}
