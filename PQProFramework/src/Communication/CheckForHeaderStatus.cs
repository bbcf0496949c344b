namespace PQProFramework.Communication
{
    /// <summary>
    /// Outcomes of a header search. Only STOP is marked as ending the search with a reply.
    /// </summary>
    public enum CheckForHeaderStatus
    {
        OK,
        RETRY_PACKET,
        RETRY_COMMAND,
        WAIT,
        STOP                        // stop header search -- got a reply
    }
}
