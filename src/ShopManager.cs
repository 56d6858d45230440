using UnityEngine;

/// <summary>
/// The shop: spends stored XP on the next upgrade of GameProgress's table, and chooses the
/// character. Works from the title screen and in game.
/// </summary>
public class ShopManager : MonoBehaviour
{
    public int xp;
    // Holds the upgrade table. It sits behind the title screen, so it is assigned, not found.
    public GameProgress progress;

    AudioManager sfx;

    void Awake()
    {
        sfx = FindObjectOfType<AudioManager>();
    }

    /// <summary>
    /// Buys the upgrade of the stored GameLevel, if the stored XP covers it.
    /// </summary>
    public void BuyUpgrade()
    {
        int level = PlayerPrefs.GetInt("GameLevel");
        // The stored total already holds the XP of a run that has just ended.
        xp = PlayerPrefs.GetInt("TotalXpToSpend");

        if (level >= progress.gameProgressCost.Length)
        {
            Debug.Log("Every upgrade is bought");
            return;
        }
        int cost = progress.gameProgressCost[level];
        if (xp < cost)
        {
            Debug.Log(progress.gameProgressInfo[level] + " costs " + cost + " XP, you have " + xp);
            return;
        }

        xp -= cost;
        PlayerPrefs.SetInt("TotalXpToSpend", xp);
        PlayerPrefs.SetInt("TotalXpSpent", PlayerPrefs.GetInt("TotalXpSpent") + cost);
        PlayerPrefs.SetInt("GameLevel", level + 1);
        Debug.Log("Bought " + progress.gameProgressInfo[level]);
        sfx.UpgradeSFX();

        // The game manager adds the next run's XP to its own copy, so it follows the purchase.
        mirovia_HD_GameManager stats = FindObjectOfType<mirovia_HD_GameManager>();
        if (stats != null)
        {
            stats.xpToSpend = xp;
            stats.xpSpent = PlayerPrefs.GetInt("TotalXpSpent");
        }
    }

    /// <summary>
    /// Chooses character 0, 1 or 2: the next drop is that character, and the HUD shows its lives.
    /// </summary>
    public void ChooseCharacter(int index)
    {
        sfx.PressButtonSFX();
        PlayerPrefs.SetInt("PlayerIndex", index);

        mirovia_HD_GameManager stats = FindObjectOfType<mirovia_HD_GameManager>();
        if (stats != null)
        {
            stats.UpdateHUDLives();
            // A drop waiting in play was made for the old character, so it is swapped.
            mirovia_dropcontroller drop = FindObjectOfType<mirovia_dropcontroller>();
            if (drop != null)
            {
                Destroy(drop.gameObject);
                stats.SpawnPlayer();
            }
        }
    }
}
