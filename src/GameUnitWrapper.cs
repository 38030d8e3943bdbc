/*
 * Keeps the player's money, gem and golden module balances, each as its own saved value. Every
 * public method passes its unit to Add, which reads the saved balance, adds the amount, saves the
 * result and returns it.
 */
using MoreMountains.Tools;

/// <summary>
/// The player's balances, each saved under "GameUnit" + the unit's name.
/// </summary>
public class GameUnitWrapper : PersistentSingleton<GameUnitWrapper>
{
    public int AddMoney(int value)
    {
        return Add(GameUnit.Money, value);
    }

    public int AddGem(int value)
    {
        return Add(GameUnit.Gem, value);
    }

    public int AddModuleGoldenDevice(int value)
    {
        return Add(GameUnit.ModuleGoldenDevice, value);
    }

    public int AddModuleGoldenWingman(int value)
    {
        return Add(GameUnit.ModuleGoldenWingman, value);
    }

    public int AddModuleGoldenAircraft(int value)
    {
        return Add(GameUnit.ModuleGoldenAircraft, value);
    }

    int Add(GameUnit unit, int value)
    {
        var key = "GameUnit" + unit;
        // A unit that was never saved counts as 0, so a first AddGem(5) saves and returns 5.
        var balance = (SaveLoadHandler.Exist(key) ? SaveLoadHandler.Load<int>(key) : 0) + value;
        SaveLoadHandler.Save(key, balance);
        return balance;
    }
}
