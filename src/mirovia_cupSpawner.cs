/*
 * Spawns cups at random points inside a box given by center and size. spawnCup chooses the cup mix
 * from which level tiers are unlocked and from the game manager's bowlCounter, and each SpawnBowl
 * method rolls which prefab to create. Every cup spawn then calls spawnPickUp, which may place a
 * pickup above the tea object on a d100 roll. The SpawnBowl methods overwrite the shared chance
 * fields before rolling. In the editor, selecting the object draws the spawn box.
 */
using UnityEngine;

public class mirovia_cupSpawner : MonoBehaviour
{
    public GameObject cup;
    public GameObject cup2;
    public GameObject cup3;
    public GameObject cup4;
    public GameObject myPickUp;

    /// <summary>
    /// Last pickup roll, from 1 to 100.
    /// </summary>
    int rollD100;

    public float distPickUp = 0.5f;

    public Vector3 posPickUpSpawn;

    mirovia_HD_GameManager myStats;

    /// <summary>
    /// The spawn box is centered here and is also followed by mirovia_CupVerMoveRef.
    /// </summary>
    public Vector3 center;
    public Vector3 size;
    ShopManager shop;

    public int gameLvl;

    /// <summary>
    /// Only index 0 of lvlToUnlockPickUp is read. lvlToUnlockBowls needs at least three ascending
    /// entries, because spawnCup reads index 2 first.
    /// </summary>
    public int[] lvlToUnlockPickUp;
    public int[] lvlToUnlockBowls;

    /// <summary>
    /// bowlCounter thresholds; each unlocks a richer cup mix once the counter reaches it.
    /// </summary>
    public int turnToBlack = 3;
    public int turnToBlue = 9;
    public int turnToRed = 15;

    /// <summary>
    /// These are cumulative upper bounds on a 1 to 100 roll. The black, blue and red values are
    /// reassigned inside each SpawnBowl method, so values set on the object only hold until the
    /// next spawn.
    /// </summary>
    public int pickUpChance = 20;
    public int blackCupChance = 30;
    public int blueCupChance = 60;
    public int redCupChance = 90;

    void Awake()
    {
        myStats = FindObjectOfType<mirovia_HD_GameManager>();
        shop = FindObjectOfType<ShopManager>();
    }

	void Update ()
    {
    }

    void SpawnBowl0()
    {
        // Each axis offset is uniform within half the box size; for example, size.x 4 gives an X
        // offset between -2 and 2.
        Vector3 pos = center + new Vector3(Random.Range(-size.x / 2, size.x / 2), Random.Range(-size.y / 2, size.y / 2), Random.Range(-size.z / 2, size.z / 2));

        Instantiate(cup, pos, Quaternion.identity);

        spawnPickUp();
    }

    void SpawnBowl1()
    {
        Vector3 pos = center + new Vector3(Random.Range(-size.x / 2, size.x / 2), Random.Range(-size.y / 2, size.y / 2), Random.Range(-size.z / 2, size.z / 2));

        blackCupChance = 30;

        // The integer Random.Range excludes its maximum, so the roll runs from 1 to 100; with 30,
        // rolls 1 to 30 give cup2, a 30% chance.
        int rollCup = Random.Range(1, 101);

        if(rollCup <= blackCupChance)
        {
            Instantiate(cup2, pos, Quaternion.identity);
        }
        else
        {
            Instantiate(cup, pos, Quaternion.identity);
        }
        
        spawnPickUp();
    }

   void SpawnBowl2()
    {
        Vector3 pos = center + new Vector3(Random.Range(-size.x / 2, size.x / 2), Random.Range(-size.y / 2, size.y / 2), Random.Range(-size.z / 2, size.z / 2));

        blackCupChance = 30;
        blueCupChance = 60;

        // Rolls 1 to 30 give cup2, 31 to 60 give cup3 and 61 to 100 give cup, a 30/30/40 split.
        int rollCup = Random.Range(1, 101);

        if(rollCup <= blackCupChance)
        {
            Instantiate(cup2, pos, Quaternion.identity);
        }
        else if(rollCup > blackCupChance && rollCup <= blueCupChance)
        {
            Instantiate(cup3, pos, Quaternion.identity);
        }
        else
        {
            Instantiate(cup, pos, Quaternion.identity);
        }
        
        spawnPickUp();
    }

