namespace CX1200Test
{
    /// <summary>
    /// Languages in the order of the Options list; the value is the list index + 1, and 0 in
    /// the CurrentLanguage setting means no language has been chosen yet.
    /// </summary>
    public enum Languages
    {
        English = 1,
        Spanish,
        German,
        French,
        Italian,
        Japanese,
        Korean,
        ChineseSimp,
        ChineseTrad
    }
}
