/*
 * Sorts each command-line argument into the log by prefix and echoes every added entry to the
 * console.
 */
using System;

namespace was.touchcopy.Logging.Example
{
    /// <summary>
    /// Logs each command-line argument and prints every entry as it is added.
    /// </summary>
    internal static class Program
    {
        private static void Main(string[] args)
        {
            // Subscribing before the loop ensures the first argument's entry is printed too.
            Logging.OnNewLogAdded += (sender, item) => Console.WriteLine(item.ToString());

            foreach (var arg in args)
            {
                // The prefix is stripped before logging, so "warning:disk low" logs "disk low" as
                // a warning.
                if (arg.StartsWith("warning:"))
                {
                    Logging.AddWarningLogItem(arg.Substring("warning:".Length));
                }
                else if (arg.StartsWith("error:"))
                {
                    Logging.AddErrorLogItem(arg.Substring("error:".Length));
                }
                else
                {
                    Logging.AddLogItem(arg);
                }
            }
        }
    }
}
