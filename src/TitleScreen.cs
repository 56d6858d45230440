using UnityEngine;

/// <summary>
/// Holds the parts of the game that stay hidden behind the title screen until a run starts.
/// </summary>
public class TitleScreen : MonoBehaviour
{
    public GameObject level;
    public GameObject hud;
    public GameObject startSetup;
    public GameObject meta;
}
