/*
 * Immutable values for one log entry, holding its text, severity and visibility, with a formatter
 * that prints a bracketed severity label followed by the text.
 */
namespace was.touchcopy.Logging
{
    /// <summary>
    /// Represents a single log entry.
    /// </summary>
    public struct LogItem
    {
        private readonly string itemDetail;
        public string Detail
        {
            get { return itemDetail; }
        }

        private readonly LogLevel itemLevel;
        public LogLevel Level
        {
            get { return itemLevel; }
        }

        /// <summary>
        /// Gets the logitem visibility.
        /// </summary>
        /// <value>The visibility.</value>
        private readonly LogVisibility itemVisibility;
        public LogVisibility Visibility
        {
            get { return itemVisibility; }
        }

        public LogItem(LogLevel level, string logDetail, LogVisibility visibility = LogVisibility.Extended)
        {
            // With visibility None the supplied text is discarded, so Detail is empty and ToString
            // prints only the label.
            itemDetail = (visibility == LogVisibility.None) ? string.Empty : logDetail;
            itemLevel = level;
            itemVisibility = visibility;
        }

        public override string ToString()
        {
            var text = "[";

            // Any level other than these three adds no label and yields "[] text". For example,
            // Warning with "disk full" yields "[Warning] disk full".
            switch (Level)
            {
                case LogLevel.Information:
                    text += "Information";
                    break;
                case LogLevel.Warning:
                    text += "Warning";
                    break;
                case LogLevel.Error:
                    text += "Error";
                    break;
            }

            text += string.Format("] {0}", Detail);

            return text;
        }
    }
}
