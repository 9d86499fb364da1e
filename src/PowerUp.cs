using UnityEngine;

public class PowerUp
{
    public const string DurationTimePlayerPrefsPostfix = "DurationTime";

    const int BaseDurationTime = 10;
    const int DurationTimePerLevel = 5;

    public enum PowerUpType
    {
        None,
        GoldenStaff,
        WormHole,
        WineBooster,
        TigerClaw
    };

    /// <summary>
    /// Saves the duration in whole seconds under the type's name + "DurationTime".
    /// </summary>
    public static void SetPowerUpDurationTimeForPowerUpType(PowerUpType powerUpType, int level)
    {
        PlayerPrefs.SetInt(powerUpType + DurationTimePlayerPrefsPostfix, BaseDurationTime + DurationTimePerLevel * level);
    }
}
