namespace greenTechPlus
{
    /// <summary>
    /// Global.MoveType as the spinner reads it: 0 moves freely, 1 locks to a 48-pixel grid.
    /// </summary>
    enum MoveType
    {
        Free = 0,
        Fixed = 1
    }
}
