/*
 * Each test seeds the stored prefs, drives the shop through typed button commands and then reads
 * the stored XP, level and character back.
 */
using UnityEngine;
using Xunit;

// Jobs 19 and 20: upgrades and characters.
public class ShopTests : Play
{
    [Fact]
    public void BuyingAnUpgradeSpendsStoredXpUntilItIsShort()
    {
        // The first upgrade costs 100: 350 leaves 250 to spend, 100 spent and level 1.
        PlayerPrefs.SetInt("TotalXpToSpend", 350);
        Start();
        string output = Run("click ShopManager.BuyUpgrade");
        Assert.Contains("[sound] upgrade", output);
        Assert.Equal(1, PlayerPrefs.GetInt("GameLevel"));
        Assert.Equal(250, PlayerPrefs.GetInt("TotalXpToSpend"));
        Assert.Equal(100, PlayerPrefs.GetInt("TotalXpSpent"));

        // The next upgrade costs more than the 250 left, so it is refused silently and nothing
        // changes.
        output = Run("click ShopManager.BuyUpgrade");
        Assert.DoesNotContain("[sound] upgrade", output);
        Assert.Equal(1, PlayerPrefs.GetInt("GameLevel"));
        Assert.Equal(250, PlayerPrefs.GetInt("TotalXpToSpend"));
    }

    static readonly string[] ScoreTwoAndLose =
    {
        "touch Honey Walls", "touch Honey Tea", "touch Honey Table", "touch Honey Table", "touch Honey Table", "touch Honey Table"
    };

    [Fact]
    public void AfterAGameOverTheShopSpendsTheNewTotal()
    {
        // 99 is one short of 100, so the in-run purchase fails and the level stays 0.
        PlayerPrefs.SetInt("TotalXpToSpend", 99);
        StartRun();
        Run("click ButtonManagerGame.GoToShop", "click ShopManager.BuyUpgrade", "click ButtonManagerGame.BackFromShop");
        Assert.Equal(0, PlayerPrefs.GetInt("GameLevel"));

        Run(ScoreTwoAndLose);
        // Ending at 0 after buying the 100 upgrade means the game over brought the total to
        // exactly 100.
        Run("click ButtonManagerGame.GoToShop", "click ShopManager.BuyUpgrade");
        Assert.Equal(1, PlayerPrefs.GetInt("GameLevel"));
        Assert.Equal(0, PlayerPrefs.GetInt("TotalXpToSpend"));
    }

    [Fact]
    public void APurchaseInARunIsNotUndoneByItsGameOver()
    {
        PlayerPrefs.SetInt("TotalXpToSpend", 350);
        StartRun();
        Run("click ButtonManagerGame.Pause", "click ButtonManagerGame.GoToShop", "click ShopManager.BuyUpgrade");
        Run("click ButtonManagerGame.BackFromShop", "click ButtonManagerGame.Resume");
        Run(ScoreTwoAndLose);
        // 251 is 350 minus the 100 spent mid-run plus the run's earnings, so the game over adds to
        // the reduced total rather than restoring 350.
        Assert.Equal(251, PlayerPrefs.GetInt("TotalXpToSpend"));
        Assert.Equal(100, Find<mirovia_HD_GameManager>().xpSpent);
    }

    [Fact]
    public void EveryUpgradeBoughtRefusesTheNext()
    {
        // Level 5 counts as fully upgraded, so even 5000 XP buys nothing.
        PlayerPrefs.SetInt("GameLevel", 5);
        PlayerPrefs.SetInt("TotalXpToSpend", 5000);
        Start();
        Assert.Contains("Every upgrade is bought", Run("click ShopManager.BuyUpgrade"));
        Assert.Equal(5000, PlayerPrefs.GetInt("TotalXpToSpend"));
    }

    [Fact]
    public void TheChosenCharacterIsTheNextDropAndItsLivesShow()
    {
        StartRun();
        Run("click ShopManager.ChooseCharacter 2");
        Assert.Equal(2, PlayerPrefs.GetInt("PlayerIndex"));
        Assert.Equal("RiceDrop", Find<mirovia_dropcontroller>().gameObject.name);
        Assert.True(Shown("RiceLife1") && Shown("RiceLife2") && Shown("RiceLife3"));
        Assert.False(Shown("Life1"));

        // The collider is checked only after a fling and a 0.2 second wait.
        Run("down 0 -3", "move 0 -4", "up 0 -4", "wait 0.2");
        Assert.False(Find<mirovia_dropcontroller>().GetComponent<PolygonCollider2D>().isTrigger);
    }
}
