using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class RingAndArrivalTests
{
    [Fact]
    public void RingsAddTenPointsEachAndVibrateWhileTheVibrationIsOn()
    {
        var m = new Mission().Fly(100).To(-97).Run("wait 0.04");
        Assert.DoesNotContain("ring1", Host.Objects.Select(o => o.name));
        Assert.Contains("label \"+ 10\" 640,100,300,100", m.Screen());
        Assert.Equal(10, trigger_score.scoreMission);
        Assert.Equal(10, SaveData.score);
        Assert.Equal(1, trigger_score.nbRings);
        Assert.Single(Regex.Matches(m.Printed.ToString(), "vibrate"));
        m.Run("click 37 397", "click 130 455", "click 468 409", "click 600 717", "click 260 195");
        Assert.False(d.vibreur);
        m.To(-147).Run("wait 0.04");
        Assert.Equal(2, trigger_score.nbRings);
        Assert.Equal(20, SaveData.score);
        Assert.Single(Regex.Matches(m.Printed.ToString(), "vibrate"));
        m.Run("wait 3.1");
        Assert.DoesNotContain("+ 10", m.Screen());
    }

    [Fact]
    public void ArrivalOnTimeStopsTheGameAndOpensScreenOne()
    {
        var m = new Mission().Fly(100).Until(() => ArriveeDebriefing.finMission).Run("wait 0.04");
        var screen = m.Screen();
        Assert.Equal(0, Time.timeScale);
        Assert.DoesNotContain("affGuiChrono", screen);
        Assert.DoesNotContain("button 0,360,75,75", screen);
        Assert.DoesNotContain("guitexture joystick", screen);
        Assert.DoesNotContain("helicoSound", screen);
        Assert.DoesNotContain("sound SonOB", screen);
        Assert.Contains("sound sonsEI arriveeSound", screen);
        Assert.Contains("texture menuDebrief[0] 0,0,1280,800", screen);
        Assert.Contains("label \"Mission réussie\"", screen);
    }

    [Fact]
    public void ArrivalAtTheTimeLimitFailsTheMissionOnBothScreens()
    {
        var m = new Mission().Fly().Run("wait 36").Speed(30).Until(() => ArriveeDebriefing.finMission, 300).Run("wait 0.04");
        Assert.Equal(34, GUI_speed.minutes);
        Assert.Contains("label \"échec de la mission\"", m.Screen());
        Assert.Contains("Vous êtes arrivés trop tard", m.Screen());
        Assert.Contains("label \"échec de la mission\" 180,7,500,50", m.Run("drag 290 710 400 710").Screen());
        Assert.Equal(ArriveeDebriefing.pointsCumules + ArriveeDebriefing.pointsReussite, ArriveeDebriefing.pointsMission);
    }
}

public class DebriefScreenTests
{
    static Mission Arrived() { return new Mission().Fly(100).Until(() => ArriveeDebriefing.finMission).Run("wait 0.04"); }

    // The last label drawn at the rect, the one on top.
    static string Label(string screen, string rect) { return Regex.Matches(screen, $"label \"([^\"]*)\" {rect}\n").Last().Groups[1].Value; }

    [Fact]
    public void SlideButtonGoesOnOnlyWhenDraggedFarEnough()
    {
        var m = Arrived().Run("click 290 710");
        Assert.Equal(1, ArriveeDebriefing.ecranCourant);
        m.Run("drag 290 710 320 710");
        Assert.Equal(1, ArriveeDebriefing.ecranCourant);
        m.Run("drag 290 710 400 710");
        Assert.Equal(2, ArriveeDebriefing.ecranCourant);
        Assert.Contains("texture menuDebrief[1] 0,0,1280,800", m.Screen());
    }

    [Fact]
    public void CleanRunOnTimeGetsItsPointsAndTwoStars()
    {
        var m = Arrived();
        Triggers.radioTrigger = Triggers.ligneHtTrigger = Triggers.DessusHtTrigger = TriggerMeteo.passageOrage = false;
        var screen = m.Run("drag 290 710 400 710").Screen();
        Assert.Equal("330 pts", Label(screen, "250,607,300,50"));
        Assert.Equal("125 pts", Label(screen, "714,607,300,50"));
        Assert.Equal("855 pts", Label(screen, "1065,607,300,50"));
        Assert.Equal("2708", Label(screen, "1095,25,145,50"));
        Assert.Equal("3 / 38", Label(screen, "365,534,300,50"));
        Assert.Contains("texture etoilesDebrief[2] 891,27,145,45", screen);
    }

