using System;

/// <summary>
/// The game's clock: the machine's local time.
/// </summary>
public static class DateTime1945
{
    public static DateTime Now
    {
        get
        {
            return DateTime.Now;
        }
    }
}
