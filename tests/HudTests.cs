/*
 * Drives a freshly loaded mission through clicks, drags, tilts and waits, then reads the printed
 * screen dump or the scripts' statics to check the speed control, HUD instruments, pause menu and
 * scenery. Each test builds its own Mission, whose constructor resets the shared statics, so a
 * test depends only on the commands it runs. Screen lines are matched as text, so a coordinate,
 * texture index or trailing newline in an expected string pins an exact value.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using UnityEngine;
using Xunit;

public class SpeedTests
{
    /// <summary>
    /// Returns the digits of the label drawn at x 1055, the speed readout, or an empty string when
    /// no such label is on screen.
    /// </summary>
    static string SpeedBox(Mission m) { return Regex.Match(m.Screen(), "label \"(\\d+)\" 1055,").Groups[1].Value; }

    [Fact]
    public void PlusAddsTenKmhAndMinusTakesTenOffWithinTheirGuards()
    {
        // From rest a single click of + gives 10 km/h.
        var m = new Mission().Run("wait 0.1", "click 1146 298");
        Assert.Equal("10", SpeedBox(m));
        // Two more + reach 30 and three − bring it back to 0, so the next − tests the lower guard
        // on both readout and slider.
        m.Run("click 1146 298", "click 1146 298", "click 1146 541", "click 1146 541", "click 1146 541");
        Assert.Equal("0", SpeedBox(m));
        Assert.Equal(0, android_helico2.sliderSpeed, 4);
        m.Run("click 1146 541");
        Assert.Equal(0, android_helico2.sliderSpeed, 4);
        // Thirty clicks of + would give 300, but the readout stops at 270, ten short of the 280
        // that a drag to the top reaches.
        m.Speed(300);
        Assert.Equal("270", SpeedBox(m));
    }

    [Fact]
    public void ADragOnTheSliderSetsTheSpeedFromThePointer()
    {
        var m = new Mission().Run("wait 0.1", "drag 1150 400 1150 270");
        Assert.Equal(android_helico2.vmax, android_helico2.sliderSpeed, 3);
        Assert.Equal("280", SpeedBox(m));
        // The reading follows the release point at 1.4 km/h per pixel down from y 270, so y 370
        // gives 280 − 100 × 1.4 = 140.
        m.Run("drag 1150 300 1150 370");
        Assert.Equal("140", SpeedBox(m));
        // A plain click at y 450 leaves the value at 140.
        m.Run("click 1150 450");
        Assert.Equal("140", SpeedBox(m));
        // Released on the + button after a press on the slider: the button does not fire.
        m.Run("drag 1150 400 1150 300");
        // By the same scale y 300 gives 280 − 30 × 1.4 = 238, with no extra 10 from the button.
        Assert.Equal("238", SpeedBox(m));
    }

    [Fact]
    public void InFlightTheSpeedFollowsTheSliderAndTheHelicopterMovesFaster()
    {
        // currentSpeed is in metres per second: 30 km/h is 8.3 m/s, inside the checked band.
        var m = new Mission().Fly(30).Run("wait 5");
        Assert.InRange(android_helico2.currentSpeed, 7.5f, 9.5f);
        float z = Mission.Helicopter.position.z;
        m.Run("wait 2");
        float slow = z - Mission.Helicopter.position.z;
        // Adds 70 km/h to the 30 already set, giving 100 km/h, about 27.8 m/s.
        m.Speed(70);
        m.Run("wait 5");
        Assert.InRange(android_helico2.currentSpeed, 26.5f, 29.5f);
        z = Mission.Helicopter.position.z;
        m.Run("wait 2");
        // z falls as the helicopter moves forward, so the distance covered in 2 s at 100 km/h must
        // beat three times that at 30.
        Assert.True(z - Mission.Helicopter.position.z > 3 * slow);
        // Nine − clicks leave 10 km/h, about 2.8 m/s.
        for (int i = 0; i < 9; i++) m.Run("click 1146 541");
        m.Run("wait 20");
        Assert.InRange(android_helico2.currentSpeed, 2f, 3.5f);
    }

    [Fact]
    public void FuelFallsWithTheSquareOfTheSpeedAndAnEmptyTankEndsTheMission()
    {
        var m = new Mission().Fly(100).Run("wait 5");
        // The speed is read at both ends of the second, and the bounds take the lower and higher
        // of the two with 2% slack.
        float before = GUI_speed.nbLitres, speed = android_helico2.currentSpeed;
        m.Run("wait 1");
        float low = Math.Min(speed, android_helico2.currentSpeed), high = Math.Max(speed, android_helico2.currentSpeed);
        // Litres used per second are v² × 1.25 / 72000 with v in m/s: at 27.8 m/s, 772.8 × 1.25 /
        // 72000 is about 0.0134 L.
        Assert.InRange(before - GUI_speed.nbLitres, 0.98f * low * low * 1.25f / 72000, 1.02f * high * high * 1.25f / 72000);
        // A thousandth of a litre runs out within the half second, which pauses the game and shows
        // the out-of-fuel message.
        GUI_speed.nbLitres = 0.001f;
        m.Run("wait 0.5");
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("Vous êtes tombés en panne d'essence", m.Screen());
    }
}

public class HudTests
{
    [Fact]
    public void CameraButtonTogglesTheOnboardView()
    {
        var m = new Mission().Run("wait 1", "click 101 729", "wait 0.1");
        var screen = m.Screen();
        Assert.Contains("camera camera2", screen);
        Assert.DoesNotContain("camera camera1", screen);
        Assert.Contains("renderer cockpit", screen);
        Assert.DoesNotContain("renderer HelicoOk", screen);
        Assert.Contains("texture affGuiCamera[1]", screen);
        // The trailing newline pins the volume to exactly 0 rather than a value that merely starts
        // with 0.
        Assert.Contains("sound helicopter helicoSound volume 0\n", screen);
        Assert.Contains("sound SonOB soundOB volume 0.6", screen);
        screen = m.Run("click 101 729", "wait 0.1").Screen();
        Assert.Contains("camera camera1", screen);
        Assert.Contains("renderer HelicoOk", screen);
        Assert.DoesNotContain("renderer cockpit", screen);
        Assert.Contains("texture affGuiCamera[0]", screen);
        Assert.Contains("sound SonOB soundOB volume 0\n", screen);
    }

    [Fact]
    public void ToolButtonsShowTheirInstrumentOverTheirToolBar()
    {
        var m = new Mission().Run("wait 1");
        // Each entry is a tool button and the texture strings its instrument must show; the
        // altimeter's 2 M is the floor of the 2.5 m ground height.
        var tools = new (int x, int y, string[] shown)[]
        {
            (126, 504, new[] { "affGuiMeteo[0] 88,523,210,210" }),
            (185, 485, new[] { "affGuiPoids[8]" }),
            (244, 492, new[] { "affGuiMap", "affHudMiniMap" }),
            (294, 526, new[] { "affGuiFuel[1]", "label \"23 L\"" }),
            (329, 576, new[] { "affGuiAssiette[18]" }),
            (337, 637, new[] { "affGuiAltimetre", "label \"2 M\"", "altimetrePetiteAiguille[0]", "altimetreMoyenneAiguille[0]", "altimetreGrandeAiguille[0]" }),
            (324, 694, new[] { "texGuiRadio" }),
        };
        for (int i = 0; i < tools.Length; i++)
        {
            var screen = m.Run($"click {tools[i].x} {tools[i].y}").Screen();
            // The tool bar's texture index is one past the tool's place in the array.
            Assert.Contains($"texture affGuiOutils[{i + 1}] 77,460,287,281", screen);
            foreach (var s in tools[i].shown) Assert.Contains(s, screen);
        }
    }

    [Fact]
    public void ChronoShowsASecondForEachTenthOfAGameSecond()
    {
        // The chrono runs ten displayed seconds per game second.
        var m = new Mission().Run("tilt -0.8 0", "wait 0.02");
        Assert.Contains("label \"00:00\"", m.Screen());
        m.Run("wait 6");
        Assert.Contains("label \"01:00\"", m.Screen());
        m.Run("wait 55.5");
        // 6.02 + 55.5 = 61.52 game seconds gives 615 displayed seconds, 10:15.
        Assert.Contains("label \"10:15\"", m.Screen());
    }

    [Fact]
    public void FpsMeterShowsTheFramesOfARealSecondRefreshedEachHalfSecond()
    {
        var m = new Mission().Run("wait 0.02");
        Assert.Contains("label \"0.00\" 0,0,50,50", m.Screen());
        // The meter counts frames over real time, so the test sleeps 600 ms to pass the
        // half-second refresh.
        Thread.Sleep(600);
        m.Run("wait 0.02");
        var fps = Regex.Match(m.Screen(), "label \"(\\d+\\.\\d\\d)\" 0,0,50,50").Groups[1].Value;
        Assert.True(float.Parse(fps, System.Globalization.CultureInfo.InvariantCulture) > 0);
        m.Run("wait 0.02");
        // One frame later the half second has not passed again, so the same value is still shown.
        Assert.Contains($"label \"{fps}\" 0,0,50,50", m.Screen());
    }
}

public class PauseTests
{
    /// <summary>
    /// Returns the first mm:ss label on screen, or an empty string when none is drawn.
    /// </summary>
    static string Chrono(Mission m) { return Regex.Match(m.Screen(), "label \"(\\d\\d:\\d\\d)\"").Groups[1].Value; }

    [Fact]
    public void PauseStopsTheGameAndSlidesTheMenuInThenResumeGoesOn()
    {
        var m = new Mission().Fly(50).Run("wait 3");
        var chrono = Chrono(m);
        // The pause button at 37,397 stops time, pauses audio and starts the menu at x −780,
        // sliding in.
        var screen = m.Run("click 37 397", "wait 0.02").Screen();
        var position = Mission.Helicopter.position;
        Assert.Equal(0, Time.timeScale);
        Assert.True(AudioListener.pause);
        Assert.Contains("texture menuPause[0] -780,0,1280,800", screen);
        Assert.DoesNotContain("affGuiChrono", screen);
        Assert.DoesNotContain("sound ", screen);
        m.Run("wait 2");
        // The menu keeps sliding during 2 s of waiting even with timeScale at 0, while the
        // helicopter stays put.
        Assert.Contains("texture menuPause[0] 0,0,1280,800", m.Screen());
        Assert.Equal(position, Mission.Helicopter.position);
        m.Run("click 260 195", "wait 0.02");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(chrono, Chrono(m));
        Assert.Contains("texture menuPause[0] -20,0,1280,800", m.Screen());
        m.Run("wait 1");
        // Ordinal comparison orders the chrono because mm:ss is fixed-width with leading zeros.
        Assert.True(string.CompareOrdinal(Chrono(m), chrono) > 0);
        Assert.NotEqual(position, Mission.Helicopter.position);
        Assert.Contains("sound helicopter helicoSound", m.Screen());
        // The pause button pressed again resumes and slides the menu out.
        screen = m.Run("click 37 397", "wait 1", "click 37 397", "wait 2").Screen();
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("texture menuPause[0] -800,0,1280,800", screen);
        Assert.Contains("sound helicopter helicoSound", screen);
    }

    [Fact]
    public void RestartReloadsTheScene()
    {
        var m = new Mission().Fly(270).Run("wait 10", "click 37 397", "click 200 265", "wait 0.02");
        // The reload puts the helicopter back at take-off phase 0, y 2.5 and z 0, with the chrono
        // at zero.
        Assert.Equal(0, android_helico2.decollage);
        Assert.Equal(2.5f, Mission.Helicopter.position.y, 2);
        Assert.Equal(0, Mission.Helicopter.position.z, 2);
        Assert.Contains("label \"00:00\"", m.Screen());
        Assert.Contains("label \"00:10\"", m.Run("wait 1").Screen());
        // The sounds go on, and the new take-off starts at rest.
        var screen = m.Run("wait 14", "click 294 526", "wait 0.1").Screen();
        Assert.Contains("sound SonOB soundOB volume", screen);
        Assert.Contains("label \"23 L\"", screen);
    }

    [Fact]
    public void SettingsTurnTheVibrationOffAndOn()
    {
        var m = new Mission().Run("wait 0.1", "click 37 397", "click 130 455", "wait 0.02");
        Assert.Contains("texture menuPause[1]", m.Screen());
        // 468,409 turns the flag off and 581,409 turns it back on.
        m.Run("click 468 409");
        Assert.False(d.vibreur);
        m.Run("click 581 409");
        Assert.True(d.vibreur);
        m.Run("click 600 717", "wait 0.02");
        // 425,717 also returns from the settings page to the first menu page.
        Assert.Contains("texture menuPause[0]", m.Run("click 130 455", "click 425 717", "wait 0.02").Screen());
    }

    [Fact]
    public void QuitEndsTheGame()
    {
        new Mission().Run("wait 0.1", "click 37 397", "click 125 645");
        Assert.True(Host.Quitting);
    }
}

public class SceneryTests
{
    /// <summary>
    /// The world direction an object faces: its rotation applied to the local forward axis.
    /// </summary>
    static Vector3 Forward(string name) { return Mission.Find(name).transform.rotation * Vector3.forward; }

    [Fact]
    public void CamerasFollowTheHelicopterAndTheSceneryFacesItsTarget()
    {
        var m = new Mission().Fly(50).Run("wait 3");
        var h = Mission.Helicopter.position;
        // camera1 sits 5 m along x and 5 m above the helicopter; the minimap camera keeps its x
        // and z at y −6800.
        Assert.Equal(h + new Vector3(5, 5, 0), Mission.Find("camera1").transform.position);
        Assert.Equal(new Vector3(h.x, -6800, h.z), Mission.Find("cameraMiniMap").transform.position);
        var cam = Mission.Find("camera1").transform.position;
        foreach (var name in new[] { "arbre", "nuage" })
            Assert.True(Vector3.Dot(Forward(name), (cam - Mission.Find(name).transform.position).normalized) > 0.999f);
        Assert.Equal(0.5f * Time.time, Mission.Find("skydome").renderer.material.offset.x, 3);
    }

    [Fact]
    public void TgvPlaysAtTheStartAndEveryTwentySeconds()
    {
        // The train plays at 1 s, is silent at 11 s and plays again at 20.5 s.
        var m = new Mission().Run("tilt -0.8 0", "wait 1");
        Assert.Contains("sound tgv sonTgv", m.Screen());
        Assert.Contains("animation tgv layer 0 tgv", m.Screen());
        Assert.DoesNotContain("sound tgv", m.Run("wait 10").Screen());
        Assert.Contains("sound tgv sonTgv", m.Run("wait 9.5").Screen());
    }

    [Fact]
    public void SlowRotorShowsInPhaseZeroAndTheFastOneFromPhaseOne()
    {
        var m = new Mission().Run("wait 1");
        Assert.Contains("renderer helicePetiteVitesse", m.Screen());
        Assert.DoesNotContain("renderer heliceGrandeVitesse", m.Screen());
        // Phase 1 begins between 6.4 and 6.6 s, so by 7 s the fast rotor has replaced the slow
        // one.
        m.Run("wait 6");
        Assert.Contains("renderer heliceGrandeVitesse", m.Screen());
        Assert.DoesNotContain("renderer helicePetiteVitesse", m.Screen());
    }

    [Fact]
    public void JoystickIsPlacedAndTurnsAndMovesTheHelicopterWhenTheTiltIsOff()
    {
        var m = new Mission().Fly(50).Run("wait 2");
        Assert.Contains("guitexture joystick 1045,563,150,150", m.Screen());
        android_helico2.activer = false;
        float yaw = Mission.Helicopter.eulerAngles.y;
        var position = Mission.Helicopter.position;
        m.Run("drag 1190 100 1190 101");
        // LerpAngle with t 1 returns the new yaw placed next to the old one, so the difference is
        // the real turn even across 0/360.
        Assert.True(Math.Abs(Mathf.LerpAngle(yaw, Mission.Helicopter.eulerAngles.y, 1) - yaw) > 2);
        Assert.True(position.y - Mission.Helicopter.position.y > 10);
        android_helico2.activer = true;
        // An empty tank ends the mission, after which the joystick is no longer drawn.
        GUI_speed.nbLitres = 0;
        Assert.DoesNotContain("guitexture joystick", m.Run("wait 0.1").Screen());
    }
}