    [Fact]
    public void StarBandsFollowThePoints()
    {
        var m = Arrived();
        Triggers.radioTrigger = Triggers.ligneHtTrigger = TriggerMeteo.passageOrage = false;
        m.Run("drag 290 710 400 710");
        foreach (var (points, stars) in new[] { (699, 0), (700, 1), (799, 1), (800, 2), (899, 2), (900, 3) })
        {
            trigger_score.scoreMission = points - 825;
            var screen = m.Run("wait 0.02").Screen();
            Assert.Equal($"{points} pts", Label(screen, "1065,607,300,50"));
            Assert.Contains($"texture etoilesDebrief[{stars}] 891,27,145,45", screen);
        }
    }

    [Fact]
    public void EachEndAndHazardChangesItsRowAndThePoints()
    {
        var m = Arrived();
        m.Run("drag 290 710 400 710");
        var screen = m.Screen();
        // The flight went through the radio antenna zone, over the power line and through the storm.
        Assert.Equal("-25 pts", Label(screen, "714,607,300,50"));
        Assert.Equal("Passage à moins de 200 m", Label(screen, "663,364,300,50"));
        Assert.Equal("Passage à moins de 100 m au dessus", Label(screen, "663,280,400,50"));
        Assert.Equal("Passage dans l'orage", Label(screen, "663,450,300,50"));
        Triggers.DessusHtTrigger = false;
        Triggers.SousHtTrigger = true;
        Assert.Equal("Passage en dessous", Label(m.Run("wait 0.02").Screen(), "663,280,300,50"));
        Triggers.radioTrigger = TriggerMeteo.passageOrage = false;
        Triggers.ligneHtTrigger = true;
        Assert.Equal("25 pts", Label(m.Run("wait 0.02").Screen(), "714,607,300,50"));
        Triggers.ligneHtTrigger = false;
        LimitesTerrain.limiteMap = true;
        screen = m.Run("wait 0.02").Screen();
        Assert.Equal("+ 0 pts", Label(screen, "333,324,300,50"));
        Assert.Equal("455 pts", Label(screen, "1065,607,300,50"));
        Assert.Contains("label \"échec de la mission\" 180,7,500,50", screen);
        LimitesTerrain.limiteMap = false;
        ArriveeDebriefing.finMissionCrash = true;
        screen = m.Run("wait 0.02").Screen();
        Assert.Equal("Hors service", Label(screen, "320,280,300,50"));
        Assert.Equal("- 100 pts", Label(screen, "333,240,300,50"));
        Assert.Equal("255 pts", Label(screen, "1065,607,300,50"));
    }

    [Fact]
    public void TabsOpenScreensTwoToFiveAndTheSlideLeadsToTheRestart()
    {
        var m = Arrived().Run("drag 290 710 400 710");
        foreach (var (x, screen) in new[] { (380, 3), (655, 4), (925, 5), (100, 2) })
        {
            m.Run($"click {x} 130");
            Assert.Equal(screen, ArriveeDebriefing.ecranCourant);
            Assert.Contains($"texture menuDebrief[{screen - 1}] 0,0,1280,800", m.Screen());
            Assert.Contains("sound helicopter clicSound", m.Screen());
        }
        for (int screen = 3; screen <= 6; screen++)
        {
            m.Run("drag 290 710 400 710");
            Assert.Equal(screen, ArriveeDebriefing.ecranCourant);
        }
        m.Run("drag 290 272 400 272", "wait 0.02");
        Assert.Equal(0, ArriveeDebriefing.ecranCourant);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(2.5f, Mission.Helicopter.position.y, 2);
        Assert.Contains("label \"00:00\"", m.Screen());
    }

