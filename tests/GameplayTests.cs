/*
 * Drives a started run through command strings given to Run, then checks the scene through Find,
 * Shown, the tag lookups and PlayerPrefs. The commands are pointer down, move and up at
 * coordinates, touches between a tag and a name, waits in seconds and clicks on named methods.
 * Each test begins with StartRun; some store a GameLevel first so that the run starts at that
 * level. The text Run returns is searched for "[sound]" lines to check which sound played.
 */
using System;
using UnityEngine;
using Xunit;

// Jobs 7 to 12 and 15 to 17: throwing, bouncing, landing, missing, the soup, a lost drop, moving
// cups, the next cup and the pickup.
public class GameplayTests : Play
{
    /// <summary>
    /// Looks the drop up again on every call, because landings, soup and misses destroy the old
    /// drop and spawn a new one.
    /// </summary>
    static mirovia_dropcontroller Drop()
    {
        return Find<mirovia_dropcontroller>();
    }

    [Fact]
    public void ADragStaysWithinReachAndAReleaseFarEnoughThrows()
    {
        StartRun();
        // With the hook at y = -3, the drag to -7 asks for four units, but the drop is held at -5,
        // two units below the hook.
        Run("down 0 -3", "move 0 -7");
        Assert.Equal(-5f, Drop().transform.position.y, 3);

        // Releasing four units from the hook throws. The trail, the 0.1 collider, the spring to
        // the hook's body and the immunity all switch on together.
        Run("up 0 -7");
        mirovia_dropcontroller drop = Drop();
        Assert.True(drop.isTraveling);
        Assert.True(drop.GetComponent<TrailRenderer>().enabled);
        Assert.Equal(0.1f, drop.GetComponent<CircleCollider2D>().radius);
        Assert.True(drop.GetComponent<SpringJoint2D>().enabled);
        Assert.Same(Find<mirovia_hookController>().myRB, drop.GetComponent<SpringJoint2D>().connectedBody);
        Assert.True(drop.isImune);

        // After 0.2 seconds the spring lets go and the immunity ends, so both are checked on
        // either side of this wait.
        Run("wait 0.2");
        Assert.False(drop.GetComponent<SpringJoint2D>().enabled);
        Assert.False(drop.isImune);
    }

    [Fact]
    public void AReleaseNearTheHookCancelsTheThrow()
    {
        StartRun();
        // A release only 0.1 below the hook is too close to throw, so the spring stays on even
        // after the wait.
        Run("down 0 -3", "move 0 -3.1", "up 0 -3.1", "wait 0.2");
        Assert.False(Drop().isTraveling);
        Assert.True(Drop().GetComponent<SpringJoint2D>().enabled);
    }

    [Fact]
    public void WallsAndCupSidesCountBounces()
    {
        StartRun();
        // One wall hit plays the sound, shows the effect and Bounce1, writes "+ 1" and widens the
        // trail to 0.08.
        string output = Run("touch Honey Walls");
        Assert.Contains("[sound] hitWall", output);
        Assert.True(Shown("BounceFX"));
        Assert.Equal("+ 1", Find<mirovia_HD_GameManager>().fbTxt.text);
        Assert.True(Shown("Bounce1"));
        Assert.Equal(0.08f, Drop().GetComponent<TrailRenderer>().startWidth);

        // A cup side counts like a wall: the second bounce brings the counter and the pending
        // points to 2.
        Run("touch Honey Bowl");
        Assert.Equal(2, Drop().bounceCounter);
        Assert.Equal(2, Find<mirovia_HD_GameManager>().scoreToAdd);
        Assert.True(Shown("Bounce2"));
    }

    [Fact]
    public void ALandingScoresMovesTheLevelUpAndSpawnsTheNextCupAndDrop()
    {
        StartRun();
        mirovia_dropcontroller thrown = Drop();
        // Two wall bounces then a landing in the tea give 3 points: 1 for the landing and 2 for
        // the bounces.
        string output = Run("touch Honey Walls", "touch Honey Walls", "touch Honey Tea");

        mirovia_HD_GameManager stats = Find<mirovia_HD_GameManager>();
        Assert.Contains("[sound] hitRamen", output);
        Assert.Equal(3, stats.score);
        Assert.Equal(1, stats.bowlCounter);
        Assert.Equal("3 points", stats.fbTxt.text);
        Assert.True(Shown("BonusTier2"));
        // The hook rises from -3 to 0.5, the same 3.5 units the camera rises in MenuTests.
        Assert.Equal(0.5f, Find<mirovia_hookController>().transform.position.y, 3);
        Assert.Equal(-4.5f, Find<mirovia_floor>().transform.position.y, 3);
        Assert.Equal(2.0f, Find<mirovia_cupSpawner>().center.y, 3);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Bowl").Length);
        // Uses == rather than Assert.Null, because a destroyed object only equals null through the
        // overloaded operator; the reference itself is not null.
        Assert.True(thrown == null);
        Assert.Equal(Find<mirovia_hookController>().transform.position, Drop().transform.position);
        Assert.Equal(3, PlayerPrefs.GetInt("HighScore"));
        Assert.Equal(1, PlayerPrefs.GetInt("HighBowls"));
        Assert.Equal(3, PlayerPrefs.GetInt("TotalPoints"));
        Assert.Equal(1, PlayerPrefs.GetInt("TotalBowls"));

        // The feedback text clears after about two seconds.
        Run("wait 2.1");
        Assert.Equal("", stats.fbTxt.text);
        // After eight more seconds the old cup is gone, leaving the one newly spawned.
        Run("wait 8");
        Assert.Single(GameObject.FindGameObjectsWithTag("Bowl"));
    }

