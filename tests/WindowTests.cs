/*
 * Exercises menu windows and in-game effects: themes, languages, goals window and panel, hints,
 * glow, modifiers, wall bounces and the game over screenshot. Windows are reopened by pressing
 * close and open to show new values, and timed effects are sampled with Host.Advance.
 */
using System.Linq;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WindowTests : SceneTest
{
    private static ThemeWindow Themes
    {
        get { return Find("Themes Window").GetComponent<ThemeWindow>(); }
    }

    /// <summary>
    /// Locked means a disabled button and a shown lock object.
    /// </summary>
    private static bool Locked(string name)
    {
        return !Find(name).GetComponent<Button>().enabled && Find(name + " Lock").activeSelf;
    }

    [Fact]
    public void ThemesUnlockByLevelAndReviewAndChangeTheBackground()
    {
        Press("Menu", "Themes");
        // At the start only square is open; it is selected, so its button is not interactable and
        // the highlight hangs under it.
        Assert.True(Locked("Triangle") && Locked("Star") && Locked("Torus") && Locked("Exclusive"));
        Assert.False(Themes.square.interactable);
        Assert.Same(Themes.square.transform, Themes.themeSelectHighlight.parent);
        Assert.Equal("Triangle is locked.", Commands.Press("Triangle"));

        // Level 5 opens triangle, while star and exclusive stay locked.
        for (int level = 2; level <= 5; level++)
            Player.CompletedLevel();
        Press("Themes Close", "Themes");
        Assert.False(Locked("Triangle"));
        Assert.True(Locked("Star") && Locked("Exclusive"));
        for (int level = 6; level <= 10; level++)
            Player.CompletedLevel();
        // Unlocks seen at level 10 with a review hold even after Player.DeleteSave; torus stays
        // locked throughout.
        Player.HasReviewed = true;
        Press("Themes Close", "Themes");
        Player.DeleteSave();
        Press("Themes Close", "Themes");
        Assert.False(Locked("Triangle") || Locked("Star") || Locked("Exclusive"));
        Assert.True(Locked("Torus"));

        // Choosing triangle plays its explosion, swaps which button is interactable, moves the
        // highlight to be triangle's first child and sets the background theme.
        Press("Triangle");
        Assert.True(Themes.triangleExplosion.activeSelf);
        Assert.False(Themes.triangle.interactable);
        Assert.True(Themes.square.interactable);
        Assert.Same(Themes.triangle.transform.GetChild(0), Themes.themeSelectHighlight);
        Assert.Equal(Theme.Triangle, Singleton<Background>.Instance.Theme);

        // With the background already on star, pressing Star changes nothing: no explosion, and
        // the highlight stays on triangle.
        Singleton<Background>.Instance.ChangeTheme(Theme.Star);
        Press("Star");
        Assert.True(Themes.star.interactable);
        Assert.False(Themes.starExplosion.activeSelf);
        Assert.Same(Themes.triangle.transform, Themes.themeSelectHighlight.parent);
    }

    [Fact]
    public void LanguageButtonsSwitchTheShowingTexts()
    {
        Press("Menu", "Languages", "Goals");
        LanguageWindow window = Find("Languages Window").GetComponent<LanguageWindow>();
        Transform content = window.contentParent;
        // Rows alternate between the window's two colours: row 4 takes the first, row 5 the
        // second.
        Assert.Equal(39, content.childCount);
        Assert.Equal("French", content.GetChild(5).name);
        Assert.Equal("français", content.GetChild(5).GetChild(0).GetComponent<Text>().text);
        Assert.Equal(window.colours[0], content.GetChild(4).GetComponent<Image>().color);
        Assert.Equal(window.colours[1], content.GetChild(5).GetComponent<Image>().color);

        Press("French");
        Assert.Equal("Débutant", TextOf("Rank"));
        Assert.Equal("Ramasser 10 bonus", TextOf("Goals Window Objective 2"));
        Press("German");
        Assert.Equal("French", LocalizationManager.CurrentLanguage);
    }

    [Fact]
    public void MenuGoalsWindowLightsCompletedAndPendingGoals()
    {
        // Goal 1 is applied and goal 2 met only this game; both are highlighted, star 2 is lit,
        // star 3 not, and goal 2's objective loses its outline.
        Add(Statistic.WavesCompletedThisGame, 1);
        Goals.ApplyCompletedGoals();
        Add(Statistic.PickupsCollected, 10);
        Press("Menu", "Goals");

        Assert.Equal("1", TextOf("Goals Window Level"));
        Assert.Equal("Survive 20 seconds in one game", TextOf("Goals Window Objective 3"));
        Assert.Equal(new[] { true, true, false }, Enumerable.Range(1, 3).Select(i => Find("Goals Window Highlight " + i).activeSelf));
        Assert.Equal(Color.yellow, Find("Goals Window Star 2").GetComponent<Image>().color);
        Assert.Equal(Color.white, Find("Goals Window Star 3").GetComponent<Image>().color);
        Assert.False(Find("Goals Window Objective 2").GetComponent<NicerOutline>().enabled);

        // At level 10 all three objectives read Max Level and all stars are lit.
        Restart("player.dat", PlayerSave(10));
        Press("Menu", "Goals");
        Assert.All(Enumerable.Range(1, 3), i => Assert.Equal("Max Level", TextOf("Goals Window Objective " + i)));
        Assert.All(Enumerable.Range(1, 3), i => Assert.Equal(Color.yellow, Find("Goals Window Star " + i).GetComponent<Image>().color));
    }

    [Fact]
    public void GoalsSlideInAtTheStartOfAGame()
    {
        Add(Statistic.PickupsCollected, 10);
        Goals.ApplyCompletedGoals();
        Press("Origins Start");
        RectTransform goals = Find("Goals In Game").GetComponent<RectTransform>();

        Assert.Equal("Collect 10 pickups", TextOf("Goal In Game 2"));
        // The applied goal 2 is dimmed to 0.35 alpha.
        Assert.Equal(new[] { 1, 0.35f, 1 }, Enumerable.Range(1, 3).Select(i => Find("Goal In Game " + i).GetComponent<Text>().color.a));
        // The panel starts off to the right at x 201, is in at -210 by 1 s, stays until 3.75 s and
        // is back at 201 by 4 s; at level 10 it never comes in.
        Assert.Equal(new Vector2(201, -166), goals.anchoredPosition);
        Host.Advance(1);
        Assert.Equal(new Vector2(-210, -166), goals.anchoredPosition);
        Host.Advance(2.75f);
        Assert.Equal(new Vector2(-210, -166), goals.anchoredPosition);
        Host.Advance(0.25f);
        Assert.Equal(new Vector2(201, -166), goals.anchoredPosition);

        Restart("player.dat", PlayerSave(10));
        Press("Origins Start");
        Host.Advance(1);
        Assert.Equal(new Vector2(201, -166), Find("Goals In Game").GetComponent<RectTransform>().anchoredPosition);
    }

    [Fact]
    public void HintTitleAndTextAreTheSameHint()
    {
        ZoneSelect.OnGameOver(0, false, ZoneID.ZoneOne, 1, true);
        GameObject hint = Find("Hint");
        // The pair is checked across 30 activations of the hint object, the title term being the
        // text term plus TITLE.
        for (int i = 0; i < 30; i++)
        {
            Localize title = Find("Hint Title").GetComponent<Localize>();
            Assert.Equal(Find("Hint Text").GetComponent<Localize>().Term + "TITLE", title.Term);
            hint.SetActive(false);
            hint.SetActive(true);
        }
    }

    [Fact]
    public void GlowFadesToAndFromItsLowPointForever()
    {
        Add(Statistic.PickupsCollected, 10);
        Press("Menu", "Goals");
        Image highlight = Find("Goals Window Highlight 2").GetComponent<Image>();
        // Alpha is about 0.05 at 5 s, 1 at 10 s and 0.05 at 15 s, so the glow keeps fading down
        // and up.
        foreach (float alpha in new[] { 0.05f, 1, 0.05f })
        {
            Host.Advance(5);
            Assert.Equal(alpha, highlight.color.a, 0.01f);
        }
    }

    [Fact]
    public void ModifierButtonsToggleTheirObjects()
    {
        // Each press flips its modifier; pressing Orb Speed Up again turns it off while Extra Orb
        // stays on.
        Press("Menu", "Modifiers", "Orb Speed Up");
        Assert.True(Find("Orb Speed Up On").activeSelf);
        Assert.False(Find("Extra Orb On").activeSelf);
        Press("Extra Orb", "Orb Speed Up");
        Assert.False(Find("Orb Speed Up On").activeSelf);
        Assert.True(Find("Extra Orb On").activeSelf);
    }

    [Fact]
    public void WallBounceCountsPushesTheGridAndPlacesTheEffect()
    {
        // At level 2 any wall bounce meets the third goal; the orb is placed by hand.
        Restart("player.dat", PlayerSave(2));
        Press("Origins Right");
        Host.Advance(0.5f);
        Press("Zone One Right");
        Host.Advance(0.5f);
        Press("Zone Two Start");
        Host.Step();
        GridController grid = Find(Constants.vectorGridName).GetComponent<GridController>();
        Transform orb = new GameObject("Orb").transform;
        orb.position = new Vector3(30, -35, 0);
        TakeOutput();

        // A hit on the top rebounder at 2.5 counts one wall bounce and logs a cyan force at the
        // orb and a half-alpha magenta one at (18.5, -30), where the effect lands at z 3.
        grid.CollisionOccurred(new Collision2D { gameObject = Find("Top Rebounder") }, orb, 2.5f);
        Assert.Equal(1, Singleton<Statistics>.Instance.GetStatistic(Statistic.WallBounces));
        Assert.True(Goals.IsGoalCompletedThisGame(Goals.GetGoalID(3)));
        Assert.Contains("Grid force at (30, -35, 0): force 0.5, radius 4, colour RGBA(0, 1, 1, 1)\n"
            + "Grid force at (18.5, -30, 0): force 2, radius 2, colour RGBA(1, 0, 1, 0.5)\n", TakeOutput());
        GameObject effect = Host.Objects.Last(o => o.name == "Bounce Effect(Clone)");
        Assert.Equal(new Vector3(18.5f, -30, 3), effect.transform.position);
        Assert.All(new[] { 0, 1 }, i => Assert.Equal(new Color(1, 0, 1, 0.5f), effect.transform.GetChild(i).GetComponent<ParticleSystem>().startColor));

        orb.position = new Vector3(5, -50, 0);
        // A harder hit of 10 gives force 1 where 2.5 gave 0.5.
        grid.CollisionOccurred(new Collision2D { gameObject = Find("Left Rebounder") }, orb, 10);
        Assert.Contains("force 1, radius 4", TakeOutput());
        Assert.Equal(new Vector3(-20, -40 - 8.5f, 3), Host.Objects.Last(o => o.name == "Bounce Effect(Clone)").transform.position);
    }

    [Fact]
    public void GameOverScreenWritesTheScreenshot()
    {
        // One frame step after the game over is enough for the screenshot file to exist.
        ZoneSelect.OnGameOver(0, false, ZoneID.ZoneOne, 1, true);
        Host.Step();
        Assert.True(System.IO.File.Exists(VoxelBusters.NativePlugins.Demo.Utility.GetScreenshotPath()));
    }
}
