/// <summary>
/// Chest kinds; the tests show that a chest's kind, counter and target survive a restart.
/// </summary>
public enum ChestKind
{
    Common,
    Rare,
    Legendary
}