    [Fact]
    public void ALandingScoresAndStopsTheCupItLandsInWhileANewerCupIsThere()
    {
        StartRun();
        GameObject tea = Host.objects.Find(go => go.name == "Tea" && go.activeInHierarchy);
        // A second cup is placed in the scene so that two moving cups exist when the drop lands.
        GameObject newer = UnityEngine.Object.Instantiate(Find<mirovia_cupSpawner>().cup2, new Vector3(1, 1, 0), Quaternion.identity);
        Run("wait 0.02");

        // The contact is made with this tea directly, so the landing is in the older cup. Only
        // that cup stops; the newer one keeps moving.
        Host.Contact(Drop().gameObject, tea, "Enter");
        Assert.Equal(1, Find<mirovia_HD_GameManager>().score);
        Assert.False(tea.GetComponent<mirovia_tea>().myCup.GetComponent<CupMovement>().isMoving);
        Assert.True(newer.GetComponent<CupMovement>().isMoving);
        Assert.True(Shown("LandingFX"));
    }

    [Fact]
    public void AHeldDropDoesNotLand()
    {
        StartRun();
        // The pointer is still down, so the drop is held and touching the tea counts no bowl.
        Run("down 0 -3", "touch Honey Tea");
        Assert.Equal(0, Find<mirovia_HD_GameManager>().bowlCounter);
    }

    [Fact]
    public void MissesCostLivesOnlyAfterScoringAndTheFourthEndsTheGame()
    {
        StartRun();
        mirovia_HD_GameManager stats = Find<mirovia_HD_GameManager>();
        // A miss before any score costs no life, but the drop is still replaced.
        Run("touch Honey Table");
        Assert.Equal(3, stats.lives);
        Assert.NotNull(Drop());

        // After one landing, a miss costs a life: 3 becomes 2 and the Life3 icon hides.
        Run("touch Honey Walls", "touch Honey Tea", "touch Honey Table");
        Assert.Equal(2, stats.lives);
        Assert.False(Shown("Life3"));
        Assert.True(Shown("Life2"));
        Assert.NotNull(Drop());

        // These three misses make four costly misses in all, which ends the game and removes the
        // drop.
        string output = Run("touch Honey Table", "touch Honey Table", "touch Honey Table");
        Assert.True(Shown("ScoreBoard"));
        Assert.Contains("[sound] gameOver", output);
        Assert.Equal("NEW HIGHSCORE!", stats.hscoreSb.text);
        // One bounce before the landing gives 2, as two bounces gave 3 above.
        Assert.Equal("2", stats.scoreSb.text);
        Assert.Equal("XP earned: 1", stats.xpSbText.text);
        Assert.Equal(1, PlayerPrefs.GetInt("TotalXpToSpend"));
        Assert.Null(Drop());
    }

    [Fact]
    public void ADropRestingOnSoupIsReplacedAfterOneAndAHalfSeconds()
    {
        StartRun();
        mirovia_dropcontroller first = Drop();
        // One second on the soup is under the 1.5 seconds, so the same drop is still there.
        Run("stay Honey Soup 1");
        Assert.True(first == Drop());

        // Two more seconds pass the 1.5, so the drop is destroyed and a new one replaces it.
        Run("stay Honey Soup 2");
        Assert.True(first == null);
        Assert.NotNull(Drop());
    }

    [Fact]
    public void ANewDropSpawnsAfterThreeSecondsWithoutOne()
    {
        StartRun();
        // CleanUpLevel leaves no drop; at 2.9 seconds none has spawned yet.
        Run("click ButtonManagerGame.CleanUpLevel", "wait 2.9");
        Assert.Null(Drop());
        // At 3.1 seconds the three seconds are past, so a new drop exists.
        Run("wait 0.2");
        Assert.NotNull(Drop());
    }

