namespace greenTechPlus
{
    /// <summary>
    /// The game speed the spinner's buttons choose: A fast, B slow.
    /// </summary>
    enum MoveSpeed
    {
        Normal,
        Fast,
        Slow
    }
}