    void SpawnBowl3()
    {
        Vector3 pos = center + new Vector3(Random.Range(-size.x / 2, size.x / 2), Random.Range(-size.y / 2, size.y / 2), Random.Range(-size.z / 2, size.z / 2));

        // Four equal 25% bands: cup2, cup3, cup4, then cup for rolls 76 to 100.
        blackCupChance = 25;
        blueCupChance = 50;
        redCupChance = 75;

        int rollCup = Random.Range(1, 101);

        if(rollCup <= blackCupChance)
        {
            Instantiate(cup2, pos, Quaternion.identity);
        }
        else if(rollCup > blackCupChance && rollCup <= blueCupChance)
        {
            Instantiate(cup3, pos, Quaternion.identity);
        }
        else if(rollCup > blueCupChance && rollCup <= redCupChance)
        {
            Instantiate(cup4, pos, Quaternion.identity);
        }
        else
        {
            Instantiate(cup, pos, Quaternion.identity);
        }
        
        spawnPickUp();
    }

    /// <summary>
    /// The highest unlocked tier decides which mixes are possible, and bowlCounter then picks among
    /// them; for example, if lvl meets index 1 but not index 2 and bowlCounter is 10 with
    /// turnToBlue 9, SpawnBowl2 runs.
    /// </summary>
    public void spawnCup(int lvl)
    {
        if (lvl >= lvlToUnlockBowls[2])
        {
            if(myStats.bowlCounter >= turnToRed)
            {
                SpawnBowl3();
            }
            else if(turnToRed > myStats.bowlCounter && myStats.bowlCounter >= turnToBlue)
            {
                SpawnBowl2();
            }
            else if(turnToBlue > myStats.bowlCounter && myStats.bowlCounter >= turnToBlack)
            {
                SpawnBowl1();
            }
            else
            {
                SpawnBowl0();
            }
        }

        else if(lvl >= lvlToUnlockBowls[1])
        {
            if(myStats.bowlCounter >= turnToBlue)
            {
                SpawnBowl2();
            }

            else if (turnToBlue > myStats.bowlCounter && myStats.bowlCounter >= turnToBlack)
            {
                SpawnBowl1();
            }
            else
            {
                SpawnBowl0();
            }
        }
        else if(lvl >= lvlToUnlockBowls[0])
        {
            if (myStats.bowlCounter >= turnToBlack)
            {
                SpawnBowl1();
            }
            else
            {
                SpawnBowl0();
            }
        }
        else if (lvl < lvlToUnlockBowls[0])
        {
            SpawnBowl0();
        }
    }

    /// <summary>
    /// Reads the level from PlayerPrefs rather than taking the spawnCup argument;
    /// PlayerPrefs.GetInt returns 0 when the key is absent.
    /// </summary>
    public void spawnPickUp()
    {
        //Ambil level dari PlayerPrefs
        int level = PlayerPrefs.GetInt("GameLevel");

        //Check permainan sudah di level berapa
        if (level >= lvlToUnlockPickUp[0])
        {
            //rand uang chance
            rollD100 = Random.Range(1, 101);
            print("Roll" + rollD100);

            //JIKA HASIL RANDOMIZER KURANG DARI ATAU SAMA DENGAN CHANCE SPAWN COIN
            if (rollD100 <= pickUpChance)
            {
                print("Pickup Spawned!");
                // A mirovia_tea object must exist in the scene at this point, since it is looked
                // up on every spawn.
                Vector3 posSoup = FindObjectOfType<mirovia_tea>().transform.position;

                // The pickup appears distPickUp above the mirovia_tea object, e.g. tea at y 3 with
                // 0.5 gives y 3.5.
                Vector3 posPickUp = new Vector3(posSoup.x, posSoup.y + distPickUp, posSoup.z);

                // Records where the latest pickup was placed.
                posPickUpSpawn = posPickUp;

                // The pickup takes the spawner's rotation.
                Instantiate(myPickUp, posPickUp, this.transform.rotation);
            }
        }
    }

    void OnDrawGizmosSelected()
    {
        // Half-transparent red, so the spawn box is visible without hiding the scene.
        Gizmos.color = new Color(1, 0, 0, 0.5f);
        Gizmos.DrawCube(center, size);

    }
}
