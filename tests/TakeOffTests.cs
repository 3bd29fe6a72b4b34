/*
 * Follows a take-off from rest: phase 0 until about 6.5 s, phase 1 with rotor speed above 2000,
 * then phase 2 at 200–210 m after about 12 s, shown by the altimeter floored to whole metres.
 */
using UnityEngine;
using Xunit;

public class TakeOffTests
{
    [Fact]
    public void RotorSpeedsUpThenTheHelicopterClimbsAndTheAltimeterReadsItsHeight()
    {
        var m = new Mission();
        var helico = Mission.Find("helicopter").GetComponent<android_helico2>();
        m.Run("wait 6.4");
        Assert.Equal(0, android_helico2.decollage);
        Assert.Equal(2.5f, Mission.Helicopter.position.y, 2);
        m.Run("wait 0.2");
        Assert.Equal(1, android_helico2.decollage);
        Assert.True(helico.vitesse > 2000);
        m.Run("wait 5.4");
        Assert.Equal(2, android_helico2.decollage);
        Assert.InRange(Mission.Helicopter.position.y - 2.5f, 200, 210);
        m.Run("click 337 637");
        Assert.Contains($"label \"{Mathf.FloorToInt(Mission.Helicopter.position.y)} M\"", m.Screen());
    }
}
