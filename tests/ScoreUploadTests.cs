/*
 * Runs a mission to its end and checks the saved score and its upload, once to a local ScoreServer
 * reached through the HTTP proxy setting and once with nothing listening, where the game must
 * still move on.
 */
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class ScoreUploadTests
{
    [Fact]
    public void TheRunsScoreIsSavedThenUploadedOnceAndTheReplyLogged()
    {
        var server = new ScoreServer(0);
        var m = new Mission();
        // Set after the Mission constructor, which points the proxy at port 9, so requests reach
        // the local server.
        HttpClient.DefaultProxy = new WebProxy($"http://127.0.0.1:{server.Port}");
        File.Delete("PlayerPrefs.txt");
        m.Fly(100).Until(() => ArriveeDebriefing.finMission).Run("wait 0.1");
        Assert.Contains("score=30", File.ReadAllLines("PlayerPrefs.txt"));
        Assert.Contains("Player Name=Player test", File.ReadAllLines("PlayerPrefs.txt"));
        var (game, playerName, score) = Assert.Single(server.Scores);
        Assert.Equal(30, score);
        Assert.Equal("1", playerName);
        // The logged reply gives the count of uploads and the best score.
        Assert.Matches($"1 scores for {Regex.Escape(game)}, best 30", m.Printed.ToString());
    }

    [Fact]
    public void WithNoServerTheGameGoesOnToScreenTwo()
    {
        var m = new Mission().Fly(100).Until(() => ArriveeDebriefing.finMission).Run("wait 0.1");
        Assert.Contains("passer download yeld", m.Printed.ToString());
        Assert.DoesNotContain("scores for", m.Printed.ToString());
        m.Run("drag 290 710 400 710");
        Assert.Equal(2, ArriveeDebriefing.ecranCourant);
    }
}
