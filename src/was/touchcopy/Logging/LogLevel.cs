namespace was.touchcopy.Logging
{
    /// <summary>
    /// Severity of a log entry.
    /// </summary>
    public enum LogLevel
    {
        Information,
        Warning,
        Error
    }
}
