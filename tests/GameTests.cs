/*
 * Drives the game the way the console loop does: a click by word, then a frame so the scripts'
 * Update and coroutines react, then reads the result from scene objects and script fields. Each
 * test builds its own Host, which starts on the menu scene. StartGame clicks start and runs one
 * frame, and the tests rely on that frame having swapped in the game scene. PlayRound turns the
 * shown site's rnd into a fault group and clicks a right or wrong report for it.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The stand-in's clock, scene request and quit flag are shared, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// Indexed by rnd % 3; the tests expect only the button for the shown site to be active.
    /// </summary>
    private static readonly string[] dataButtons = { "nBank", "sertonder", "xyz" };
    /// <summary>
    /// Shares its indexes with reports: index 0 is the case where nothing is wrong, so its report
    /// is null and no click is made.
    /// </summary>
    private static readonly string[] hints = { "nothingText", "lockText", "linkText", "dataText" };
    private static readonly string[] reports = { null, "lock", "link", "data" };

    private static Host StartGame()
    {
        Host host = new Host();
        host.Click("start");
        host.Frame(0.1f);
        return host;
    }

    private static CheckSystem2 Check(Host host)
    {
        return host.scene.scripts.OfType<CheckSystem2>().Single();
    }

    private static string[] Active(Host host, string[] names)
    {
        return names.Where(name => host.scene.Find(name).activeSelf).ToArray();
    }

    /// <summary>
    /// Assert.Single with a predicate returns the one matching index and fails if no site or more
    /// than one site is active.
    /// </summary>
    private static int ShownSite(CheckSystem2 check)
    {
        return Assert.Single(Enumerable.Range(0, 12), i => check.sites[i].activeSelf);
    }

    /// <summary>
    /// Reports what is wrong with the shown site, or another fault, and submits.
    /// </summary>
    private static void PlayRound(Host host, bool right)
    {
        // Integer division groups the twelve sites in threes: rnd 0 to 2 gives 0, and rnd 4 gives
        // 1, whose right report is "lock" and whose wrong one is "link".
        int fault = Check(host).rnd / 3;
        string report = right ? reports[fault] : (fault == 1 ? "link" : "lock");
        if(report != null){
            host.Click(report);
            host.Frame(0.1f);
        }
        host.Click("check");
        host.Frame(0.1f);
    }

    [Fact]
    public void MenuStartLoadsGameWithOneSiteAndItsDataButton()
    {
        Host host = StartGame();
        CheckSystem2 check = Check(host);
        Assert.Equal(check.rnd, ShownSite(check));
        Assert.Equal(new[] { dataButtons[check.rnd % 3] }, Active(host, dataButtons));
    }

    [Fact]
    public void ReportsToggleFlagsAndTints()
    {
        Host host = StartGame();
        ButtonsScript buttons = host.scene.scripts.OfType<ButtonsScript>().Single();
        Assert.True(buttons.nothingReported);

        // Two clicks before one frame; both flags must be set after that frame.
        host.Click("lock");
        host.Click("link");
        host.Frame(0.1f);
        Assert.True(buttons.lockReported && buttons.linkReported);
        Assert.False(buttons.nothingReported);
        Assert.Equal(0.5f, host.scene.buttons["lock"].image.color.a);
        // A second click on lock clears its flag and tint at once, with no frame needed.
        host.Click("lock");
        Assert.False(buttons.lockReported);
        Assert.Equal(0f, host.scene.buttons["lock"].image.color.a);

        host.Click("data");
        host.Frame(0.1f);
        string shown = dataButtons[Check(host).rnd % 3];
        Assert.All(dataButtons, name => Assert.Equal(name == shown ? 0.5f : 0f, host.scene.buttons[name].image.color.a));
    }

    [Fact]
    public void RoundScoresRightReportAndHintsWrongOne()
    {
        Host host = StartGame();
        CheckSystem2 check = Check(host);
        PointsSystem points = host.scene.scripts.OfType<PointsSystem>().Single();

        PlayRound(host, true);
        Assert.Equal(1, points.userPoints);
        Assert.Equal(new[] { "greatScreen" }, Active(host, new[] { "greatScreen", "badScreen" }));
        // A second check click, from the result screen, advances the level.
        host.Click("check");
        host.Frame(0.1f);
        Assert.Equal(1, check.level);

        // Moves the shared clock forward 3 seconds so a waiting coroutine resumes, hides
        // greatScreen and shows a new site.
        host.Frame(3f);
        Assert.False(host.scene.Find("greatScreen").activeSelf);
        Assert.Equal(check.rnd, ShownSite(check));

        int fault = check.rnd / 3;
        PlayRound(host, false);
        Assert.Equal(1, points.userPoints);
        Assert.True(host.scene.Find("badScreen").activeSelf);
        Assert.Equal(new[] { hints[fault] }, Active(host, hints));
    }

    [Fact]
    public void EndingShowsScoreAfterEightRounds()
    {
        Host host = StartGame();
        CheckSystem2 check = Check(host);
        for(int round = 0; round < 8; round++){
            PlayRound(host, true);
            host.Frame(3f);
        }
        // After eight right rounds the tests expect the ending screen, the score as text, and
        // every site hidden.
        Assert.True(host.scene.Find("endingScreen").activeSelf);
        Assert.Equal("8", host.scene.pointsText.text);
        Assert.DoesNotContain(check.sites, site => site.activeSelf);

        // A ninth round after the ending must not add a point.
        PlayRound(host, true);
        Assert.Equal(8, host.scene.scripts.OfType<PointsSystem>().Single().userPoints);
    }

    [Fact]
    public void LeaveQuits()
    {
        Host host = StartGame();
        // The quit flag is static, so it is cleared first so that only this click can set it.
        Application.quitCalled = false;
        host.Click("leave");
        Assert.True(Application.quitCalled);
    }

    [Fact]
    public void GenerateShowsEveryOneOfTwelveSitesOneAtATime()
    {
        CheckSystem2 check = Check(StartGame());
        bool[] seen = new bool[12];
        // Each Generate call must leave exactly one site active, and within 300 calls every index
        // from 0 to 11 must turn up.
        for(int i = 0; i < 300; i++){
            check.Generate();
            seen[ShownSite(check)] = true;
        }
        Assert.All(seen, Assert.True);
    }

    [Fact]
    public void CheckSystemScoresNumbersCodeAndClearsNothing()
    {
        Number num = new Number();
        WhatsWrong site = new WhatsWrong { num = num, nothingIsWrong = true };
        ButtonsScript reports = new ButtonsScript();
        PointsSystem points = new PointsSystem();
        CheckSystem check = new CheckSystem { num = num, reports = reports, points = points };
        // CheckSystem is not built by Scene, so its private site array is filled here by
        // reflection.
        typeof(CheckSystem).GetField("s", BindingFlags.Instance | BindingFlags.NonPublic)
            .SetValue(check, Enumerable.Range(0, 12).Select(i => new GameObject("site" + i)).ToArray());
        // RunFrame calls Start and Update in list order, so the site's flags are read after its
        // own Update.
        MonoBehaviour[] scene = { site, check };

        reports.done = true;
        MonoBehaviour.RunFrame(scene, 0.1f);
        Assert.Equal(1, points.userPoints);

        // The site's fault changes while the report still says nothing, so no point is added.
        site.nothingIsWrong = false;
        site.lockIsWrong = true;
        reports.done = true;
        MonoBehaviour.RunFrame(scene, 0.1f);
        Assert.Equal(1, points.userPoints);

        reports.nothingReported = false;
        reports.lockReported = true;
        reports.done = true;
        MonoBehaviour.RunFrame(scene, 0.1f);
        Assert.Equal(2, points.userPoints);
    }
}