    /// <summary>
    /// The tag lookup keeps the objects in creation order, so FindLast gives the newest cup of that
    /// name. It expects at least one such cup.
    /// </summary>
    static CupMovement Newest(string cup)
    {
        return Array.FindLast(GameObject.FindGameObjectsWithTag("Bowl"), c => c.name == cup).GetComponent<CupMovement>();
    }

    [Fact]
    public void CupsTurnAtTheirMarkers()
    {
        // Stored before StartRun, so the run begins at level 5.
        PlayerPrefs.SetInt("GameLevel", 5);
        StartRun();
        // Set directly so that the coloured cups can be chosen without landing 15 times.
        Find<mirovia_HD_GameManager>().bowlCounter = 15;
        // Cups are chosen at random, so this spawns up to 100 times until a black and a blue cup
        // are both shown.
        for (int i = 0; i < 100 && !(Shown("BlackCup") && Shown("BlueCup")); i++)
        {
            Run("click mirovia_cupSpawner.spawnCup 5");
        }

        // The horizontal marker sits at the drop's height; the vertical one sits at the spawner's
        // centre.
        Assert.Equal(Drop().transform.position.y, Find<mirovia_cupMoveRef>().transform.position.y);
        Assert.Equal(Find<mirovia_cupSpawner>().center, Find<mirovia_CupVerMoveRef>().transform.position);

        CupMovement black = Newest("BlackCup");
        // Touching the marker turns the black cup, so its x grows over the next half second.
        Run("touch BlackCup CupMoveRef");
        float x = black.transform.position.x;
        Run("wait 0.5");
        Assert.True(black.transform.position.x > x);

        CupMovement blue = Newest("BlueCup");
        // While paused, timeScale is 0, so 3.1 seconds of waiting do not run down the direction
        // change. After resuming, another 3.1 seconds do clear it.
        Run("touch BlueCup CupVerMoveRef");
        Assert.True(blue.dirChange);
        Run("click ButtonManagerGame.Pause", "wait 3.1", "click ButtonManagerGame.Resume");
        Assert.True(blue.dirChange);
        Run("wait 3.1");
        Assert.False(blue.dirChange);
    }

    [Fact]
    public void TheNextCupFollowsTheLevelAndTheCupsLanded()
    {
        // Here the 15 bowls are reached by real landings rather than set directly.
        PlayerPrefs.SetInt("GameLevel", 5);
        StartRun();
        for (int i = 0; i < 15; i++)
        {
            Run("touch Honey Tea");
        }
        Assert.Equal(15, Find<mirovia_HD_GameManager>().bowlCounter);
        // Sixty random spawns are enough to show each of the four cups and a pickup.
        for (int i = 0; i < 60; i++)
        {
            Run("click mirovia_cupSpawner.spawnCup 5");
        }
        foreach (string cup in new[] { "WhiteCup", "BlackCup", "BlueCup", "RedCup" })
        {
            Assert.True(Shown(cup), cup);
        }
        Assert.True(Shown("Pickup"));
    }

    [Fact]
    public void BelowTheFirstUnlockOnlyWhiteCupsAndNoPickupsSpawn()
    {
        StartRun();
        // With no GameLevel stored, 15 bowls unlock nothing: 30 spawns give only white cups and no
        // pickup.
        Find<mirovia_HD_GameManager>().bowlCounter = 15;
        for (int i = 0; i < 30; i++)
        {
            Run("click mirovia_cupSpawner.spawnCup 1");
        }
        Assert.All(GameObject.FindGameObjectsWithTag("Bowl"), cup => Assert.Equal("WhiteCup", cup.name));
        Assert.False(Shown("Pickup"));
    }

    [Fact]
    public void APickupDoublesTheNextLanding()
    {
        PlayerPrefs.SetInt("GameLevel", 1);
        StartRun();
        Run("touch Honey Tea");
        // Pickups appear at random, so this retries up to 200 times until one is shown.
        for (int i = 0; i < 200 && !Shown("Pickup"); i++)
        {
            Run("click mirovia_cupSpawner.spawnPickUp");
        }

        string output = Run("touch Honey Pickup");
        Assert.Contains("[sound] hitPickup", output);
        Assert.False(Shown("Pickup"));

        // Two bounces and a landing would give 3; the pickup doubles that to 6, and 1 from the
        // first landing makes 7.
        Run("touch Honey Walls", "touch Honey Walls", "touch Honey Tea");
        Assert.Equal(7, Find<mirovia_HD_GameManager>().score);
        Assert.Equal("6 points", Find<mirovia_HD_GameManager>().fbTxt.text);
    }
}
