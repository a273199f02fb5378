/*
 * Checks that the date-rolling appender, on append, removes backups in its log folder that are
 * older than the configured maximum age and keeps newer ones, while still writing the event to the
 * current log.
 */
using System;
using System.IO;
using log4net.Core;
using log4net.Layout;
using Solelkalkylen.Business.Appenders;
using Xunit;

namespace Solelkalkylen.Tests
{
    public class RollingFileByMaxAgeAppenderTests
    {
        [Fact]
        public void Append_DeletesBackupsOlderThanMaxAgeRollBackupsDays()
        {
            // MaxAgeRollBackups is 30 in Web.config, which the tests run with.
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            var oldBackup = Path.Combine(folder, "Solelkalkylen.log.2026-01-01");
            var recentBackup = Path.Combine(folder, "Solelkalkylen.log.2026-02-01");
            File.WriteAllText(oldBackup, "old");
            File.WriteAllText(recentBackup, "recent");
            // The two ages sit one day on either side of the 30-day limit.
            File.SetLastWriteTime(oldBackup, DateTime.Today.AddDays(-31));
            File.SetLastWriteTime(recentBackup, DateTime.Today.AddDays(-29));
            var logFile = Path.Combine(folder, "Solelkalkylen.log");

            var appender = new RollingFileByMaxAgeAppender
            {
                File = logFile,
                RollingStyle = log4net.Appender.RollingFileAppender.RollingMode.Date,
                Layout = new PatternLayout("%message%newline")
            };
            // ActivateOptions opens the log file and must come before DoAppend, and Close releases
            // the file so it can be read and the folder deleted.
            appender.ActivateOptions();
            appender.DoAppend(new LoggingEvent(new LoggingEventData { Level = Level.Error, Message = "error", TimeStampUtc = DateTime.UtcNow }));
            appender.Close();

            Assert.False(File.Exists(oldBackup));
            Assert.True(File.Exists(recentBackup));
            Assert.Equal("error" + Environment.NewLine, File.ReadAllText(logFile));
            Directory.Delete(folder, true);
        }
    }
}
