public class PersonController
{
    /// <summary>
    /// Saved as its integer, so a fresh save (0) is the default character.
    /// </summary>
    public enum PlayerVehicle
    {
        TheFatDragon,
        HoverBoard,
        StolenCape,
        UFOFromPluto,
        None
    };
}
