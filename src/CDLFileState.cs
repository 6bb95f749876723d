namespace CX1200Test
{
    /// <summary>
    /// Progress of one file of a batch run.
    /// </summary>
    public enum CDLFileState
    {
        NOT_STARTED,
        NOT_SENT,
        SENDING,
        SENT
    }
}
