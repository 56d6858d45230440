/*
 * Starts a run, feeds commands to Run and checks the scene and PlayerPrefs after the pause menu,
 * restarts, going home, the S and P keys, the stored XP and the following camera and sky.
 * Time.timeScale survives a scene load, so tests that pause and restart also check it is back at
 * 1.
 */
using UnityEngine;
using Xunit;

// Jobs 13, 14, 21 and 22: the pause menu, the keys, the stored progress, the camera and the sky.
public class MenuTests : Play
{
    [Fact]
    public void PauseResumeAndRestartPutTheLevelBack()
    {
        StartRun();
        Run("click ButtonManagerGame.Pause");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Shown("PauseMenu"));
        Run("click ButtonManagerGame.Resume");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Shown("PauseMenu"));

        // A landing moves the level up before the restart. The checks below show that the cups,
        // the drop, the hook, the camera, the score and the lives all return to their start.
        Run("touch Honey Tea", "click ButtonManagerGame.Pause", "click ButtonManagerGame.RestartPause");
        mirovia_HD_GameManager stats = Find<mirovia_HD_GameManager>();
        GameObject[] bowls = GameObject.FindGameObjectsWithTag("Bowl");
        Assert.Single(bowls);
        Assert.Equal(new Vector3(0, 0, 0), bowls[0].transform.position);
        Assert.Single(GameObject.FindGameObjectsWithTag("Honey"));
        Assert.Equal(new Vector3(0, -3, 0), Find<mirovia_hookController>().transform.position);
        Assert.Equal(new Vector3(0, 0, -10), Find<Camera>().transform.position);
        Assert.Equal(0, stats.score);
        Assert.False(stats.highScoreBeaten);
        Assert.Equal(3, stats.lives);
        // Checked because pausing set timeScale to 0, and it would carry over a reload.
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Shown("PauseMenu"));
    }

    [Fact]
    public void RestartSceneHidesTheScoreBoardAndGoHomeReloadsTheTitle()
    {
        StartRun();
        // After the landing, four misses cost the last life and bring up the score board.
        Run("touch Honey Tea", "touch Honey Table", "touch Honey Table", "touch Honey Table", "touch Honey Table");
        Assert.True(Shown("ScoreBoard"));

        Run("click ButtonManagerGame.RestartScene");
        Assert.False(Shown("ScoreBoard"));
        Assert.False(Find<mirovia_HD_GameManager>().scoreBoardOn);
        Assert.Equal(3, Find<mirovia_HD_GameManager>().lives);
        Assert.Single(GameObject.FindGameObjectsWithTag("Honey"));

        // GoHome reloads the title scene, so the title shows and the HUD does not.
        Run("click ButtonManagerGame.GoHome");
        Assert.True(Shown("Title"));
        Assert.False(Shown("HUD"));
    }

    [Fact]
    public void ReleasingSFadesTheTotalsAndPWipesTheStore()
    {
        StartRun();
        mirovia_HD_GameManager stats = Find<mirovia_HD_GameManager>();
        // The colour alpha is compared on a 0 to 255 scale: releasing S brings the score text to
        // 255 and fades the totals to 0.
        Run("key s");
        Assert.Equal(255, stats.scoreTxt.color.a);
        Assert.Equal(0, stats.totalPoints.color.a);

        // A stored high score of 9 must be back to 0 after P, and the title scene is loaded.
        PlayerPrefs.SetInt("HighScore", 9);
        Run("key p");
        Assert.Equal(0, PlayerPrefs.GetInt("HighScore"));
        Assert.True(Shown("Title"));
    }

    [Fact]
    public void AFreshInstallStoresZeroXp()
    {
        StartRun();
        // A default of -1 tells a stored 0 apart from a key that was never written.
        Assert.Equal(0, PlayerPrefs.GetInt("TotalXpToSpend", -1));
        Assert.Equal(0, PlayerPrefs.GetInt("TotalXpSpent", -1));
    }

    [Fact]
    public void StoredXpReachesTheGameAndTheShop()
    {
        // Stored before StartRun, so both the game manager and the shop read 350 when they start.
        PlayerPrefs.SetInt("TotalXpToSpend", 350);
        StartRun();
        Assert.Equal(350, Find<mirovia_HD_GameManager>().xpToSpend);
        Assert.Equal(350, Find<ShopManager>().xp);
    }

    [Fact]
    public void TheCameraFollowsTheFloorAndTheSkyScrollsWithIt()
    {
        StartRun();
        // One landing raises the camera from 0 to 3.5.
        Run("touch Honey Tea");

        Transform cam = Find<Camera>().transform;
        Assert.Equal(3.5f, cam.position.y, 3);
        // The sky's texture offset is the camera height divided by 8: 3.5 / 8 = 0.4375.
        Assert.Equal(3.5f / 8, Find<BackgroundController>().GetComponent<MeshRenderer>().material.mainTextureOffset.y, 3);
        Assert.Equal(cam.position, Find<FollowCamera>().transform.position);
        Assert.Equal(Find<mirovia_hookController>().transform.position, Find<FollowHookRef>().transform.position);
    }
}
