/// <summary>
/// Units an ad can grant; each unit except Chest is a saved balance.
/// </summary>
public enum GameUnit
{
    Money,
    Gem,
    ModuleGoldenDevice,
    ModuleGoldenWingman,
    ModuleGoldenAircraft,
    Chest
}
