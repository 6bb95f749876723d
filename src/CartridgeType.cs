namespace CX1200Test
{
    /// <summary>
    /// Toner colours. Stored in the cartridge XML files as their numbers.
    /// </summary>
    public enum CartridgeType
    {
        CYAN,
        MAGENTA,
        YELLOW,
        BLACK
    }
}
