using UnityEngine;

/// <summary>
/// Holds one object per sound; each method plays the AudioSource on its object, so every assigned
/// object must carry an AudioSource or the call throws.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public GameObject hitWall;
    public GameObject hitBowl;
    public GameObject hitRamen;
    public GameObject hitPickup;
    public GameObject swipe;
    public GameObject gameOver;
    public GameObject pressButton;
    public GameObject bgm;
    public GameObject pause;
    public GameObject score;
    public GameObject upgrade;

    /// <summary>
    /// Plays upgrade purchase SFX.
    /// </summary>
    public void UpgradeSFX()
    {
        // Play restarts the clip from the beginning if it is already playing, so rapid repeats cut
        // each other off rather than overlap.
        upgrade.GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// Plays wall SFX.
    /// </summary>
    public void WallSFX()
    {
        hitWall.GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// Plays bowl SFX.
    /// </summary>
    public void BowlSFX()
    {
        hitBowl.GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// Plays ramen SFX.
    /// </summary>
    public void RamenSFX()
    {
        hitRamen.GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// Plays pick up SFX.
    /// </summary>
    public void PickUpSFX()
    {
        hitPickup.GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// Plays swipe SFX.
    /// </summary>
    public void SwipeSFX()
    {
        swipe.GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// Plays game over SFX.
    /// </summary>
    public void GameOverSFX()
    {
        gameOver.GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// Plays button SFX.
    /// </summary>
    public void PressButtonSFX()
    {
        pressButton.GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// Plays BGM.
    /// </summary>
    public void bgmSFX()
    {
        // The same source is stopped directly by ButtonManager when the game starts, so title
        // music only runs until the player taps through the controls screen.
        bgm.GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// Plays pause SFX.
    /// </summary>
    public void PauseSFX()
    {
        pause.GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// Plays SFX for adding score.
    /// </summary>
    public void AddScoreSFX()
    {
        score.GetComponent<AudioSource>().Play();
    }
}
