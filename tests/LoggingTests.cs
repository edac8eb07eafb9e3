/*
 * Drives the static log through its public helpers and observes the results two ways: Raised
 * captures entries delivered through OnNewLogAdded during one action, and Stored reads the private
 * static logList by reflection. Because the log, its event and LoggingEnabled are shared static
 * state, tests subscribe only temporarily and restore settings in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Xunit;

namespace was.touchcopy.Logging.Tests
{
    /// <summary>
    /// Tests of <see cref="Logging"/> and <see cref="LogItem"/>, kept in one class because the log is static.
    /// </summary>
    public class LoggingTests
    {
        [Theory]
        [InlineData(LogLevel.Information, "copy started", "[Information] copy started")]
        [InlineData(LogLevel.Warning, "disk low", "[Warning] disk low")]
        [InlineData(LogLevel.Error, "copy failed", "[Error] copy failed")]
        public void EachHelperRaisesAnEntryAtItsLevel(LogLevel level, string detail, string text)
        {
            var raised = Raised(() =>
            {
                switch (level)
                {
                    case LogLevel.Information:
                        Logging.AddLogItem(detail);
                        break;
                    case LogLevel.Warning:
                        Logging.AddWarningLogItem(detail);
                        break;
                    case LogLevel.Error:
                        Logging.AddErrorLogItem(detail);
                        break;
                }
            });

            // Exactly one entry must be raised; the helpers give it visibility All, and ToString
            // renders "[Level] detail".
            var item = Assert.Single(raised);
            Assert.Equal(level, item.Level);
            Assert.Equal(detail, item.Detail);
            Assert.Equal(LogVisibility.All, item.Visibility);
            Assert.Equal(text, item.ToString());
        }

        [Fact]
        public void PrebuiltItemIsRaisedAndStored()
        {
            var item = new LogItem(LogLevel.Warning, "prebuilt");

            var raised = Raised(() => Logging.AddLogItem(item));

            Assert.Equal(item, Assert.Single(raised));
            // Entries left by other tests may precede it, so only the last stored element is
            // checked.
            Assert.Equal(item, Stored()[Stored().Count - 1]);
        }

        [Fact]
        public void NothingIsRaisedOrStoredWhileLoggingIsOff()
        {
            // Clearing first lets the later Assert.Empty(Stored()) prove that nothing was stored
            // while logging was off.
            Logging.ClearLog();
            Logging.LoggingEnabled = false;
            try
            {
                var raised = Raised(() =>
                {
                    Logging.AddLogItem("off");
                    Logging.AddLogItem(new LogItem(LogLevel.Error, "off"));
                });

                Assert.Empty(raised);
                Assert.Empty(Stored());
            }
            finally
            {
                // Restored in finally so a failed assertion cannot leave logging off for other
                // tests.
                Logging.LoggingEnabled = true;
            }

            Assert.Single(Raised(() => Logging.AddLogItem("on again")));
        }

        [Fact]
        public void ClearLogLeavesNoStoredEntry()
        {
            Logging.AddLogItem("first");
            Logging.AddErrorLogItem("second");

            Logging.ClearLog();

            Assert.Empty(Stored());
        }

        [Fact]
        public void ItemDescriptionRules()
        {
            // Visibility None empties Detail, so ToString keeps only the level and a trailing
            // space.
            var hidden = new LogItem(LogLevel.Error, "secret", LogVisibility.None);
            Assert.Equal(string.Empty, hidden.Detail);
            Assert.Equal("[Error] ", hidden.ToString());

            // Without a visibility argument the constructor uses Extended, unlike the helpers,
            // which use All.
            Assert.Equal(LogVisibility.Extended, new LogItem(LogLevel.Warning, "text").Visibility);
            // A level outside the enum renders as an empty bracket pair.
            Assert.Equal("[] text", new LogItem((LogLevel)7, "text").ToString());
        }

        [Fact]
        public void ThrowingListenerFailsTheAddAfterTheEntryIsStored()
        {
            EventHandler<LogItem> listener = (sender, item) => throw new InvalidOperationException();
            Logging.OnNewLogAdded += listener;
            try
            {
                // The listener's exception propagates out of the add call.
                Assert.Throws<InvalidOperationException>(() => Logging.AddErrorLogItem("thrown"));
            }
            finally
            {
                Logging.OnNewLogAdded -= listener;
            }

            // The entry is still stored, so storing happens before the event is raised.
            Assert.Equal("thrown", Stored()[Stored().Count - 1].Detail);
        }

        private static List<LogItem> Raised(Action log)
        {
            var raised = new List<LogItem>();
            // The listener appends to this local list and is removed in finally, even when the
            // action throws.
            EventHandler<LogItem> listener = (sender, item) => raised.Add(item);
            Logging.OnNewLogAdded += listener;
            try
            {
                log();
            }
            finally
            {
                Logging.OnNewLogAdded -= listener;
            }

            return raised;
        }

        private static List<LogItem> Stored()
        {
            var list = typeof(Logging).GetField("logList", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            // A null field yields a fresh empty list, which is not the log's own list.
            return (List<LogItem>)list ?? new List<LogItem>();
        }
    }
}
