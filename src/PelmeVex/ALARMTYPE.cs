namespace PelmeVex
{
    /// <summary>
    /// LOOP alarms restart after firing; NONLOOP alarms fire once.
    /// </summary>
    public enum ALARMTYPE
    {
        LOOP,
        NONLOOP
    }
}
