using UnityEngine;

public class StatsController : MonoBehaviour
{
    public const string TotalBottlesKey = "TotalBottles";

    public static StatsController Instance;

    /// <summary>
    /// The player's coins, saved under "TotalBottles".
    /// </summary>
    public int TotalBottles
    {
        get { return PlayerPrefs.GetInt(TotalBottlesKey); }
        set { PlayerPrefs.SetInt(TotalBottlesKey, value); }
    }

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Takes count from the total when it holds that many; otherwise changes nothing.
    /// </summary>
    public static bool TakeBottleLikeGameCoins(int count)
    {
        if (Instance.TotalBottles < count)
        {
            return false;
        }
        Instance.TotalBottles -= count;
        return true;
    }

    public void BuyBottleOnStore(int count)
    {
        TotalBottles += count;
    }
}
