/*
 * Checks the title screen: which zone shows for a new or saved player, how zones slide in and set
 * the background theme, how menu screens move the main camera, what the platform buttons log and
 * how starting a game hands the camera to Camera2DFollow. Moves run on simulated time, so tests
 * sample them with Host.Advance half-way and at the end.
 */
using UnityEngine;
using UnityStandardAssets._2D;
using Xunit;

public class TitleTests : SceneTest
{
    private static Camera2DFollow Follow
    {
        get { return Camera.main.GetComponent<Camera2DFollow>(); }
    }

    [Fact]
    public void TitleShowsTheNewPlayersZoneAndTopBar()
    {
        Assert.True(ZoneSelect.origins.activeSelf);
        Assert.False(ZoneSelect.zoneOne.activeSelf || ZoneSelect.zoneTwo.activeSelf || ZoneSelect.zoneThree.activeSelf || ZoneSelect.zoneFour.activeSelf);
        Assert.Equal("1", TextOf("Level Number"));
        Assert.Equal("Rookie", TextOf("Rank"));
        Assert.Equal("0", TextOf("Fragment Count"));
        Assert.False(ZoneSelect.menuScreen.activeSelf || ZoneSelect.storeScreen.activeSelf || ZoneSelect.getMoreOrbsScreen.activeSelf || ZoneSelect.gameOver.activeSelf);
        Assert.False(Follow.enabled);

        // A level 1 save whose zone is zone two makes the title open there.
        Restart("player.dat", PlayerSave(1, ZoneID.ZoneTwo));
        Assert.True(ZoneSelect.zoneTwo.activeSelf);
        Assert.False(ZoneSelect.origins.activeSelf);
    }

    [Fact]
    public void ZonesSlideInAndTakeTheirTheme()
    {
        int starts = 0, completes = 0;
        ZoneSelect.OnMoveStart += () => starts++;
        ZoneSelect.OnMoveComplete += () => completes++;
        var steps = new[] { ("Origins Right", "Origins", "Zone One", Theme.Square), ("Zone One Right", "Zone One", "Zone Two", Theme.Star),
            ("Zone Two Left", "Zone Two", "Zone One", Theme.Square) };
        foreach (var (button, from, to, theme) in steps)
        {
            // The theme changes on the press, before the move; at 0.25 s both zones are still on
            // and the new one is not yet at x 0, and by 0.5 s the move is done.
            Press(button);
            Assert.Equal(theme, Singleton<Background>.Instance.Theme);
            Host.Advance(0.25f);
            Assert.True(Find(from).activeSelf);
            Assert.NotEqual(0, Find(to).transform.localPosition.x);
            Host.Advance(0.25f);
            Assert.False(Find(from).activeSelf);
            Assert.Equal(0, Find(to).transform.localPosition.x);
        }
        // Three moves, each firing OnMoveStart and OnMoveComplete once.
        Assert.Equal(3, starts);
        Assert.Equal(3, completes);
        Assert.True(Find("Square Background").activeSelf && !Find("Star Background").activeSelf);
    }

    [Fact]
    public void MenuStoreAndGetMoreOrbsMoveTheCamera()
    {
        var screens = new[] { ("Menu", "Menu Back", -60, "gui:menu:pressed", "Menu Screen"), ("Store", "Store Back", 60, "gui:store:pressed", "Store Screen"),
            ("Get More Orbs", "Get More Orbs Back", 120, "gui:realMoneyStore:pressed", "Get More Orbs Screen") };
        foreach (var (button, back, x, analyticsEvent, screen) in screens)
        {
            // Each screen's camera position is reached within 0.5 s; after Back the camera is home
            // in 0.5 s, but the screen stays active another 0.5 s.
            Press(button);
            Assert.True(Find(screen).activeSelf);
            Assert.Contains("Analytics event: " + analyticsEvent + "\n", TakeOutput());
            Host.Advance(0.5f);
            Assert.Equal(x, Camera.main.transform.position.x);

            Press(back);
            Host.Advance(0.5f);
            Assert.Equal(0, Camera.main.transform.position.x);
            Assert.True(Find(screen).activeSelf);
            Host.Advance(0.5f);
            Assert.False(Find(screen).activeSelf);
        }
    }

    [Fact]
    public void LeaderboardAndAchievementsOpenThePlatformScreens()
    {
        Press("Leaderboard");
        // The whole output is compared, so the order is fixed: analytics event, click sound, then
        // the social screen.
        Assert.Equal("Analytics event: gui:leaderBoard:pressed\nSound: UI Alternate Click (volume 1, pitch 1)\nSocial: the platform's leaderboard screen opens\n", TakeOutput());
        Press("Achievements");
        Assert.Equal("Analytics event: gui:achievements:pressed\nSound: UI Alternate Click (volume 1, pitch 1)\nSocial: the platform's achievements screen opens\n", TakeOutput());
    }

    [Fact]
    public void StartingAGameFollowsTheCameraIntoTheZone()
    {
        // Origins logs no game start and uses red as the game colour; zone one logs its start only
        // after one frame step, puts the camera at (0, -40, -10), turns on following and uses
        // blue.
        Press("Origins Start");
        Assert.DoesNotContain("game:started", TakeOutput());
        Assert.Equal(Color.red, Singleton<GameController>.Instance.GetCurrentGameColour());

        Press("Origins Right");
        Host.Advance(0.5f);
        Press("Zone One Start");
        Host.Step();
        Assert.Contains("Analytics event: game:started:zone1\n", TakeOutput());
        Assert.Equal(new Vector3(0, -40, -10), Camera.main.transform.position);
        Assert.True(Follow.enabled);
        Assert.True(ZoneSelect.game.activeSelf && ZoneSelect.gameUIController.activeSelf);
        Assert.Equal(Color.blue, Singleton<GameController>.Instance.GetCurrentGameColour());
    }
}
