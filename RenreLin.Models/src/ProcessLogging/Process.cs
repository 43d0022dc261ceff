/*
 * Holds one run's stored columns, counters, ping times, messages and employees, and derives from
 * them a state string, error and warning flags and a CSV export. State measures the time since
 * PingOn, or since Start before any ping, against idle and timeout seconds that a caller must set
 * first; left at zero, they make any unfinished run read Incomplete. HasErrors, HasWarnings and
 * ToCSV walk ProcessMessages and Employees, which each constructor creates empty. Ten numbered
 * notification slots, each a group of suffixed properties, carry default expressions in their
 * attributes, and the shared body constant reads Selectable properties by name.
 */
using Newtonsoft.Json;
using RenreLin.Models.Target;

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text;

namespace RenreLin.Models.ProcessLogging
{
    /// <summary>
    /// One run (a Sync or a Preview) as stored in the Process row of its process-{id}.db file, with
    /// its messages and employees once ProcessReader has filled them. It is also the data object
    /// the OnComplete notification expressions are evaluated against, so the properties marked
    /// Selectable are the fields those expressions can use.
    /// </summary>
    public class Process
    {
        /// <summary>
        /// The default completion body is a C# interpolated string, in the same form as the insert
        /// bodies of Target.User, evaluated against this process.
        /// </summary>
        private const string onCompleteNotificationBody = @"$""<p>Environment: {EnvironmentName}</p>
<p>Process: {Type}</p>
<p>State: {State}</p>
<p>Started: {Start.ToString('MM-dd-yyyy HH:mm:ss')}</p>
<p>Ended: {End?.ToString('MM-dd-yyyy HH:mm:ss') ?? ''}</p>
<p>Employees read from the TALMENEX API: {APIRecordCount}</p>
<p>Employees after the filter: {RecordCountAfterFilter}</p>
<p>Employees processed: {Employees.Count}</p>
<p>Notifications sent: {OnInsertNotificationsSentCount} insert, {OnUpdateNotificationsSentCount} update, {OnDisableNotificationsSentCount} disable</p>
<p>Errors: {(HasErrors ? 'Yes' : 'No')}</p>
<p>Warnings: {(HasWarnings ? 'Yes' : 'No')}</p>""";

        /// <summary>
        /// Every Selectable property in this class also carries all three TALMENEX source
        /// attributes, so none of the expression fields is limited to one source type. Properties
        /// without Selectable, such as PingOn and the Processed columns, are not among those
        /// fields.
        /// </summary>
        [TALMENEXProField]
        [TALMENEXReadyField]
        [TALMENEXOnboardingField]
        [Selectable]
        [Display(Name = "Process ID", Description = "The process ID")]
        public int Id { get; set; }

        /// <summary>
        /// An int key kept beside the EnvironmentName text, so an expression that compares it must
        /// use a number, not the name.
        /// </summary>
        [TALMENEXProField]
        [TALMENEXReadyField]
        [TALMENEXOnboardingField]
        [Selectable]
        [Display(Name = "Environment ID", Description = "The process environment ID")]
        public int EnvironmentId { get; set; }

        /// <summary>
        /// The default Subject expression and the first line of the default body both read this
        /// property by name. Because those defaults are only strings, renaming it breaks them
        /// without any compile error.
        /// </summary>
        [TALMENEXProField]
        [TALMENEXReadyField]
        [TALMENEXOnboardingField]
        [Selectable]
        [Display(Name = "Environment Name", Description = "The process environment name")]
        public string EnvironmentName { get; set; }

        /// <summary>
        /// "Sync" or "Preview".
        /// </summary>
        [TALMENEXProField]
        [TALMENEXReadyField]
        [TALMENEXOnboardingField]
        [Selectable]
        [Display(Name = "Process Type", Description = "The process type: Sync or Preview")]
        public string Type { get; set; }

        /// <summary>
        /// Stands in for PingOn in State until the first ping. Its default of DateTime.MinValue
        /// makes an unpinged record without End always read Incomplete: the elapsed time is then
        /// about 6.4e10 seconds, more than any int threshold can hold.
        /// </summary>
        [TALMENEXProField]
        [TALMENEXReadyField]
        [TALMENEXOnboardingField]
        [Selectable]
        [Display(Name = "Start", Description = "The time the process started")]
        public DateTime Start { get; set; }

        /// <summary>
        /// Null until ProcessLogger.End runs, so a run that stopped without ending keeps it null.
        /// </summary>
        [TALMENEXProField]
        [TALMENEXReadyField]
        [TALMENEXOnboardingField]
        [Selectable]
        [Display(Name = "End", Description = "The time the process ended")]
        public DateTime? End { get; set; }

        /// <summary>
        /// A free-text summary with no format rule here; the sample constructor fills it with
        /// placeholder text so that expressions reading it can be tried.
        /// </summary>
        [TALMENEXProField]
        [TALMENEXReadyField]
        [TALMENEXOnboardingField]
        [Selectable]
        [Display(Name = "Link", Description = "The link (identity match) summary")]
        public string Link { get; set; }

        /// <summary>
        /// Like Link, a summary string that stays null on a process built without sample values.
        /// </summary>
        [TALMENEXProField]
        [TALMENEXReadyField]
        [TALMENEXOnboardingField]
        [Selectable]
        [Display(Name = "Filter", Description = "The employee filter summary")]
        public string Filter { get; set; }

        /// <summary>
        /// Null until assigned; the sample constructor gives it placeholder text.
        /// </summary>
        [TALMENEXProField]
        [TALMENEXReadyField]
        [TALMENEXOnboardingField]
        [Selectable]
        [Display(Name = "Auto Provision", Description = "The auto provision summary")]
        public string AutoProvision { get; set; }

        /// <summary>
        /// The configured counts are plain ints, so a process whose row never set them reads 0, and
        /// an unset count cannot be told apart from zero configured items.
        /// </summary>
        [TALMENEXProField]
        [TALMENEXReadyField]
        [TALMENEXOnboardingField]
        [Selectable]
        [Display(Name = "Field Mappings Count", Description = "The number of field mappings")]
        public int FieldMappingsCount { get; set; }

        /// <summary>
        /// Counted separately from the field mappings; the default body reads neither count.
        /// </summary>
        [TALMENEXProField]
        [TALMENEXReadyField]
        [TALMENEXOnboardingField]
        [Selectable]
        [Display(Name = "Group Mappings Count", Description = "The number of group mappings")]
        public int GroupMappingsCount { get; set; }

        /// <summary>
        /// The four configured-notification counts run parallel to the four sent counts below, so
        /// each can be set against its sent count, e.g. 3 insert notifications set up and 2 sent.
        /// </summary>
        [TALMENEXProField]
        [TALMENEXReadyField]
        [TALMENEXOnboardingField]
        [Selectable]
        [Display(Name = "On Insert Notifications Count", Description = "The number of insert notifications set up")]
        public int OnInsertNotificationsCount { get; set; }

        [TALMENEXProField]
        [TALMENEXReadyField]
        [TALMENEXOnboardingField]
        [Selectable]
        [Display(Name = "On Update Notifications Count", Description = "The number of update notifications set up")]
        public int OnUpdateNotificationsCount { get; set; }

        /// <summary>
        /// The disable count completes the insert, update and disable group whose sent counts the
        /// default body reports.
        /// </summary>
        [TALMENEXProField]
        [TALMENEXReadyField]
        [TALMENEXOnboardingField]
        [Selectable]
        [Display(Name = "On Disable Notifications Count", Description = "The number of disable notifications set up")]
        public int OnDisableNotificationsCount { get; set; }

        /// <summary>
        /// Complete notifications are counted like the other three kinds, although this class
        /// itself never reads the slots below.
        /// </summary>
        [TALMENEXProField]
        [TALMENEXReadyField]
        [TALMENEXOnboardingField]
        [Selectable]
        [Display(Name = "On Complete Notifications Count", Description = "The number of complete notifications set up")]
        public int OnCompleteNotificationsCount { get; set; }

        /// <summary>
        /// This count and the update and disable sent counts fill the Notifications sent line of
        /// the default body; for example, values of 4, 1 and 0 render as 4 insert, 1 update, 0
        /// disable.
        /// </summary>
        [TALMENEXProField]
        [TALMENEXReadyField]
        [TALMENEXOnboardingField]
        [Selectable]
        [Display(Name = "On Insert Notifications Sent Count", Description = "The number of insert notifications sent")]
        public int OnInsertNotificationsSentCount { get; set; }

        [TALMENEXProField]
        [TALMENEXReadyField]
        [TALMENEXOnboardingField]
        [Selectable]
        [Display(Name = "On Update Notifications Sent Count", Description = "The number of update notifications sent")]
        public int OnUpdateNotificationsSentCount { get; set; }

        [TALMENEXProField]
        [TALMENEXReadyField]
        [TALMENEXOnboardingField]
        [Selectable]
        [Display(Name = "On Disable Notifications Sent Count", Description = "The number of disable notifications sent")]
        public int OnDisableNotificationsSentCount { get; set; }

        /// <summary>
        /// Like the configured complete count, this sent count is read by no line of the default
        /// body.
        /// </summary>
        [TALMENEXProField]
        [TALMENEXReadyField]
        [TALMENEXOnboardingField]
        [Selectable]
        [Display(Name = "On Complete Notifications Sent Count", Description = "The number of complete notifications sent")]
        public int OnCompleteNotificationsSentCount { get; set; }

        /// <summary>
        /// Null when the run had no log session; the viewer then hides its log button.
        /// </summary>
        public int? LogSessionId { get; set; }

        /// <summary>
        /// The last time the running process reported it was alive (ProcessLogger.Ping).
        /// </summary>
        public DateTime? PingOn { get; set; }

        /// <summary>
        /// Read by name in the default body. With RecordCountAfterFilter and Employees.Count it
        /// reports three stages of a run, e.g. 500 read, 120 after the filter, 118 processed.
        /// </summary>
        [TALMENEXProField]
        [TALMENEXReadyField]
        [TALMENEXOnboardingField]
        [Selectable]
        [Display(Name = "API Record Count", Description = "The number of employees read from the TALMENEX API")]
        public int APIRecordCount { get; set; }

        /// <summary>
        /// Stored as its own column; nothing in this class derives anything from it.
        /// </summary>
        [TALMENEXProField]
        [TALMENEXReadyField]
        [TALMENEXOnboardingField]
        [Selectable]
        [Display(Name = "Record Count After Filter", Description = "The number of employees left after the employee filter")]
        public int RecordCountAfterFilter { get; set; }

        /// <summary>
        /// Stored as 0 or 1: 1 once the completion notifications of the run have been handled.
        /// </summary>
        public bool ProcessedState { get; set; }

        /// <summary>
        /// Nullable and without Selectable or source attributes. Unlike PingOn, it plays no part in
        /// State.
        /// </summary>
        public DateTime? ProcessedOn { get; set; }

        /// <summary>
        /// Another Processed column outside the expression fields; this class neither reads nor
        /// sets it.
        /// </summary>
        public int ProcessedCount { get; set; }

        /// <summary>
        /// Seconds without a ping after which the run counts as idle. Taken from the environment,
        /// not from the database file.
        /// </summary>
        [JsonIgnore]
        public int ProcessIdleSeconds { get; set; }

        /// <summary>
        /// Seconds without a ping after which the run counts as incomplete (timed out). Taken from
        /// the environment, not from the database file.
        /// </summary>
        [JsonIgnore]
        public int ProcessTimeoutSeconds { get; set; }

        /// <summary>
        /// The process-{id}.db file the run was read from.
        /// </summary>
        [JsonIgnore]
        public string FilePath { get; set; }

        /// <summary>
        /// Created empty by the constructor. HasErrors, HasWarnings and therefore
        /// HasWarningsOrErrors call Any on it with no null check, so assigning null makes those
        /// getters throw ArgumentNullException.
        /// </summary>
        public List<CoreMessage> ProcessMessages { get; set; }

        /// <summary>
        /// Also created empty. Besides the two flag getters, ToCSV iterates it and the default body
        /// reads its Count, so it must not be null when any of those run.
        /// </summary>
        public List<Employee> Employees { get; set; }

        /// <summary>
        /// "Complete" once End is set. Otherwise the time since the last ping (or the start, before
        /// the first ping) decides: within ProcessIdleSeconds "Running", within
        /// ProcessTimeoutSeconds "Idle", after that "Incomplete".
        /// </summary>
        [JsonIgnore]
        [TALMENEXProField]
        [TALMENEXReadyField]
        [TALMENEXOnboardingField]
        [Selectable]
        [Display(Name = "State", Description = "The process state: Complete, Running, Idle or Incomplete")]
        public string State
        {
            // With ProcessIdleSeconds 60, ProcessTimeoutSeconds 300 and no End: a ping 30 seconds
            // ago gives Running, 120 seconds gives Idle, and 400 seconds gives Incomplete. The
            // result depends on the clock at each read, so it is never stored, and JsonIgnore
            // keeps it out of serialized output.
            get
            {
                // End takes precedence over ping age, so a finished run reads Complete even when
                // its last ping is hours old.
                if (End.HasValue)
                    return "Complete";

                // The times are stored as local time, so they are compared with local time.
                var secondsSinceLastActivity = (DateTime.Now - (PingOn ?? Start)).TotalSeconds;

                // The timeout bound also caps Running: with idle 600 and timeout 300, an elapsed
                // 400 seconds fails both checks and falls through to Incomplete. A ping time in
                // the future gives a negative difference and so reads Running.
                if (secondsSinceLastActivity <= ProcessIdleSeconds && secondsSinceLastActivity <= ProcessTimeoutSeconds)
                    return "Running";

                // Reached only after the idle bound is passed. With both thresholds left at 0, any
                // positive elapsed time skips this check and the run reads Incomplete.
                if (secondsSinceLastActivity <= ProcessTimeoutSeconds)
                    return "Idle";

                // Reached once the elapsed time exceeds the timeout, e.g. 301 seconds with a
                // 300-second timeout. A later ping brings the run back to Running, since nothing
                // here records this state.
                return "Incomplete";
            }
        }

        /// <summary>
        /// Only a run in the "Running" state counts; idle and incomplete runs do not.
        /// </summary>
        [JsonIgnore]
        public bool IsRunning
        {
            // Recomputes State on every read, so the same object can switch from true to false as
            // time passes, without any property changing.
            get { return State == "Running"; }
        }

        /// <summary>
        /// True when a process message or an employee message has Type "error".
        /// </summary>
        [JsonIgnore]
        [TALMENEXProField]
        [TALMENEXReadyField]
        [TALMENEXOnboardingField]
        [Selectable]
        [Display(Name = "Has Errors", Description = "The process or one of its employees has errors")]
        public bool HasErrors
        {
            // The comparison is exact and case-sensitive, so a message typed Error does not count.
            // Process messages are checked first; the employee side relies on each Employee's own
            // HasEmployeeErrors.
            get { return ProcessMessages.Any(x => x.Type == "error") || Employees.Any(x => x.HasEmployeeErrors); }
        }

        /// <summary>
        /// True when a process message or an employee message has Type "warning".
        /// </summary>
        [JsonIgnore]
        [TALMENEXProField]
        [TALMENEXReadyField]
        [TALMENEXOnboardingField]
        [Selectable]
        [Display(Name = "Has Warnings", Description = "The process or one of its employees has warnings")]
        public bool HasWarnings
        {
            // Independent of HasErrors: a process with both an error and a warning returns true
            // from both.
            get { return ProcessMessages.Any(x => x.Type == "warning") || Employees.Any(x => x.HasEmployeeWarnings); }
        }

        /// <summary>
        /// Bound to the status column of the Admin's processes grid.
        /// </summary>
        [JsonIgnore]
        public bool HasWarningsOrErrors
        {
            // Short-circuits after HasErrors, so HasWarnings is read only when there are no
            // errors. Each read walks the lists again.
            get { return HasErrors || HasWarnings; }
        }

        /// <summary>
        /// One line per employee change, and one line with empty change columns for an employee
        /// without changes, under a header line. Every value is quoted, with embedded quotes doubled.
        /// </summary>
        [JsonIgnore]
        [TALMENEXProField]
        [TALMENEXReadyField]
        [TALMENEXOnboardingField]
        [Selectable]
        [Display(Name = "Employees to CSV", Description = "The processed employees and their changes in a CSV format")]
        public string ToCSV
        {
            // Rebuilt on each read from the current lists. With no employees the result is only
            // the header line, ended by a line break, since AppendLine ends every row.
            get
            {
                // Quotes every value, numbers and blanks included. Convert.ToString gives an empty
                // string for null, so a missing value becomes two quote characters, and a value He
                // said "hi" is written as "He said ""hi""".
                string Csv(params object[] values)
                {
                    return string.Join(",", values.Select(v => "\"" + Convert.ToString(v).Replace("\"", "\"\"") + "\""));
                }

