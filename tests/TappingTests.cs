/*
 * Checks that taps push a flying drop only once tapping is unlocked, and only up to a set number
 * of taps.
 */
using UnityEngine;
using Xunit;

// Job 18: tap for force.
public class TappingTests : Play
{
    static readonly string[] Fling = { "down 0 -3", "move 0 -4", "up 0 -4", "wait 0.2" };

    [Fact]
    public void ATapDuringAFlightPushesTheDropTowardItUpToTheLimit()
    {
        PlayerPrefs.SetInt("GameLevel", 1);
        StartRun();
        // Before any fling a tap plays no swipe, so tapping needs a drop in flight.
        Assert.DoesNotContain("[sound] swipe", Run("down 3 -3", "up 3 -3"));
        Run(Fling);
        Rigidbody2D rb = Find<mirovia_dropcontroller>().rb;

        string output = Run("down 3 -4");
        Assert.Contains("[sound] swipe", output);
        // The tap at (3, -4) gives a velocity of (3, 0): the push points at the tap with a
        // magnitude of 3.
        Assert.Equal(3f, rb.velocity.x, 3);
        Assert.Equal(0f, rb.velocity.y, 3);

        Run("up 3 -4", "down 0 0", "up 0 0");
        Assert.Equal(3f, rb.velocity.y, 3);
        // A third tap is ignored, because at level 1 the limit is two.
        output = Run("down -3 -4");
        Assert.DoesNotContain("[sound] swipe", output);
        Assert.Equal(2, Find<Tapping>().swipeCounter);
    }

    [Fact]
    public void InTheTutorialATapDoesNothing()
    {
        StartRun();
        Run(Fling);
        string output = Run("down 3 -4");
        Assert.DoesNotContain("[sound] swipe", output);
        Assert.Equal(0f, Find<mirovia_dropcontroller>().rb.velocity.x);
    }
}
