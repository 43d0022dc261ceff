// Stand-in for Serilog.Sinks.SQLite (not served on NuGet): a batched sink that writes every event as one row of
// table Logs (properties as JSON) in a SQLite file, plus the views that RenreLin.Store.StoreLogger reads.
using Serilog.Core;
using Serilog.Events;
using Serilog.Formatting.Json;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Threading.Tasks;

namespace Serilog.Sinks.SQLite
{
    /// <summary>
    /// Writes log events into the SQLite database file it creates (with its directory) when missing.
    /// </summary>
    public class SQLiteSink : IBatchedLogEventSink
    {
        /// <summary>
        /// The table every event goes to, and the views over it: Session, SessionHighlight, ProcessLog and EmployeeLog
        /// pick events by their "schema" property.
        /// </summary>
        public const string Schema = @"CREATE TABLE IF NOT EXISTS Logs (Id INTEGER PRIMARY KEY AUTOINCREMENT, Timestamp DATETIME, Level TEXT, Exception TEXT, RenderedMessage TEXT, Properties TEXT);
CREATE VIEW IF NOT EXISTS ProcessLog AS SELECT Id, Level, json_extract(Properties, '$.sessionId') SessionId, json_extract(Properties, '$.employeeId') EmployeeId, json_extract(Properties, '$.type') Type, RenderedMessage Message, Exception ErrorMessage, Timestamp CreatedOn, COALESCE(json_extract(Properties, '$.sortOrder'), Id) SortOrder FROM Logs WHERE json_extract(Properties, '$.schema') = 'processLog';
CREATE VIEW IF NOT EXISTS EmployeeLog AS SELECT Id, Level, json_extract(Properties, '$.sessionId') SessionId, json_extract(Properties, '$.employeeId') EmployeeId, json_extract(Properties, '$.type') Type, RenderedMessage Message, Exception ErrorMessage, Timestamp CreatedOn FROM Logs WHERE json_extract(Properties, '$.schema') = 'employeeLog';
CREATE VIEW IF NOT EXISTS Session AS SELECT json_extract(s.Properties, '$.sessionId') Id, s.RenderedMessage Name, json_extract(s.Properties, '$.Mode') Mode,
  (SELECT COUNT(*) FROM Logs l WHERE json_extract(l.Properties, '$.sessionId') = json_extract(s.Properties, '$.sessionId') AND (json_extract(l.Properties, '$.successInsert') = 1 OR json_extract(l.Properties, '$.successUpdate') = 1)) SuccessCount,
  (SELECT COUNT(*) FROM Logs l WHERE json_extract(l.Properties, '$.sessionId') = json_extract(s.Properties, '$.sessionId') AND (json_extract(l.Properties, '$.warnInsert') = 1 OR json_extract(l.Properties, '$.warnUpdate') = 1)) WarnCount,
  (SELECT COUNT(*) FROM Logs l WHERE json_extract(l.Properties, '$.sessionId') = json_extract(s.Properties, '$.sessionId') AND json_extract(l.Properties, '$.error') = 1) ErrorCount,
  (SELECT COUNT(*) FROM Logs l WHERE json_extract(l.Properties, '$.sessionId') = json_extract(s.Properties, '$.sessionId') AND (json_extract(l.Properties, '$.successInsert') = 1 OR json_extract(l.Properties, '$.warnInsert') = 1)) InsertCount,
  (SELECT COUNT(*) FROM Logs l WHERE json_extract(l.Properties, '$.sessionId') = json_extract(s.Properties, '$.sessionId') AND (json_extract(l.Properties, '$.successUpdate') = 1 OR json_extract(l.Properties, '$.warnUpdate') = 1)) UpdateCount,
  s.Timestamp CreatedOn FROM Logs s WHERE json_extract(s.Properties, '$.schema') = 'session';
CREATE VIEW IF NOT EXISTS SessionHighlight AS SELECT json_extract(Properties, '$.sessionId') SessionId, RenderedMessage Highlight FROM Logs WHERE Id IN (SELECT MAX(Id) FROM Logs WHERE json_extract(Properties, '$.isHighlight') = 1 GROUP BY json_extract(Properties, '$.sessionId'));";

        private readonly string connectionString;
        private readonly bool storeTimestampInUtc;
        private readonly JsonValueFormatter formatter = new JsonValueFormatter(null);

        /// <summary>
        /// Creates the database file, its directory and its table when missing.
        /// </summary>
        public SQLiteSink(string sqlDbPath, bool storeTimestampInUtc)
        {
            // The table name here is fixed to Logs, and no retention period, size limit or
            // roll-over is applied, unlike Serilog.Sinks.SQLite, whose sink takes the table name
            // and those limits as arguments.
            this.storeTimestampInUtc = storeTimestampInUtc;
            sqlDbPath = Path.GetFullPath(sqlDbPath);
            Directory.CreateDirectory(Path.GetDirectoryName(sqlDbPath));
            connectionString = "Data Source=" + sqlDbPath + ";Version=3;Enlist=False;";
            using (var connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                new SQLiteCommand(Schema, connection).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Writes one batch of events in one transaction.
        /// </summary>
        public Task EmitBatchAsync(IReadOnlyCollection<LogEvent> batch)
        {
            using (var connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                using (var transaction = connection.BeginTransaction())
                {
                    foreach (var logEvent in batch)
                    {
                        var command = new SQLiteCommand("INSERT INTO Logs (Timestamp, Level, Exception, RenderedMessage, Properties) VALUES (@Timestamp, @Level, @Exception, @RenderedMessage, @Properties)", connection, transaction);
                        command.Parameters.AddWithValue("@Timestamp", storeTimestampInUtc ? logEvent.Timestamp.UtcDateTime : logEvent.Timestamp.LocalDateTime);
                        command.Parameters.AddWithValue("@Level", logEvent.Level.ToString());
                        command.Parameters.AddWithValue("@Exception", logEvent.Exception?.ToString());
                        command.Parameters.AddWithValue("@RenderedMessage", logEvent.RenderMessage());
                        command.Parameters.AddWithValue("@Properties", ToJson(logEvent.Properties));
                        command.ExecuteNonQuery();
                    }
                    transaction.Commit();
                }
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Nothing to do when no event arrived in the interval.
        /// </summary>
        public Task OnEmptyBatchAsync()
        {
            return Task.CompletedTask;
        }

        private string ToJson(IReadOnlyDictionary<string, LogEventPropertyValue> properties)
        {
            var writer = new StringWriter();
            writer.Write('{');
            var separator = "";
            foreach (var property in properties)
            {
                writer.Write(separator);
                JsonValueFormatter.WriteQuotedJsonString(property.Key, writer);
                writer.Write(':');
                formatter.Format(property.Value, writer);
                separator = ",";
            }
            writer.Write('}');
            return writer.ToString();
        }
    }
}