                var sb = new StringBuilder();
                // Twelve header columns, matching the twelve values that each data row passes to
                // Csv; adding a column means changing the header and both row calls together.
                sb.AppendLine(Csv("Employee ID", "Employee Number", "First Name", "Last Name", "UPN", "Action", "Mapping", "Type", "Name", "New Value", "Old Value", "Changed On"));

                // Rows follow the order of Employees, and each employee's change rows follow the
                // order of its EmployeeChanges.
                foreach (var employee in Employees)
                {
                    // The action reads the same flags as the process viewer: what was done for a
                    // Sync, what would be done for a Preview.
                    string action;
                    // Only a Type of exactly Sync takes the done branch; Preview, any other text
                    // or null gets the Potential labels. Within each branch the first true flag
                    // wins, so an employee flagged both inserted and updated shows Inserted, and
                    // == true makes a null flag count as false.
                    if (Type == "Sync")
                        action = employee.Inserted == true ? "Inserted" : employee.Disabled == true ? "Disabled" : employee.Updated == true ? "Updated" : "";
                    else
                        action = employee.IsInsert == true ? "Potential Insert" : employee.IsDisable == true ? "Potential Disable" : employee.IsUpdate == true ? "Potential Update" : "";

                    // Without this row, an employee with no changes would not appear in the export
                    // at all; its six change columns are written empty.
                    if (employee.EmployeeChanges.Count == 0)
                        sb.AppendLine(Csv(employee.EmployeeId, employee.EmployeeNumber, employee.FirstName, employee.LastName, employee.UPN, action, "", "", "", "", "", ""));

                    foreach (var change in employee.EmployeeChanges)
                    {
                        // Each change row repeats the employee columns, so rows still stand alone
                        // when filtered. CreatedOn uses a year-first, 24-hour pattern, unlike the
                        // month-first pattern of the default body.
                        sb.AppendLine(Csv(employee.EmployeeId, employee.EmployeeNumber, employee.FirstName, employee.LastName, employee.UPN, action, change.Mapping, change.Type, change.Name, change.NewValue, change.OldValue, change.CreatedOn.ToString("yyyy-MM-dd HH:mm:ss")));
                    }
                }

