namespace was.touchcopy.Logging
{
    /// <summary>
    /// Who may see a log entry; <see cref="None"/> drops its text.
    /// </summary>
    public enum LogVisibility
    {
        None,
        Extended,
        All
    }
}
