using UnityEngine;

public class ShopManager : MonoBehaviour
{
    public int xp;
}
