namespace greenTechPlus
{
    /// <summary>
    /// The kinds of reward UnlockManager.CheckUnlock hands out.
    /// </summary>
    public enum UnlockType
    {
        Color,
        Monitor,
        Tier
    }
}
