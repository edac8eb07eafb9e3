using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace was.touchcopy.Logging
{
    /// <summary>
    /// Exposed to outside assemblies the APIs for logging.
    /// </summary>
    public class Logging
    {
        private static List<LogItem> logList;

        /// <summary>
        /// Occurs when a new log entry has been added to the global log list.
        /// </summary>
        public static event EventHandler<LogItem> OnNewLogAdded;

        /// <summary>
        /// Gets or sets a value indicating whether logging functionality is active.
        /// </summary>
        /// <value><c>true</c> if logging enabled; otherwise, <c>false</c>.</value>
        public static bool LoggingEnabled { get; set; } = true;

        public static bool IsExtended { get; set; } = false;

        /// <summary>
        /// Adds an Information log item.
        /// </summary>
        /// <param name="logDetail">Log description text.</param>
        /// <param name="visibility">Visibility flags.</param>
        public static void AddLogItem(string logDetail, LogVisibility visibility = LogVisibility.All)
        {
            // When disabled, the entry is neither written to debug output nor stored, and no
            // listener is notified.
            if (!LoggingEnabled)
            {
                return;
            }

            // Debug output happens before the level-specific overload runs, so it is skipped
            // whenever logging is off.
            Debug.WriteLine(logDetail);
            AddLogItem(new LogItem(LogLevel.Information, logDetail, visibility));
        }

        /// <summary>
        /// Adds a Warning log item.
        /// </summary>
        /// <param name="logDetail">Log description text.</param>
        /// <param name="visibility">Visibility flags.</param>
        public static void AddWarningLogItem(string logDetail, LogVisibility visibility = LogVisibility.All)
        {
            if (!LoggingEnabled)
            {
                return;
            }

            Debug.WriteLine(logDetail);
            AddLogItem(new LogItem(LogLevel.Warning, logDetail, visibility));
        }

        /// <summary>
        /// Adds an Error log item.
        /// </summary>
        /// <param name="errorDetail">Log description text.</param>
        /// <param name="visibility">Visibility flags.</param>
        public static void AddErrorLogItem(string errorDetail, LogVisibility visibility = LogVisibility.All)
        {
            if (!LoggingEnabled)
            {
                return;
            }

            Debug.WriteLine(errorDetail);
            AddLogItem(new LogItem(LogLevel.Error, errorDetail, visibility));
        }

        /// <summary>
        /// Adds a log item to the global list and raises <see cref="OnNewLogAdded"/>.
        /// </summary>
        /// <param name="newItem">Log item instance.</param>
        public static void AddLogItem(LogItem newItem)
        {
            // Checked again here because this overload is public and can be called directly with a
            // prebuilt item.
            if (!LoggingEnabled)
            {
                return;
            }

            // The list is created on the first accepted entry, so it stays null until something is
            // logged while enabled.
            if (logList == null)
            {
                logList = new List<LogItem>();
            }

            logList.Add(newItem);

            // Listeners get a null sender; the new entry is passed as the event argument. A
            // listener that throws propagates out of the Add call after the entry is already
            // stored.
            if (OnNewLogAdded != null)
                OnNewLogAdded(null, newItem);
        }

        /// <summary>
        /// Clears the global log list.
        /// </summary>
        public static void ClearLog()
        {
            // Before any entry exists there is nothing to clear; listeners are not notified of a
            // clear.
            if (logList != null)
            {
                logList.Clear();
            }
        }

        private static void WriteTextToLogFile(string text)
        {
            try
            {
                var dir = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                // FileMode.Open requires the file to already exist on the desktop; otherwise the
                // exception is swallowed and nothing is written.
                using (var fs = new FileStream(dir + Path.DirectorySeparatorChar + "MassImport.log",
                    FileMode.Open, FileAccess.Write))
                {
                    fs.Seek(0, SeekOrigin.End);
                    using (var sw = new StreamWriter(fs))
                    {
                        sw.WriteLine(text);
                        sw.Flush();
                        sw.Close();
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
