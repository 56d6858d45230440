/*
 * Covers the title screen's buttons: each test starts the example, clicks through screens by typed
 * commands, and checks which named objects are shown, what audio plays and what the game state
 * holds.
 */
using UnityEngine;
using Xunit;

// Jobs 1 to 6: the title, controls, credits, shop and leaderboard screens.
public class TitleTests : Play
{
    [Fact]
    public void LoadingPlaysTheTitleMusicAndLeavesTheTitleShowing()
    {
        string output = Start();

        Assert.Contains("[sound] bgm", output);
        Assert.True(Find<AudioManager>().bgm.GetComponent<AudioSource>().isPlaying);
        Assert.True(Shown("Title"));
        Assert.False(Shown("ShopUI"));
        Assert.False(Shown("HUD"));
    }

    [Fact]
    public void PlayShowsTheTutorialControlsUntilTheFirstUpgrade()
    {
        Start();
        Run("click ButtonManager.ClickPlay");
        Assert.False(Shown("Title"));
        Assert.True(Shown("Controls1"));
        Assert.False(Shown("Controls2"));

        // Raising GameLevel before the second click is enough to switch to the second controls
        // screen, without restarting.
        PlayerPrefs.SetInt("GameLevel", 1);
        Run("click ButtonManager.ClickPlay");
        Assert.False(Shown("Controls1"));
        Assert.True(Shown("Controls2"));
    }

    [Fact]
    public void TappingThroughTheControlsStartsARun()
    {
        Start();
        // Time is stopped first, so the later assert proves that starting a run sets the time
        // scale back to 1.
        Time.timeScale = 0;
        Run("click ButtonManager.ClickPlay", "click ButtonManager.TapOnControls");

        TitleScreen screen = Find<TitleScreen>();
        Assert.False(Find<AudioManager>().bgm.GetComponent<AudioSource>().isPlaying);
        Assert.True(screen.level.activeSelf && screen.hud.activeSelf && screen.startSetup.activeSelf && screen.meta.activeSelf);
        Assert.False(Shown("MainScreenCanvas"));
        Assert.False(Find<mirovia_cameraController>().titleScreenOn);
        // A new run places the drop on the hook, and tapping stays disabled at level 0.
        Assert.Equal(Find<mirovia_hookController>().transform.position, Find<mirovia_dropcontroller>().transform.position);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Find<Tapping>().enabled);
        // The typed show command prints the score, which a new run starts at 0.
        Assert.Contains("Score: 0", Run("show"));
    }

    [Fact]
    public void CreditsOpenAndGoBackToTheTitle()
    {
        Start();
        Run("click ButtonManager.ClickCredits");
        Assert.True(Shown("Credits"));
        Assert.False(Shown("Title"));

        Run("click ButtonManager.GoTitle");
        Assert.False(Shown("Credits"));
        Assert.True(Shown("Title"));
    }

    [Fact]
    public void TheShopOpensAndClosesOnTheTitleAndInGame()
    {
        Start();
        Run("click ButtonManager.GoToShop");
        Assert.True(Shown("ShopUI"));
        Run("click ButtonManager.BackFromShop");
        Assert.False(Shown("ShopUI"));

        // The in-game shop uses the game-side button handlers, not the title's.
        Run("click ButtonManager.ClickPlay", "click ButtonManager.TapOnControls", "click ButtonManagerGame.GoToShop");
        Assert.True(Shown("ShopUI"));
        Run("click ButtonManagerGame.BackFromShop");
        Assert.False(Shown("ShopUI"));
    }

    // The only test that signs in: game services stay signed in for the rest of the process.
    [Fact]
    public void TheFirstLeaderboardPressSignsInAndALaterOneShowsTheStoredBest()
    {
        // The stored best is seeded so the leaderboard output can be matched against it.
        PlayerPrefs.SetInt("HighScore", 42);
        Start();
        string first = Run("click ButtonManager.ShowLeaderboards");
        Assert.Contains("signed in", first);
        // The first press only signs in and lists nothing; the stored best appears only on a later
        // press, here from the in-game button.
        Assert.DoesNotContain("Leaderboards:", first);

        string inGame = Run("click ButtonManager.ClickPlay", "click ButtonManager.TapOnControls", "click ButtonManagerGame.ShowLeaderboards");
        Assert.Contains("BestScore: 42", inGame);
    }
}
