/*
 * Restores the saved experience totals when the object wakes. The spendable amount is copied into
 * both the game manager and the shop, and the spent amount into the game manager. On a first run,
 * when neither saved total is positive, both keys are written as zero and then read back.
 */
using UnityEngine;

public class GameProgress : MonoBehaviour
{
    mirovia_HD_GameManager stats;
    ShopManager shop;
    int xpToSpend;
    int xpSpent;
    int totalXp;
    int xpSpentGame;
    int xpSpentSkin;
    int gameLvl;
    public int[] gameProgressCost = new int[] { 100, 300, 500, 700, 1000 };
    public string[] gameProgressInfo = new string[] { "Naruto", "Black Cup", "Tapping", "Blue Cup", "Red Cup" };
    string[] gameProgressDesc = new string[] { "Pick up (x2)", "+2 bowl, it moves!", "Tap to add force during flight", "+3 bowl, elevator!", "+4 bowl, why so small?" };
    int[] skinCost = new int[] { 0, 20, 40, 60, 80 };
    string[] skinName = new string[] { "egg", "kappamaki", "tekamaki", "cucumber", "kiwi" };
    bool[] skinUnlocked = new bool[] { true, false, false, false, false };

    /// <summary>
    /// Awake is called when the script instance is being loaded.
    /// </summary>
    void Awake()
    {
        // Both lookups must find an object in the scene, because Awake uses them straight away.
        shop = FindObjectOfType<ShopManager>();
        stats = FindObjectOfType<mirovia_HD_GameManager>();

        // Either total being at least 1 loads both; for example, 0 to spend and 250 spent still
        // loads.
        if (PlayerPrefs.GetInt("TotalXpSpent") >= 1 || PlayerPrefs.GetInt("TotalXpToSpend") >= 1)
        {
            stats.xpToSpend = PlayerPrefs.GetInt("TotalXpToSpend");
            shop.xp = stats.xpToSpend;
            stats.xpSpent = PlayerPrefs.GetInt("TotalXpSpent");
        }
        else
        {
            // Keys that were never saved read as 0, so this branch also creates them.
            PlayerPrefs.SetInt("TotalXpToSpend", 0);
            stats.xpToSpend = PlayerPrefs.GetInt("TotalXpToSpend");
            shop.xp = stats.xpToSpend;
            PlayerPrefs.SetInt("TotalXpSpent", 0);
            stats.xpSpent = PlayerPrefs.GetInt("TotalXpSpent");
        }
    }

    /// <summary>
    /// Update is called every frame, if the MonoBehaviour is enabled.
    /// </summary>
    void Update()
    {
    }
}
