// Stand-in for Serilog.Sinks.SQLite (not served on NuGet): the WriteTo.SQLite configuration method.
using Serilog.Configuration;
using Serilog.Core;
using Serilog.Events;
using Serilog.Sinks.SQLite;
using System;

namespace Serilog
{
    /// <summary>
    /// Adds WriteTo.SQLite to the logger configuration.
    /// </summary>
    public static class LoggerConfigurationSQLiteExtensions
    {
        /// <summary>
        /// Writes events to the SQLite file sqlDbPath, in batches every writeInterval milliseconds and on dispose
        /// (Log.CloseAndFlush). maxDatabaseSize (MB) is accepted but not enforced.
        /// </summary>
        public static LoggerConfiguration SQLite(this LoggerSinkConfiguration loggerConfiguration, string sqlDbPath,
            LogEventLevel restrictedToMinimumLevel = LevelAlias.Minimum, bool storeTimestampInUtc = false,
            uint maxDatabaseSize = 10, LoggingLevelSwitch levelSwitch = null, uint writeInterval = 100)
        {
            var batchingOptions = new BatchingOptions { BufferingTimeLimit = TimeSpan.FromMilliseconds(writeInterval) };
            return loggerConfiguration.Sink(new SQLiteSink(sqlDbPath, storeTimestampInUtc), batchingOptions, restrictedToMinimumLevel, levelSwitch);
        }
    }
}
