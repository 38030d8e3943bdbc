// Stand-in for the Anti-Cheat Toolkit's ObscuredInt (a Unity asset-store package): a plain int, not obfuscated.
namespace CodeStage.AntiCheat.ObscuredTypes
{
    public struct ObscuredInt
    {
        int value;

        public static implicit operator ObscuredInt(int value)
        {
            return new ObscuredInt { value = value };
        }

        public static implicit operator int(ObscuredInt value)
        {
            return value.value;
        }
    }
}
