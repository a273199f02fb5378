/*
 * Extends log4net's rolling file appender so that, after the base adjustment before each append,
 * files matching "*.log.*" in the log file's directory are deleted once they are older than a
 * configured number of days.
 */
using System;
using System.Configuration;
using System.IO;
using log4net.Appender;

namespace Solelkalkylen.Business.Appenders
{
    public class RollingFileByMaxAgeAppender : RollingFileAppender
    {
        protected override void AdjustFileBeforeAppend()
        {
            base.AdjustFileBeforeAppend();
            // A missing MaxAgeRollBackups setting converts to 0, which makes the cutoff today's
            // midnight.
            int maxAge = Convert.ToInt32(ConfigurationManager.AppSettings["MaxAgeRollBackups"]);
            string[] files = Directory.GetFiles(Path.GetDirectoryName(File), "*.log.*");
            foreach (string file in files)
            {
                // The cutoff counts from midnight: with maxAge 7, a file last written at any time
                // before midnight seven days ago is deleted.
                if (System.IO.File.GetLastWriteTime(file) < DateTime.Today.AddDays(-1 * maxAge))
                {
                    DeleteFile(file);
                }
            }
        }
    }
}