    [Fact]
    public void CreditsScrollThenTheGameQuits()
    {
        var m = Arrived();
        ArriveeDebriefing.ecranCourant = 6;
        m.Run("click 653 670", "wait 0.02");
        Assert.Equal(7, ArriveeDebriefing.ecranCourant);
        float y = float.Parse(Regex.Match(m.Screen(), "label \"Développeurs\" 135,([-0-9]+),").Groups[1].Value);
        m.Run("wait 0.02");
        Assert.Equal(y - 2, float.Parse(Regex.Match(m.Screen(), "label \"Développeurs\" 135,([-0-9]+),").Groups[1].Value));
        Assert.False(Host.Quitting);
        m.Run("wait 30");
        Assert.True(Host.Quitting);
        Assert.Equal(-1600, ArriveeDebriefing.varDefilCredits);
    }
}

public class CrashTests
{
    [Fact]
    public void TouchingTheGroundCrashesTheHelicopterAndOpensTheCrashDebriefing()
    {
        var m = new Mission().Run("wait 12").Until(() => ExplodeScript2.drapExplos || Host.Objects.All(o => o.name != "HelicoOk"), 5);
        var crashAt = Mission.Helicopter.position;
        m.Run("wait 0.02");
        var screen = m.Screen();
        var cameras = screen.Split('\n').Where(l => l.StartsWith("camera ")).ToList();
        Assert.StartsWith("camera cameraCrash", cameras.Last());
        Assert.DoesNotContain("camera camera2", screen);
        var crashCamera = Mission.Find("cameraCrash").transform;
        Assert.Equal(crashAt.x - 300, crashCamera.position.x, 0);
        Assert.InRange(crashCamera.position.y - 200, 0, 2.5f);
        Assert.True(Vector3.Dot(crashCamera.rotation * Vector3.forward, (Mission.Find("cibleCrash").transform.position - crashCamera.position).normalized) > 0.99f);
        Assert.Contains("sound helicopter crashSound", screen);
        Assert.DoesNotContain("HelicoOk", Host.Objects.Select(o => o.name));
        Assert.DoesNotContain("cockpit", Host.Objects.Select(o => o.name));
        Assert.Contains("renderer debris[0]", screen);
        Assert.Contains("renderer debris[3]", screen);
        var piece = Mission.Find("debris[0]").transform;
        var offset = piece.position - Mission.Helicopter.position;
        Assert.True(piece.rigidbody.useGravity);
        var explosion = Mission.Find("explosion(Clone)");
        Assert.True(explosion.active);
        m.Run("wait 3");
        Assert.True((piece.position - Mission.Helicopter.position - offset).magnitude > 1);
        Assert.DoesNotContain("explosion(Clone)", Host.Objects.Select(o => o.name));
        Assert.Equal(0, ArriveeDebriefing.ecranCourant);
        m.Run("wait 1");
        Assert.Contains("Vous avez perdu le contrôle de l'appareil", m.Screen());
        screen = m.Run("drag 290 710 400 710").Screen();
        Assert.Contains("label \"Hors service\" 320,280,300,50", screen);
        Assert.Contains("label \"- 100 pts\" 333,240,300,50", screen);
    }

    [Fact]
    public void ThePylonCrashMarksThePowerLine()
    {
        var m = new Mission().Fly().Turn(-1, 1.6f).Speed(100);
        m.Until(() => ArriveeDebriefing.ecranCourant == 1, 30);
        Assert.True(Triggers.ligneHtTrigger);
        var screen = m.Run("drag 290 710 400 710").Screen();
        Assert.Contains("label \"25 pts\" 714,607,300,50", screen);
        Assert.Contains("label \"Hors service\"", screen);
    }

    [Fact]
    public void TheSheepCrashPlaysTheSpecialArrivalSound()
    {
        var m = new Mission().Fly().Turn(1, 3.2f).Speed(100);
        m.Until(() => ArriveeDebriefing.ecranCourant == 1, 30).Run("wait 0.04");
        Assert.True(DebriefSpecial.finSpec);
        Assert.Contains("sound sonsEI arriveeSoundSpec", m.Screen());
    }

    [Fact]
    public void AnEmptyTankCostsTheFuelAndTimePoints()
    {
        var m = new Mission().Fly(100).Run("wait 2");
        GUI_speed.nbLitres = 0.001f;
        m.Run("wait 0.1");
        Assert.Contains("Vous êtes tombés en panne d'essence", m.Screen());
        var screen = m.Run("drag 290 710 400 710").Screen();
        Assert.Contains("label \"- 100 pts\" 333,409,300,50", screen);
        Assert.Contains("label \"+ 0 pts\" 333,324,300,50", screen);
    }
}
