namespace ColorTrouble
{
    /// <summary>
    /// The four colours of players and obstacles; the player passes what has its colour's name.
    /// </summary>
    public enum Colors
    {
        Blue, Green, Yellow, Red
    }
}