                // The returned text ends with a line break after the last row.
                return sb.ToString();
            }
        }

        /// <summary>
        /// The sample constructor chains to this one, so a new process starts with two empty lists
        /// rather than null either way.
        /// </summary>
        public Process()
        {
            // The empty lists keep HasErrors, HasWarnings and ToCSV working on a fresh process:
            // both flags read false and ToCSV returns just the header.
            ProcessMessages = new List<CoreMessage>();
            Employees = new List<Employee>();
        }

        /// <summary>
        /// With loadSampleProcess the process holds sample values, so the Admin can check
        /// OnComplete expressions against it.
        /// </summary>
        public Process(bool loadSampleProcess) : this()
        {
            // When false, the object matches one made by the parameterless constructor: strings
            // null, counts 0 and Start at DateTime.MinValue, so State reads Incomplete even though
            // no run exists.
            if (loadSampleProcess)
            {
                // Placeholder text, so the default Subject evaluates to Sample environment has
                // completed. against this object.
                EnvironmentName = "Sample environment";
                // Sync makes ToCSV use the done-action labels rather than the Potential ones.
                Type = "Sync";
                Start = DateTime.Now;
                // Setting End makes State read Complete whatever thresholds are set, so the sample
                // never depends on the clock. The three DateTime.Now reads are separate, so End
                // and PingOn can be a few ticks later than Start.
                End = DateTime.Now;
                PingOn = DateTime.Now;
                // The three summary strings get fixed placeholders while the counts stay 0, so the
                // count lines of the default body show zeros.
                Link = "Sample link";
                Filter = "Sample filter";
                AutoProvision = "Sample auto provision";
            }
        }

        #region OnComplete Notification
        /// <summary>
        /// Ten slots as on Target.User: the unsuffixed property plus suffixes 1 to 9, each slot made
        /// of the properties sharing one suffix (condition, From, To, CC, Subject, Body, BodyType).
        /// ProcessService and Environment find them by name.
        /// </summary>
        [Display(Name = "On Complete Notification", Description = "Is there a condition for sending the notification?", ShortName = "Send Condition")]
        [OnEventRuleMappable(ExpressionResultTypes.BoolResult, "")]
        public bool OnCompleteNotification { get; set; }
        /// <summary>
        /// Slot 1. The condition properties are plain bool, so an unset slot reads false. All ten
        /// share identical Display values, which leaves the numeric suffix as the only thing that
        /// tells the slots apart.
        /// </summary>
        [Display(Name = "On Complete Notification", Description = "Is there a condition for sending the notification?", ShortName = "Send Condition")]
        [OnEventRuleMappable(ExpressionResultTypes.BoolResult, "")]
        public bool OnCompleteNotification1 { get; set; }
        [Display(Name = "On Complete Notification", Description = "Is there a condition for sending the notification?", ShortName = "Send Condition")]
        [OnEventRuleMappable(ExpressionResultTypes.BoolResult, "")]
        public bool OnCompleteNotification2 { get; set; }
        /// <summary>
        /// Slot 3. Like every condition here, its default expression is the empty string, while the
        /// To, Subject, Body and BodyType properties of the same slot carry non-empty defaults.
        /// </summary>
        [Display(Name = "On Complete Notification", Description = "Is there a condition for sending the notification?", ShortName = "Send Condition")]
        [OnEventRuleMappable(ExpressionResultTypes.BoolResult, "")]
        public bool OnCompleteNotification3 { get; set; }
        [Display(Name = "On Complete Notification", Description = "Is there a condition for sending the notification?", ShortName = "Send Condition")]
        [OnEventRuleMappable(ExpressionResultTypes.BoolResult, "")]
        public bool OnCompleteNotification4 { get; set; }
        /// <summary>
        /// Slot 5 condition. The suffixes run from 1 to 9 without gaps, so any lookup by name must
        /// build the same suffixes.
        /// </summary>
        [Display(Name = "On Complete Notification", Description = "Is there a condition for sending the notification?", ShortName = "Send Condition")]
        [OnEventRuleMappable(ExpressionResultTypes.BoolResult, "")]
        public bool OnCompleteNotification5 { get; set; }
        [Display(Name = "On Complete Notification", Description = "Is there a condition for sending the notification?", ShortName = "Send Condition")]
        [OnEventRuleMappable(ExpressionResultTypes.BoolResult, "")]
        public bool OnCompleteNotification6 { get; set; }
        [Display(Name = "On Complete Notification", Description = "Is there a condition for sending the notification?", ShortName = "Send Condition")]
        [OnEventRuleMappable(ExpressionResultTypes.BoolResult, "")]
        public bool OnCompleteNotification7 { get; set; }
        [Display(Name = "On Complete Notification", Description = "Is there a condition for sending the notification?", ShortName = "Send Condition")]
        [OnEventRuleMappable(ExpressionResultTypes.BoolResult, "")]
        public bool OnCompleteNotification8 { get; set; }
        /// <summary>
        /// The last condition slot; there is no suffix 10, so at most ten slots exist.
        /// </summary>
        [Display(Name = "On Complete Notification", Description = "Is there a condition for sending the notification?", ShortName = "Send Condition")]
        [OnEventRuleMappable(ExpressionResultTypes.BoolResult, "")]
        public bool OnCompleteNotification9 { get; set; }
        /// <summary>
        /// From starts the string properties of each slot. Its default expression is empty in every
        /// slot, as is the default for CC.
        /// </summary>
        [Display(Name = "On Complete Notification From", Description = "The From field for complete notifications", ShortName = "From")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnCompleteNotificationFrom { get; set; }
        [Display(Name = "On Complete Notification From", Description = "The From field for complete notifications", ShortName = "From")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnCompleteNotificationFrom1 { get; set; }
        [Display(Name = "On Complete Notification From", Description = "The From field for complete notifications", ShortName = "From")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnCompleteNotificationFrom2 { get; set; }
        [Display(Name = "On Complete Notification From", Description = "The From field for complete notifications", ShortName = "From")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnCompleteNotificationFrom3 { get; set; }
        [Display(Name = "On Complete Notification From", Description = "The From field for complete notifications", ShortName = "From")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnCompleteNotificationFrom4 { get; set; }
        /// <summary>
        /// From for slot 5; the same attribute values repeat for every suffix.
        /// </summary>
        [Display(Name = "On Complete Notification From", Description = "The From field for complete notifications", ShortName = "From")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnCompleteNotificationFrom5 { get; set; }
        [Display(Name = "On Complete Notification From", Description = "The From field for complete notifications", ShortName = "From")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnCompleteNotificationFrom6 { get; set; }
        [Display(Name = "On Complete Notification From", Description = "The From field for complete notifications", ShortName = "From")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnCompleteNotificationFrom7 { get; set; }
        [Display(Name = "On Complete Notification From", Description = "The From field for complete notifications", ShortName = "From")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnCompleteNotificationFrom8 { get; set; }
        [Display(Name = "On Complete Notification From", Description = "The From field for complete notifications", ShortName = "From")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnCompleteNotificationFrom9 { get; set; }
        /// <summary>
        /// The default To list is one quoted string of semicolon-separated addresses.
        /// </summary>
        [Display(Name = "On Complete Notification To", Description = "The To field for complete notifications", ShortName = "To")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"one@example.com;two@example.com;three@example.com\"")]
        public string OnCompleteNotificationTo { get; set; }
        /// <summary>
        /// To for slot 1, with the same default as the unsuffixed To. The escaped quotes make the
        /// default a string literal in the expression, not a field reference.
        /// </summary>
        [Display(Name = "On Complete Notification To", Description = "The To field for complete notifications", ShortName = "To")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"one@example.com;two@example.com;three@example.com\"")]
        public string OnCompleteNotificationTo1 { get; set; }
        [Display(Name = "On Complete Notification To", Description = "The To field for complete notifications", ShortName = "To")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"one@example.com;two@example.com;three@example.com\"")]
        public string OnCompleteNotificationTo2 { get; set; }
        [Display(Name = "On Complete Notification To", Description = "The To field for complete notifications", ShortName = "To")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"one@example.com;two@example.com;three@example.com\"")]
        public string OnCompleteNotificationTo3 { get; set; }
        [Display(Name = "On Complete Notification To", Description = "The To field for complete notifications", ShortName = "To")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"one@example.com;two@example.com;three@example.com\"")]
        public string OnCompleteNotificationTo4 { get; set; }
        [Display(Name = "On Complete Notification To", Description = "The To field for complete notifications", ShortName = "To")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"one@example.com;two@example.com;three@example.com\"")]
        public string OnCompleteNotificationTo5 { get; set; }
        [Display(Name = "On Complete Notification To", Description = "The To field for complete notifications", ShortName = "To")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"one@example.com;two@example.com;three@example.com\"")]
        public string OnCompleteNotificationTo6 { get; set; }
        [Display(Name = "On Complete Notification To", Description = "The To field for complete notifications", ShortName = "To")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"one@example.com;two@example.com;three@example.com\"")]
        public string OnCompleteNotificationTo7 { get; set; }
        [Display(Name = "On Complete Notification To", Description = "The To field for complete notifications", ShortName = "To")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"one@example.com;two@example.com;three@example.com\"")]
        public string OnCompleteNotificationTo8 { get; set; }
        /// <summary>
        /// The last To slot. All ten share one default list, so the slots differ only once they are
        /// configured.
        /// </summary>
        [Display(Name = "On Complete Notification To", Description = "The To field for complete notifications", ShortName = "To")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"one@example.com;two@example.com;three@example.com\"")]
        public string OnCompleteNotificationTo9 { get; set; }
        /// <summary>
        /// CC defaults to an empty expression in every slot, like From.
        /// </summary>
        [Display(Name = "On Complete Notification CC", Description = "The CC field for complete notifications", ShortName = "CC")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnCompleteNotificationCC { get; set; }
        [Display(Name = "On Complete Notification CC", Description = "The CC field for complete notifications", ShortName = "CC")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnCompleteNotificationCC1 { get; set; }
        [Display(Name = "On Complete Notification CC", Description = "The CC field for complete notifications", ShortName = "CC")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnCompleteNotificationCC2 { get; set; }
        [Display(Name = "On Complete Notification CC", Description = "The CC field for complete notifications", ShortName = "CC")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnCompleteNotificationCC3 { get; set; }
        [Display(Name = "On Complete Notification CC", Description = "The CC field for complete notifications", ShortName = "CC")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnCompleteNotificationCC4 { get; set; }
        [Display(Name = "On Complete Notification CC", Description = "The CC field for complete notifications", ShortName = "CC")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnCompleteNotificationCC5 { get; set; }
        [Display(Name = "On Complete Notification CC", Description = "The CC field for complete notifications", ShortName = "CC")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnCompleteNotificationCC6 { get; set; }
        [Display(Name = "On Complete Notification CC", Description = "The CC field for complete notifications", ShortName = "CC")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnCompleteNotificationCC7 { get; set; }
        [Display(Name = "On Complete Notification CC", Description = "The CC field for complete notifications", ShortName = "CC")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnCompleteNotificationCC8 { get; set; }
        [Display(Name = "On Complete Notification CC", Description = "The CC field for complete notifications", ShortName = "CC")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnCompleteNotificationCC9 { get; set; }
        /// <summary>
        /// The default subject concatenates EnvironmentName with fixed text; for the sample process
        /// it yields Sample environment has completed.
        /// </summary>
        [Display(Name = "On Complete Notification Subject", Description = "The Subject field for complete notifications", ShortName = "Subject")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "EnvironmentName + \" has completed.\"")]
        public string OnCompleteNotificationSubject { get; set; }
        [Display(Name = "On Complete Notification Subject", Description = "The Subject field for complete notifications", ShortName = "Subject")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "EnvironmentName + \" has completed.\"")]
        public string OnCompleteNotificationSubject1 { get; set; }
        [Display(Name = "On Complete Notification Subject", Description = "The Subject field for complete notifications", ShortName = "Subject")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "EnvironmentName + \" has completed.\"")]
        public string OnCompleteNotificationSubject2 { get; set; }
        [Display(Name = "On Complete Notification Subject", Description = "The Subject field for complete notifications", ShortName = "Subject")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "EnvironmentName + \" has completed.\"")]
        public string OnCompleteNotificationSubject3 { get; set; }
        /// <summary>
        /// Every Subject slot carries this same StringResult default.
        /// </summary>
        [Display(Name = "On Complete Notification Subject", Description = "The Subject field for complete notifications", ShortName = "Subject")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "EnvironmentName + \" has completed.\"")]
        public string OnCompleteNotificationSubject4 { get; set; }
        [Display(Name = "On Complete Notification Subject", Description = "The Subject field for complete notifications", ShortName = "Subject")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "EnvironmentName + \" has completed.\"")]
        public string OnCompleteNotificationSubject5 { get; set; }
        [Display(Name = "On Complete Notification Subject", Description = "The Subject field for complete notifications", ShortName = "Subject")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "EnvironmentName + \" has completed.\"")]
        public string OnCompleteNotificationSubject6 { get; set; }
        [Display(Name = "On Complete Notification Subject", Description = "The Subject field for complete notifications", ShortName = "Subject")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "EnvironmentName + \" has completed.\"")]
        public string OnCompleteNotificationSubject7 { get; set; }
        [Display(Name = "On Complete Notification Subject", Description = "The Subject field for complete notifications", ShortName = "Subject")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "EnvironmentName + \" has completed.\"")]
        public string OnCompleteNotificationSubject8 { get; set; }
        [Display(Name = "On Complete Notification Subject", Description = "The Subject field for complete notifications", ShortName = "Subject")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "EnvironmentName + \" has completed.\"")]
        public string OnCompleteNotificationSubject9 { get; set; }
        /// <summary>
        /// The default body is the HTML summary in onCompleteNotificationBody.
        /// </summary>
        [Display(Name = "On Complete Notification Body", Description = "The Body field for complete notifications", ShortName = "Body")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, onCompleteNotificationBody)]
        public string OnCompleteNotificationBody { get; set; }
        /// <summary>
        /// Body slot 1 shares the constant with the unsuffixed Body. Inside the interpolated body,
        /// literals such as the date pattern and Yes and No are written in single quotes, since the
        /// whole expression is enclosed in double quotes.
        /// </summary>
        [Display(Name = "On Complete Notification Body", Description = "The Body field for complete notifications", ShortName = "Body")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, onCompleteNotificationBody)]
        public string OnCompleteNotificationBody1 { get; set; }
        [Display(Name = "On Complete Notification Body", Description = "The Body field for complete notifications", ShortName = "Body")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, onCompleteNotificationBody)]
        public string OnCompleteNotificationBody2 { get; set; }
        [Display(Name = "On Complete Notification Body", Description = "The Body field for complete notifications", ShortName = "Body")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, onCompleteNotificationBody)]
        public string OnCompleteNotificationBody3 { get; set; }
        [Display(Name = "On Complete Notification Body", Description = "The Body field for complete notifications", ShortName = "Body")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, onCompleteNotificationBody)]
        public string OnCompleteNotificationBody4 { get; set; }
        /// <summary>
        /// Because it is a const, the body can serve as an attribute argument; the same text backs
        /// all ten Body slots.
        /// </summary>
        [Display(Name = "On Complete Notification Body", Description = "The Body field for complete notifications", ShortName = "Body")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, onCompleteNotificationBody)]
        public string OnCompleteNotificationBody5 { get; set; }
        [Display(Name = "On Complete Notification Body", Description = "The Body field for complete notifications", ShortName = "Body")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, onCompleteNotificationBody)]
        public string OnCompleteNotificationBody6 { get; set; }
        [Display(Name = "On Complete Notification Body", Description = "The Body field for complete notifications", ShortName = "Body")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, onCompleteNotificationBody)]
        public string OnCompleteNotificationBody7 { get; set; }
        [Display(Name = "On Complete Notification Body", Description = "The Body field for complete notifications", ShortName = "Body")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, onCompleteNotificationBody)]
        public string OnCompleteNotificationBody8 { get; set; }
        [Display(Name = "On Complete Notification Body", Description = "The Body field for complete notifications", ShortName = "Body")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, onCompleteNotificationBody)]
        public string OnCompleteNotificationBody9 { get; set; }
        /// <summary>
        /// The default body type is html, which fits the paragraph tags of the default body; the
        /// escaped quotes again make it a string literal.
        /// </summary>
        [Display(Name = "On Complete Notification Body Type", Description = "The Body type for complete notifications", ShortName = "Body Type")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"html\"")]
        public string OnCompleteNotificationBodyType { get; set; }
        [Display(Name = "On Complete Notification Body Type", Description = "The Body type for complete notifications", ShortName = "Body Type")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"html\"")]
        public string OnCompleteNotificationBodyType1 { get; set; }
        [Display(Name = "On Complete Notification Body Type", Description = "The Body type for complete notifications", ShortName = "Body Type")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"html\"")]
        public string OnCompleteNotificationBodyType2 { get; set; }
        [Display(Name = "On Complete Notification Body Type", Description = "The Body type for complete notifications", ShortName = "Body Type")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"html\"")]
        public string OnCompleteNotificationBodyType3 { get; set; }
        [Display(Name = "On Complete Notification Body Type", Description = "The Body type for complete notifications", ShortName = "Body Type")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"html\"")]
        public string OnCompleteNotificationBodyType4 { get; set; }
        [Display(Name = "On Complete Notification Body Type", Description = "The Body type for complete notifications", ShortName = "Body Type")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"html\"")]
        public string OnCompleteNotificationBodyType5 { get; set; }
        [Display(Name = "On Complete Notification Body Type", Description = "The Body type for complete notifications", ShortName = "Body Type")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"html\"")]
        public string OnCompleteNotificationBodyType6 { get; set; }
        [Display(Name = "On Complete Notification Body Type", Description = "The Body type for complete notifications", ShortName = "Body Type")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"html\"")]
        public string OnCompleteNotificationBodyType7 { get; set; }
        [Display(Name = "On Complete Notification Body Type", Description = "The Body type for complete notifications", ShortName = "Body Type")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"html\"")]
        public string OnCompleteNotificationBodyType8 { get; set; }
        [Display(Name = "On Complete Notification Body Type", Description = "The Body type for complete notifications", ShortName = "Body Type")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"html\"")]
        public string OnCompleteNotificationBodyType9 { get; set; }
        #endregion
    }
}
