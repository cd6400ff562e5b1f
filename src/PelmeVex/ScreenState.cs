namespace PelmeVex
{
    /// <summary>
    /// The states a screen can be in; the ScreenManager skips drawing Hidden screens.
    /// </summary>
    public enum ScreenState
    {
        TransitionOn,
        Active,
        TransitionOff,
        Hidden
    }
}
