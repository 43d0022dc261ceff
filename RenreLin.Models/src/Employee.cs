/*
 * Keeps one employee's source-system person and employment records next to the target directory
 * user accounts matched to them, and records the attribute and group changes found while syncing
 * the two. SourceType ("pro", "ready", "onboarding") picks which concrete Person, Employment and
 * Company types the typed accessors cast to, and TargetType ("onprem", "entra") does the same for
 * the user. The Add*Change methods append to RawChanges, and the query methods and the ChangesTo*
 * formatters read that list back. The constructor taking loadSampleEmployee builds a full object
 * graph and fills it by reflection. The other two constructors only set the types and an empty
 * change list, so the caller must supply Users, Person and Employments.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Net;
using System.Text;
using RenreLin.Models.Source;
using RenreLin.Models.Source.Onboarding;
using RenreLin.Models.Source.Pro;
using RenreLin.Models.Source.Ready;
using RenreLin.Models.Target;
using RenreLin.Models.Target.AD;
using RenreLin.Models.Target.Entra;
using Newtonsoft.Json;
using Pro = RenreLin.Models.Source.Pro;
using Ready = RenreLin.Models.Source.Ready;
using Onboarding = RenreLin.Models.Source.Onboarding;
using WellDunne;
using System.Diagnostics;
using Z.Expressions;
using PlatformConfig = RenreLin.Models.Source.Pro.PlatformConfig;
using System.Reflection;
using System.Security.Cryptography;

namespace RenreLin.Models
{
    /// <summary>
    /// Many getters call Person or Employment members without a null check, including FullName,
    /// EmployeeId, PersonId, EmployeeNumber and the name and email match flags. Person and a
    /// non-empty Employments list must therefore be assigned before those getters are read.
    /// </summary>
    public class Employee
    {
        // Object Changed
        public ChangeStates ChangeState { get; set; }

        // Employee Type
        // pro, ready, onboarding
        public string SourceType { get; set; }

        // Employee Type
        // onprem, entra
        public string TargetType { get; set; }

        /// <summary>
        /// Backing field for EmployeeFilterMatch. It starts at true, so an employee counts as
        /// matching the filter until a caller sets the property to false.
        /// </summary>
        private bool employeeFilterMatch = true;

        /// <summary>
        /// Derived rather than stored: this is true exactly when InsertUser has been assigned, and
        /// it becomes false again if InsertUser is set back to null.
        /// </summary>
        [TALMENEXProField]
        [TALMENEXReadyField]
        [TALMENEXOnboardingField]
        [Selectable]
        [Display(Name = "Is Insert",
            Description = "There is no matching user record. The user record will be inserted."
        )]

        public bool IsInsert
        {
            get
            {
                if (InsertUser != null)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Stored outcome flag, separate from IsInsert. IsInsert says an insert is planned, while
        /// this records that it succeeded, and it stays false until the processing code sets it.
        /// </summary>
        [Selectable]
        [Display(Name = "Inserted",
            Description = "The user record was successfully inserted. Only available after the employee record has been processed."
        )]
        public bool Inserted { get; set; }

        /// <summary>
        /// Derived from UpdateUser in the same way IsInsert is derived from InsertUser. If both
        /// users are assigned, both flags are true, and the change formatters below label the
        /// action "Insert" because they test IsInsert first.
        /// </summary>
        [TALMENEXProField]
        [TALMENEXReadyField]
        [TALMENEXOnboardingField]
        [Selectable]
        [Display(Name = "Is Update",
            Description = "There is a matching user record. The user record will be updated."
        )]

        public bool IsUpdate
        {
            get
            {
                if (UpdateUser != null)
                    return true;
                else
                    return false;
            }
        }

        [Display(Name = "Updated",
            Description = "The user record was successfully updated. Only available after the employee record has been processed."
        )]
        public bool Updated { get; set; }

        /// <summary>
        /// Unlike IsInsert and IsUpdate, this is a plain settable flag that is not tied to any user
        /// object. Nothing in this class assigns it, so it stays false unless outside code sets it.
        /// </summary>
        [TALMENEXProField]
        [TALMENEXReadyField]
        [TALMENEXOnboardingField]
        [Selectable]
        [Display(Name = "Is Disable",
            Description = "There is a matching user record. The user record will be disabled."
        )]

        public bool IsDisable { get; set; }

        [Selectable]
        [Display(Name = "Disabled",
            Description = "The user record was successfully disabled. Only available after the employee record has been processed.")]
        public bool Disabled { get; set; }

        /// <summary>
        /// Filled by the four-argument constructor. The other two constructors leave it at 0 and
        /// the name at null.
        /// </summary>
        [TALMENEXProField]
        [TALMENEXReadyField]
        [TALMENEXOnboardingField]
        [Selectable]
        [Display(Name = "Environment ID",
            Description = "The sync process environment ID")]
        public int EnvironmentId { get; set; }

        [TALMENEXProField]
        [TALMENEXReadyField]
        [TALMENEXOnboardingField]
        [Selectable]
        [Display(Name = "Environment Name",
            Description = "The sync process environment name")]
        public string EnvironmentName { get; set; }

        /// <summary>
        /// Run-level counters stored on each employee record so they can be selected with the
        /// employee's own fields. This class never computes or updates them.
        /// </summary>
        [Selectable]
        [Display(Name = "No. of Employees read from TALMENEX API",
            Description = "The number of employees read from the TALMENEX API")]
        public int NoOfEmployeesReadFromUKGAPI { get; set; }

        [Selectable]
        [Display(Name = "No. of Employees to Process",
            Description = "The number of employees to process by the sync process (after filter is applied)")]
        public int NoOfEmployeesToProcess { get; set; }

        /// <summary>
        /// Set by the caller and never read here. Change timestamps come from DateTime.Now when
        /// each change is added, not from this value.
        /// </summary>
        [Selectable]
        [Display(Name = "Employee Process Start Time",
            Description = "The time the sync started processing the employee")]
        public DateTime EmployeeProcessStartTime { get; set; }

        // Raw changes
        public List<Change> RawChanges { get; set; }

        /// <summary>
        /// Writes one line per change, and each line repeats the employee and company identity
        /// taken from the selected Employment. Employment must be non-null once RawChanges holds
        /// any change, because the identity fields are read without a null check.
        /// </summary>
        [TALMENEXProField]
        [TALMENEXReadyField]
        [TALMENEXOnboardingField]
        [Selectable]
        [Display(Name = "Changes to Text",
               Description = "The changes in a Text format")]
        public string ChangesToText
        {
            get
            {
                // The early return on an empty or null list also skips every Employment access, so
                // an employee with no changes yields an empty string even when it has no
                // employments.
                if (RawChanges == null || RawChanges.Count == 0)
                {
                    return string.Empty;
                }

                var sb = new StringBuilder();

                // The action label depends only on IsInsert. Any employee without an InsertUser is
                // labelled "Update", including one that is only being disabled or one with neither
                // user set.
                var changeType = IsInsert ? "Insert" : "Update";

                foreach (var change in RawChanges)
                {
                    // A null OldValue, as added for inserts and group changes, drops the Old Value
                    // part from the line instead of printing an empty value.
                    if (change.OldValue == null)
                        sb.AppendLine($@"Employee ID = {Employment.EmployeeId}, Company ID = {Employment.CompanyID}, Employee Number = {Employment.EmployeeNumber}, Company Code = {Employment.CompanyCode}, Action = {changeType}, Mapping = {change.Mapping}, Type = {change.Type}, Name = {change.Name}, New Value = {change.NewValue}, When Changed = {change.WhenChanged}");
                    else
                        sb.AppendLine($@"Employee ID = {Employment.EmployeeId}, Company ID = {Employment.CompanyID}, Employee Number = {Employment.EmployeeNumber}, Company Code = {Employment.CompanyCode}, Action = {changeType}, Mapping = {change.Mapping}, Type = {change.Type}, Name = {change.Name}, New Value = {change.NewValue}, Old Value = {change.OldValue}, When Changed = {change.WhenChanged}");
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// Produces a header row and then one row per change, wrapping every field in double
        /// quotes. Like the text form, it reads the identity fields from Employment without a null
        /// check.
        /// </summary>
        [TALMENEXProField]
        [TALMENEXReadyField]
        [TALMENEXOnboardingField]
        [Selectable]
        [Display(Name = "Changes to CSV",
               Description = "The changes in a CSV format")]
        public string ChangesToCSV
        {
            get
            {
                if (RawChanges == null || RawChanges.Count == 0)
                {
                    return string.Empty;
                }

                var sb = new StringBuilder();

                var changeType = IsInsert ? "Insert" : "Update";

                // The header row has eleven columns: Employee ID, Company ID, Employee Number,
                // Company Code, Action, Mapping, Type, Name, New Value, Old Value and When
                // Changed.
                if (RawChanges.Count > 0)
                    sb.AppendLine($@"""Employee ID"",""Company ID"",""Employee Number"",""Company Code"",""Action"",""Mapping"",""Type"",""Name"",""New Value"",""Old Value"",""When Changed""");

                foreach (var change in RawChanges)
                {
                    // A null OldValue leaves an empty, unquoted field between two adjacent commas.
                    // This keeps every row at eleven columns so it lines up with the header.
                    if (change.OldValue == null)
                        sb.AppendLine($@"""{Employment.EmployeeId}"",""{Employment.CompanyID}"",""{Employment.EmployeeNumber}"",""{Employment.CompanyCode}"",""{changeType}"",""{change.Mapping}"",""{change.Type}"",""{change.Name}"",""{change.NewValue}"",,""{change.WhenChanged}""");
                    else
                        sb.AppendLine($@"""{Employment.EmployeeId}"",""{Employment.CompanyID}"",""{Employment.EmployeeNumber}"",""{Employment.CompanyCode}"",""{changeType}"",""{change.Mapping}"",""{change.Type}"",""{change.Name}"",""{change.NewValue}"",""{change.OldValue}"",""{change.WhenChanged}""");
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// Serializes a single indented object, not one object per change. The change list goes in
        /// whole under "Changes", so each Change is written with whatever public members it
        /// exposes.
        /// </summary>
        [TALMENEXProField]
        [TALMENEXReadyField]
        [TALMENEXOnboardingField]
        [Selectable]
        [Display(Name = "Changes to Json",
               Description = "The changes in a Json format")]
        public string ChangesToJson
        {
            get
            {
                if (RawChanges == null || RawChanges.Count == 0)
                {
                    return string.Empty;
                }

                var changeType = IsInsert ? "Insert" : "Update";

                // EmployeeId here comes from Person and CompanyId goes through the null-safe
                // CompanyId property. The text and CSV forms take both values from Employment
                // instead. The anonymous-type member names become the JSON property names.
                return JsonConvert.SerializeObject(new { EmployeeId, CompanyId, Employment.EmployeeNumber, Employment.CompanyCode, ChangeType = changeType, Changes = RawChanges }, Formatting.Indented);
            }
        }

        /// <summary>
        /// Builds two bordered cards, a summary table and a changes table, using inline style
        /// attributes only. The markup therefore does not depend on any stylesheet, and
        /// ChangesToHTMLReport can append it after its own style block.
        /// </summary>
        [TALMENEXProField]
        [TALMENEXReadyField]
        [TALMENEXOnboardingField]
        [Selectable]
        [Display(Name = "Changes to HTML",
               Description = "The changes in a HTML format")]
        public string ChangesToHTML
        {
            get
            {
                // Converts any value with Convert.ToString and replaces null, empty or whitespace
                // with "<not set>" before HTML-encoding. The placeholder therefore appears as
                // literal text: a null value is written as "&lt;not set&gt;".
                string Enc(object s)
                {
                    var t = Convert.ToString(s);
                    if (string.IsNullOrWhiteSpace(t))
                        t = "<not set>";
                    return WebUtility.HtmlEncode(t);
                }

                if (RawChanges == null || RawChanges.Count == 0)
                    return string.Empty;

                var changeType = IsInsert ? "Insert" : "Update";

                var builder = new System.Text.StringBuilder();

                // Envelope
                builder.Append("<div style='font-family:Arial, sans-serif; font-size:13px; line-height:1.35;'>");

                // Summary card
                builder.Append("<div style='margin:0 0 12px 0; padding:10px; border:1px solid #ddd; border-radius:6px;'>" +
                               "<div style='font-size:14px; font-weight:700; margin:0 0 6px 0;'>User change summary</div>" +
                               "<table style='border-collapse:collapse; width:100%;'>");

                // Local helper that appends one label/value row to the shared builder. The label
                // is HTML-encoded directly and the value goes through Enc, so an empty value also
                // shows the placeholder.
                void HeaderRow(string label, object value)
                {
                    builder.Append(
                        $"<tr>" +
                        $"<td style='padding:2px 10px 2px 0; font-weight:600; white-space:nowrap; vertical-align:top;'>{WebUtility.HtmlEncode(label)}</td>" +
                        $"<td style='padding:2px 0; vertical-align:top;'>{Enc(value)}</td>" +
                        $"</tr>");
                }

                // Null-conditional access lets a missing Employment render as "<not set>" in the
                // summary instead of throwing.
                HeaderRow("Employee ID", Employment?.EmployeeId);
                HeaderRow("Employee Number", Employment?.EmployeeNumber);
                HeaderRow("Company ID", Employment?.CompanyID);
                HeaderRow("Company Code", Employment?.CompanyCode);
                // The total counts every entry in RawChanges, so five recorded changes show as "5"
                // whatever their types.
                var total = RawChanges.Count;
                HeaderRow("Total changes", total);
                HeaderRow("Action", changeType);

                builder.Append(@"</table></div>");

                // Table card
                builder.Append("<div style='margin:0; padding:10px; border:1px solid #ddd; border-radius:6px;'>" +
                               "<div style='font-size:14px; font-weight:700; margin:0 0 8px 0;'>Changes</div>" +
                               "<table style='border-collapse:collapse; width:100%;'>" +
                               "<thead>" +
                               "<tr>" +
                               "<th style='text-align:left; padding:6px; border-bottom:1px solid #eee;'>Mapping</th>" +
                               "<th style='text-align:left; padding:6px; border-bottom:1px solid #eee;'>Type</th>" +
                               "<th style='text-align:left; padding:6px; border-bottom:1px solid #eee;'>Name</th>" +
                               "<th style='text-align:left; padding:6px; border-bottom:1px solid #eee;'>New Value</th>");

                // Only show Old Value column when the record is not an insert
                if (changeType != "Insert")
                    builder.Append("<th style='text-align:left; padding:6px; border-bottom:1px solid #eee;'>Old Value</th>");
                // The header and each body row test the same changeType, so the columns always
                // line up: five for an insert and six for an update, with Old Value before When
                // Changed.
                builder.Append("<th style='text-align:left; padding:6px; border-bottom:1px solid #eee;'>When Changed</th>" +
                               "</tr>" +
                               "</thead>" +
                               "<tbody>");

                // Rows follow RawChanges order, which is the order the Add*Change methods were
                // called. The change?. accesses let a null entry in the list render as a row of
                // placeholders.
                foreach (var change in RawChanges)
                {
                    builder.Append("<tr>");

                    // Mapping
                    builder.Append(
                        $"<td style='padding:6px; border-bottom:1px solid #f3f3f3; vertical-align:top;'>" +
                        $"{Enc(change?.Mapping)}</td>");

                    // Type
                    builder.Append(
                        $"<td style='padding:6px; border-bottom:1px solid #f3f3f3; vertical-align:top;'>" +
                        $"{Enc(change?.Type)}</td>");

                    // Name
                    builder.Append(
                        $"<td style='padding:6px; border-bottom:1px solid #f3f3f3; vertical-align:top;'>" +
                        $"{Enc(change?.Name)}</td>");

                    // New Value
                    builder.Append(
                        $"<td style='padding:6px; border-bottom:1px solid #f3f3f3; vertical-align:top;'>" +
                        $"{Enc(change?.NewValue)}</td>");

                    // Only show Old Value when the record is not an insert
                    if (changeType != "Insert")
                        builder.Append(
                            $"<td style='padding:6px; border-bottom:1px solid #f3f3f3; vertical-align:top;'>" +
                            $"{Enc(change?.OldValue)}</td>");

                    // When Changed
                    builder.Append(
                        $"<td style='padding:6px; border-bottom:1px solid #f3f3f3; vertical-align:top; white-space:nowrap;'>" +
                        $"{Enc(change?.WhenChanged)}</td>");

                    builder.Append("</tr>");
                }

                builder.Append(@"</tbody></table></div>");

                // Close envelope
                builder.Append("</div>");

                return builder.ToString();
            }
        }

        /// <summary>
        /// Wraps ChangesToHTML with a style block, an identity block (name, UPN, employee number)
        /// and a one-row legend. Unlike the other formatters, it does not carry the Onboarding
        /// field attribute.
        /// </summary>
        [TALMENEXProField]
        [TALMENEXReadyField]
        [Selectable]
        [Display(Name = "Changes to HTML Report",
               Description = "The changes in a HTML format")]
        public string ChangesToHTMLReport
        {
            get
            {
                if (RawChanges == null || RawChanges.Count == 0)
                {
                    return string.Empty;
                }

                var sb = new StringBuilder();

                // Gives the legend spans their widths and colours: the mapping label on
                // whitesmoke, the new value on light green and the old value on light coral. Every
                // other listed class, including the nested field labels and nameChange, is hidden
                // with display:none, so only those three labels show.
                sb.AppendLine("<style>.change{width:600px;padding:5px;font-family:Arial;}" +
                    ".mappingChangeValue{width:340px;font:bolder;background-color:whitesmoke;display:inline-table;padding:5px;font-weight:bold;}" +
                    ".newValueChangeValue{width:500px;font:bolder;background-color:lightgreen;display:inline-table;padding:5px;}" +
                    ".oldValueChangeValue{width:500px;font:bolder;background-color:lightcoral;display:inline-table;padding:5px;}" +
                    ".employeeIDChange{display:none;}" +
                    ".companyIDChange{display:none;}" +
                    ".employeeNumberChange{display:none;}" +
                    ".companyCodeChange{display:none;}" +
                    ".actionChange{display:none;}" +
                    ".mappingChangeField{display:none;}" +
                    ".typeChange{display:none;}" +
                    ".nameChange{display:none;}" +
                    ".newValueChangeField{display:none;}" +
                    ".oldValueChangeField{display:none;}" +
                    ".whenChangedChange{display:none;}</style>");

                // Needs Person; the name, UPN and employee number are HTML-encoded.
                sb.AppendLine("<div><div class='change'>" + WebUtility.HtmlEncode(ToString()) + "</div>" + "<div class='change'>UPN: " + WebUtility.HtmlEncode(User?.userPrincipalName) + "</div>" + "<div class='change'>Employee No. " + WebUtility.HtmlEncode(EmployeeNumber) + "</div></div><br />");

                // The legend uses the same IsInsert rule as ChangesToHTML, so an insert gets no
                // "Old" label, matching the Old Value column that ChangesToHTML leaves out for
                // inserts.
                var changeType = IsInsert ? "Insert" : "Update";

                if (changeType == "Insert")
                    sb.AppendLine("<span class='change'><span class='mappingChange'><span class='mappingChangeField'>Mapping</span><span class='mappingChangeValue'>Name</span></span><span class='nameChange'><span class='nameChangeField'>Name</span><span class='nameChangeValue'>company</span></span><span class='newValueChange'><span class='newValueChangeField' >New Value</span><span class='newValueChangeValue' style=\"font-weight: bold;\">New</span></span></span></br>");
                else
                    sb.AppendLine("<span class='change'><span class='mappingChange'><span class='mappingChangeField'>Mapping</span><span class='mappingChangeValue'>Name</span></span><span class='nameChange'><span class='nameChangeField'>Name</span><span class='nameChangeValue'>company</span></span><span class='newValueChange'><span class='newValueChangeField' >New Value</span><span class='newValueChangeValue' style=\"font-weight: bold;\">New</span></span><span class='oldValueChange'><span class='oldValueChangeField'>Old Value</span><span class='oldValueChangeValue' style=\"font-weight: bold;\">Old</span></span></span></br>");

                // Appends the complete ChangesToHTML markup, which recomputes the action and reads
                // RawChanges again. The legend and the table therefore always describe the same
                // list.
                sb.Append(ChangesToHTML);

                return sb.ToString();
            }
        }

        /// <summary>
        /// Records one change stamped with the local DateTime.Now. RawChanges must be non-null, and
        /// every constructor creates it. The type string is free-form here, but the query methods
        /// below only recognise "Attribute" and "Group".
        /// </summary>
        public void AddChange(string mappingName, string type, string name, object oldValue, object newValue)
        {
            RawChanges.Add(new Change(mappingName, type, name, oldValue, newValue, DateTime.Now));
        }

        /// <summary>
        /// Records a change with the fixed type "Attribute". This is the only type
        /// AttributeChangedTo and AttributeChangedFrom look at.
        /// </summary>
        public void AddAttributeChange(string mappingName, string name, object oldValue, object newValue)
        {
            RawChanges.Add(new Change(mappingName, "Attribute", name, oldValue, newValue, DateTime.Now));
        }

        /// <summary>
        /// Records a change with the fixed type "TALMENEXField". Only AttributeChanged, which
        /// ignores the type, can find these entries.
        /// </summary>
        public void AddTALMENEXFieldChange(string mappingName, string name, object oldValue, object newValue)
        {
            RawChanges.Add(new Change(mappingName, "TALMENEXField", name, oldValue, newValue, DateTime.Now));
        }

        /// <summary>
        /// Group changes are expected to carry a boxed bool NewValue (true for added, false for
        /// removed) and a null OldValue. AddedToGroup and RemovedFromGroup cast NewValue to bool
        /// and test OldValue for null.
        /// </summary>
        public void AddGroupChange(string mappingName, string name, object oldValue, object newValue)
        {
            RawChanges.Add(new Change(mappingName, "Group", name, oldValue, newValue, DateTime.Now));
        }

        /// <summary>
        /// Matches by Name only and ignores Type, so a group or TALMENEXField change with the same
        /// name also counts. A null, empty or whitespace name returns true when any change at all
        /// has been recorded, and false when the list is empty.
        /// </summary>
        public bool AttributeChanged(string attributeName)
        {
            Change change = null;
            if (string.IsNullOrWhiteSpace(attributeName))
            {
                change = RawChanges.FirstOrDefault();
            }
            else
            {
                change = RawChanges.Where(x => x.Name == attributeName)
                    .FirstOrDefault();
            }
            if (change == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Only the first "Attribute" change with this name is compared, and later changes to the
        /// same attribute are ignored.
        /// </summary>
        public bool AttributeChangedTo(string attributeName, string changedTo)
        {
            Change change = RawChanges.Where(x => x.Type == "Attribute" && x.Name == attributeName)
                .FirstOrDefault();
            if (change == null)
            {
                return false;
            }

            if (change.NewValue == null && changedTo == null)
            {
                return true;
            }
            // Uses ordinal, case-sensitive string equality on NewValue.ToString(). For a bool new
            // value of true, ToString gives "True", so changedTo "True" matches but "true" does
            // not. A null NewValue matches a null changedTo.
            if (change.NewValue?.ToString() == changedTo)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Uses the same first-match lookup as AttributeChangedTo but compares the old value
        /// instead. A null OldValue, which is what inserts record, matches only a null changedFrom.
        /// </summary>
        public bool AttributeChangedFrom(string attributeName, string changedFrom)
        {
            Change change = RawChanges.Where(x => x.Type == "Attribute" && x.Name == attributeName)
                .FirstOrDefault();
            if (change == null)
            {
                return false;
            }
            if (change.OldValue?.ToString() == changedFrom)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Looks for a Group change on exactly this DN, compared case-sensitively, with NewValue
        /// true and OldValue null. The Type and Name tests run first, so the bool cast only applies
        /// to Group entries with that name, and each of those must hold a boxed bool.
        /// </summary>
        public bool AddedToGroup(string groupDN)
        {
            Change change = RawChanges.Where(x => x.Type == "Group" && x.Name == groupDN && (bool)x.NewValue == true && x.OldValue == null)
                .FirstOrDefault();
            if (change != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Mirrors AddedToGroup but looks for NewValue false. The same rule holds: matching Group
        /// entries must carry a boxed bool and a null OldValue.
        /// </summary>
        public bool RemovedFromGroup(string groupDN)
        {
            Change change = RawChanges.Where(x => x.Type == "Group" && x.Name == groupDN && (bool)x.NewValue == false && x.OldValue == null)
                .FirstOrDefault();
            if (change != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        // The updates count
        public int UpdatesCount { get; set; }


        // Person
        public IPerson Person { get; set; }


        /// <summary>
        /// The cast is chosen by SourceType rather than by Person's runtime type. If Person holds a
        /// different type, the cast throws InvalidCastException, and a null Person gives null. Any
        /// other source type returns null.
        /// </summary>
        public Pro.Person ProPerson
        {
            get {
                if (SourceType == "pro")
                {
                    return (Pro.Person)Person;
                }
                else {
                    return null;
                }
            }
        }

        /// <summary>
        /// Same pattern as ProPerson, applied when SourceType is "ready".
        /// </summary>
        public Ready.Person ReadyPerson
        {
            get
            {
                if (SourceType == "ready")
                {
                    return (Ready.Person)Person;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Same pattern as ProPerson, applied when SourceType is "onboarding".
        /// </summary>
        public Onboarding.Person OnboardingPerson
        {
            get
            {
                if (SourceType == "onboarding")
                {
                    return (Onboarding.Person)Person;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Tests Person's exact runtime type rather than SourceType, so a subclass of Pro.Person
        /// also returns null. GetType requires Person to be non-null.
        /// </summary>
        public string PersonId
        {
            get
            {
                if (Person.GetType() == typeof(Pro.Person))
                {
                    return ((Pro.Person)Person).PersonId;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Joins the first and last names with one space, and a null part becomes empty. For
        /// example, a null first name and "Smith" give " Smith". ToString returns this value.
        /// </summary>
        public string FullName
        {
            get
            {
                return $"{Person.FirstName} {Person.LastName}";
            }
        }

        /// <summary>
        /// Taken from Person, whereas the text, CSV and HTML change formatters read the employee ID
        /// from Employment.
        /// </summary>
        public string EmployeeId
        {
            get
            {
                return Person.EmployeeId;
            }
        }

        /// <summary>
        /// Reads the selected Employment and therefore needs at least one employment to be present.
        /// </summary>
        public string EmployeeNumber
        {
            get
            {
                return Employment.EmployeeNumber;
            }
        }

        /// <summary>
        /// The null-safe company lookup: it returns null when no employment can be selected.
        /// </summary>
        public string CompanyId
        {
            get
            {
                if (Employment != null)
                {
                    return Employment.CompanyID;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Only an exact Ready.Person yields an account ID. Every other person type returns null.
        /// </summary>
        public string AccountId
        {
            get
            {
                if (Person.GetType() == typeof(Ready.Person))
                {
                    return ((Ready.Person)Person).AccountId;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// returns true if User is null
        /// or if Person.FirstName matches user.givenName
        /// or if the Person.PreferredName/Nickname/PreferredFirstName matches user.givenName
        /// </summary>
        public bool FirstNameMatches
        {
            // Each source type accepts one alternate given name: Pro PreferredName, Ready Nickname
            // and Onboarding PreferredFirstName. Comparisons are exact and case-sensitive, so
            // givenName "Bob" matches a PreferredName of "Bob" but not "bob". A Person of any
            // other type gives false whether or not a user exists.
            get
            {
                if (Person.GetType() == typeof(Pro.Person))
                {
                    if (User != null)
                    {
                        if (User.givenName == Person.FirstName || User.givenName == ((Pro.Person)Person).PreferredName)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return true;
                    }

                }
                else if (Person.GetType() == typeof(Ready.Person))
                {
                    if (User != null)
                    {
                        if (User.givenName == Person.FirstName || User.givenName == ((Ready.Person)Person).Nickname)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return true;
                    }
                }
                else if (Person.GetType() == typeof(Onboarding.Person))
                {
                    if (User != null)
                    {
                        if (User.givenName == Person.FirstName || User.givenName == ((Onboarding.Person)Person).PreferredFirstName)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// returns true if User is null
        /// or if Person.LastName matches user.lastName
        /// or if the Person.FormerName matches user.lastName
        /// </summary>
        public bool LastNameMatches
        {
            // Pro also accepts FormerName and Onboarding accepts FormerLastName, while Ready only
            // compares LastName. Comparisons are case-sensitive, and a Person of an unlisted type
            // gives false even without a user.
            get
            {
                if (Person.GetType() == typeof(Pro.Person))
                {
                    if (User != null)
                    {
                        if (User.lastName == Person.LastName || User.lastName == ((Pro.Person)Person).FormerName)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return true;
                    }
                }
                else if (Person.GetType() == typeof(Ready.Person))
                {
                    if (User != null)
                    {
                        if (User.lastName == Person.LastName)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return true;
                    }
                }
                else if (Person.GetType() == typeof(Onboarding.Person))
                {
                    if (User != null)
                    {
                        if (User.lastName == Person.LastName || User.lastName == ((Onboarding.Person)Person).FormerLastName)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// returns true if user.mail is null
        /// or if Person.PrimaryEmail matches user.mail
        /// </summary>
        public bool EmailMatches
        {
            get
            {
                var email = string.Empty;

                if (Person.GetType() == typeof(Pro.Person))
                {
                    email = ((Pro.Person)Person).EmailAddress;
                }
                else if (Person.GetType() == typeof(Ready.Person))
                {
                    email = ((Ready.Person)Person).PrimaryEmail;
                }
                else if (Person.GetType() == typeof(Onboarding.Person))
                {
                    email = ((Onboarding.Person)Person).EmailAddress;
                }

                if (email == null)
                {
                    email = string.Empty;
                }

                if (User != null)
                {
                    if (User.mail == null)
                    {
                        return true;
                    }
                    else if (User.mail.ToLower() == email.ToLower())
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// The full employment history. The Employment property chooses one entry from it, and
        /// OnLeaveEmployment searches all of it.
        /// </summary>
        public List<IEmployment> Employments { get; set; }

        /// <summary>
        /// Status codes "R" and "T" count as inactive and every other code, including "L", counts
        /// as active. A single employment is returned whatever its status. For example, codes A and
        /// T return the A entry, and two T entries return the one with the later StatusStartDate.
        /// </summary>
        public IEmployment Employment
        {
            get
            {
                if (Employments == null || Employments.Count == 0)
                {
                    return null;
                }
                else if (Employments.Count == 1)
                {
                    return Employments.FirstOrDefault();
                }
                else
                {
                    // Splits the list into active and inactive entries. Only the active list and
                    // its count drive the branches below.
                    var activeEmployments = Employments.Where(x => x.EmployeeStatusCode != "R" && x.EmployeeStatusCode != "T").ToList();
                    var activeEmploymentsCount = activeEmployments.Count;
                    var inactiveEmployments = Employments.Where(x => x.EmployeeStatusCode == "R" || x.EmployeeStatusCode == "T").ToList();
                    var inactiveEmploymentsCount = inactiveEmployments.Count;

                    if (activeEmploymentsCount == 1)
                    {
                        // only one active employment
                        return Employments.Where(x => x.EmployeeStatusCode != "R" && x.EmployeeStatusCode != "T").FirstOrDefault();
                    }
                    else if (activeEmploymentsCount > 1)
                    {
                        // multiple active employments so try to match the active employment with the person's company
                        return activeEmployments.Where(eec => eec.CompanyID == Person.CompanyId).FirstOrDefault() ?? activeEmployments.FirstOrDefault();
                    }
                    else
                    {
                        // get the latest term employment
                        return Employments.Where(x => x.EmployeeStatusCode == "R" || x.EmployeeStatusCode == "T")
                            .OrderByDescending(o => o.StatusStartDate)
                            .FirstOrDefault();
                    }
                }
            }
        }

        /// <summary>
        /// Casts the selected Employment when SourceType is "pro" and throws if it holds another
        /// type. Any other source type returns null.
        /// </summary>
        public Pro.Employment ProEmployment
        {
            get
            {
                if (SourceType == "pro")
                {
                    return (Pro.Employment)Employment;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Same pattern as ProEmployment, applied when SourceType is "ready".
        /// </summary>
        public Ready.Employment ReadyEmployment
        {
            get
            {
                if (SourceType == "ready")
                {
                    return (Ready.Employment)Employment;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Same pattern as ProEmployment, applied when SourceType is "onboarding".
        /// </summary>
        public Onboarding.Employment OnboardingEmployment
        {
            get
            {
                if (SourceType == "onboarding")
                {
                    return (Onboarding.Employment)Employment;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Searches every employment, independent of the Employment selection, for status "L" and
        /// returns the one with the latest StatusStartDate. Employments must be non-null because
        /// Where throws on a null source.
        /// </summary>
        public IEmployment OnLeaveEmployment
        {
            get
            {
                var latestOnLeaveEmployment = Employments.Where(x => x.EmployeeStatusCode == "L")
                            .OrderByDescending(o => o.StatusStartDate)
                            .FirstOrDefault();

                if (latestOnLeaveEmployment != null)
                {
                    return latestOnLeaveEmployment;
                }

                return null;
            }
        }

        /// <summary>
        /// True whenever any employment has status "L", even when that employment is not the
        /// selected one.
        /// </summary>
        public bool HasOnLeaveEmployment
        {
            get
            {
                if (OnLeaveEmployment == null)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// returns true when the employee's employment status code is 'L'
        /// </summary>
        public bool IsOnLeave
        {
            // Reads only the selected Employment. It can be false while HasOnLeaveEmployment is
            // true, for example when the leave employment is not the one chosen for the person's
            // company.
            get
            {
                return Employment.EmployeeStatusCode == "L";
            }
        }

        /// <summary>
        /// The org levels, location, job and project are always Pro types. The sample constructor
        /// creates them for every source type.
        /// </summary>
        public Pro.OrgLevel OrgLevel1 { get; set; }

        public Pro.OrgLevel OrgLevel2 { get; set; }

        public Pro.OrgLevel OrgLevel3 { get; set; }

        public Pro.OrgLevel OrgLevel4 { get; set; }

        public Ready.Custom Custom { get; set; }

        public Pro.Location Location { get; set; }

        public Pro.Job Job { get; set; }

        public Pro.Project Project { get; set; }

        /// <summary>
        /// Created by the sample constructor with one section per area and org levels numbered 1 to
        /// 4. The other constructors leave it null.
        /// </summary>
        public PlatformConfig.PlatformConfig PlatformConfig { get; set; }

        public ICompany Company { get; set; }

        /// <summary>
        /// Casts Company when SourceType is "pro". The sample constructor creates no company for
        /// "onboarding", and no onboarding-typed accessor exists.
        /// </summary>
        public Pro.Company ProCompany
        {
            get
            {
                if (SourceType == "pro")
                {
                    return (Pro.Company)Company;
                }
                else {
                    return null;
                }
            }
        }

        /// <summary>
        /// Same pattern as ProCompany, applied when SourceType is "ready".
        /// </summary>
        public Ready.Company ReadyCompany
        {
            get
            {
                if (SourceType == "ready")
                {
                    return (Ready.Company)Company;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// target system user account
        /// </summary>
        public List<IUser> Users { get; set; }

        /// <summary>
        /// returns true if User != null
        /// </summary>
        public bool HasUser
        {
            // Follows the User property, so it is false when Users is null or empty.
            get
            {
                if (User != null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Builds "DN, " for each user and then strips the outer whitespace and trailing commas.
        /// For example, users "A" and "B" give "A, B, ", then "A, B,", then "A, B". An empty list
        /// gives "" and a null list gives null.
        /// </summary>
        public string UsersDistinguishedNames
        {
            get
            {
                if (Users == null)
                {
                    return null;
                }

                var distinguishedNames = string.Empty;

                foreach (var user in Users)
                {
                    distinguishedNames += $"{user.distinguishedName}, ";
                }

                distinguishedNames = distinguishedNames.Trim().TrimEnd(',');
                return distinguishedNames;
            }
        }

        /// <summary>
        /// Only the first entry of Users counts as the employee's user. It is null when the list is
        /// null or empty.
        /// </summary>
        public IUser User
        {
            get
            {
                if (Users == null)
                {
                    return null;
                }

                return Users.FirstOrDefault();
            }
            // The setter ignores the assigned value and empties Users, so after any assignment,
            // including a non-null user, User reads null. Users must already exist or Clear
            // throws.
            set
            {
                // doing it this way for now since we only allow 1 user for the employee in the Employee object
                Users.Clear();
            }
        }

        /// <summary>
        /// Casts the current user when TargetType is "onprem" and throws if it holds another type.
        /// It returns null for other targets or when there is no user.
        /// </summary>
        public ADUser ADUser
        {
            get
            {
                if (TargetType == "onprem")
                {
                    return (ADUser)User;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Same pattern as ADUser, applied when TargetType is "entra".
        /// </summary>
        public EntraUser EntraUser
        {
            get
            {
                if (TargetType == "entra")
                {
                    return (EntraUser)User;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Setting this makes IsInsert true and gives it priority in DeltaUser and in the
        /// Insert/Update label of every change formatter.
        /// </summary>
        public IUser InsertUser { get; set; }

        /// <summary>
        /// Setting this makes IsUpdate true. DeltaUser only returns it when InsertUser is null.
        /// </summary>
        public IUser UpdateUser { get; set; }

        /// <summary>
        /// Returns the pending insert user when one exists and otherwise the update user. When both
        /// are set, the insert wins.
        /// </summary>
        public IUser DeltaUser
        {
            get
            {
                if (InsertUser != null)
                {
                    return InsertUser;
                }
                else if (UpdateUser != null)
                {
                    return UpdateUser;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// True if the employee record matched the filter
        /// </summary>
        public bool EmployeeFilterMatch
        {
            // Reads and writes the backing field, which starts as true.
            get
            {
                return employeeFilterMatch;
            }
            set
            {
                employeeFilterMatch = value;
            }
        }

        /// <summary>
        /// The sample constructor creates these three collections from EmployeeId for every source
        /// type, although their types come from the Pro and Onboarding sources.
        /// </summary>
        public Pro.AlternatePhoneCollection AlternatePhones { get; set; }

        public Pro.SecondaryJobCollection SecondaryJobs { get; set; }

        public Onboarding.ProvisioningItemCollection ProvisioningItems { get; set; }




        // Create the Employee
        public Employee(string sourceType, string targetType)
        {
            // Leaves Users, Person and Employments null. User and HasUser still work, but the
            // Person-based getters need Person assigned first. The sample constructor uses this
            // form for supervisors so that building one does not create another supervisor in
            // turn.
            SourceType = sourceType;

            TargetType = targetType;

            RawChanges = new List<Change>();
        }

        /// <summary>
        /// Same as the two-argument constructor, and also records the sync environment.
        /// </summary>
        public Employee(string sourceType, string targetType, int environmentId, string environmentName)
        {
            SourceType = sourceType;

            TargetType = targetType;

            EnvironmentId = environmentId;

            EnvironmentName = environmentName;

            RawChanges = new List<Change>();
        }

        // Create the Employee 
        // sourceType: pro, ready, onboarding
        // targetType: onprem, entra
        public Employee(string sourceType, string targetType, bool loadSampleEmployee)
        {
            // Any target other than "entra" gets an ADUser, so Users always holds exactly one
            // placeholder user. Person is created only for the three known source types, and any
            // other source leaves it null.
            SourceType = sourceType;

            TargetType = targetType;

            RawChanges = new List<Change>();

            Users = new List<IUser>();

            if (targetType == "entra")
            {
                Users.Add(new EntraUser(SourceType));
            }
            else
            {
                Users.Add(new ADUser(SourceType));
            }

            // Person
            if (sourceType == "pro")
            {
                Person = new Pro.Person();
            }
            else if (sourceType == "ready")
            {
                Person = new Ready.Person();
            }
            else if (sourceType == "onboarding")
            {
                Person = new Onboarding.Person();
            }

            // Employment
            Employments = new List<IEmployment>();

            // new employment to add to the list;
            IEmployment newEmployment = null;

            // sourceType must be "pro", "ready" or "onboarding". Otherwise newEmployment stays
            // null, and the supervisor setup below throws when it dereferences it.
            if (sourceType == "pro")
            {
                newEmployment = new Pro.Employment();
            }
            else if (sourceType == "ready")
            {
                newEmployment = new Ready.Employment();
            }
            else if (sourceType == "onboarding")
            {
                newEmployment = new Onboarding.Employment();
            }

            // supervisor
            if (newEmployment != null)
            {
                // The supervisor is a plain Employee built with the two-argument constructor, so
                // it has a change list but no users, person or employments until the lines below
                // add them.
                newEmployment.Supervisor = new Employee(SourceType, TargetType);
            }

            // Only pro and ready supervisors receive a Person. An onboarding supervisor keeps a
            // null Person, and LoadSampleData skips it.
            if (sourceType == "pro")
            {
                newEmployment.Supervisor.Person = new Pro.Person();
            } else if (sourceType == "ready")
            {
                newEmployment.Supervisor.Person = new Ready.Person();
            }

            // supervisor 
            if (newEmployment.Supervisor != null)
            {
                // The supervisor's own list receives one employment for pro and ready, so its
                // Employment resolves through the single-entry branch. For onboarding the list
                // stays empty and Employment gives null.
                newEmployment.Supervisor.Employments = new List<IEmployment>();
            }

            if (sourceType == "pro")
            {
                newEmployment.Supervisor.Employments.Add(new Pro.Employment());
            } else if (sourceType == "ready")
            {
                newEmployment.Supervisor.Employments.Add(new Ready.Employment());
            }

            // The employee ends up with exactly one employment, so Employment returns it directly
            // without applying the status rules.
            Employments.Add(newEmployment);

            // OrgLevel
            OrgLevel1 = new Pro.OrgLevel();
            OrgLevel2 = new Pro.OrgLevel();
            OrgLevel3 = new Pro.OrgLevel();
            OrgLevel4 = new Pro.OrgLevel();

            // Location
            Location = new Pro.Location();

            // Job
            Job = new Pro.Job();

            // Project
            Project = new Pro.Project();

            // These calls must come after Person is created because EmployeeId reads
            // Person.EmployeeId. They receive the ID Person holds at this point, before any sample
            // data is loaded.
            AlternatePhones = new Pro.AlternatePhoneCollection(EmployeeId);

            SecondaryJobs = new Pro.SecondaryJobCollection(EmployeeId);

            ProvisioningItems = new Onboarding.ProvisioningItemCollection(EmployeeId);


            // Company 

            if (sourceType == "pro")
            {
                // Company is only created for pro and ready, so an onboarding sample employee has
                // a null Company and LoadSampleData skips it.
                Company = new Pro.Company();
            }
            else if (sourceType == "ready")
            {
                Company = new Ready.Company();
            }

            // Custom
            Custom = new Ready.Custom();

            // Platform Config
            PlatformConfig = new PlatformConfig.PlatformConfig()
            {
                Person = new PlatformConfig.Person(),
                Employment = new PlatformConfig.Employment(),
                Employee = new PlatformConfig.Employee(),
                Job = new PlatformConfig.Job(),
                Location = new PlatformConfig.Location(),
                OrgLevel1 = new PlatformConfig.OrgLevel(1),
                OrgLevel2 = new PlatformConfig.OrgLevel(2),
                OrgLevel3 = new PlatformConfig.OrgLevel(3),
                OrgLevel4 = new PlatformConfig.OrgLevel(4),
                Address = new PlatformConfig.Address(),
                InternationalEmployee = new PlatformConfig.InternationalEmployee(),
            };

            // Runs last, after every part of the graph exists, so each non-null part gets sample
            // values.
            if (loadSampleEmployee)
            {
                LoadSampleData();
            }
        }
        /// <summary>
        /// Returns FullName, so it needs Person. ChangesToHTMLReport uses it as the display name.
        /// </summary>
        public override string ToString()
        {
            return FullName;
        }

        /// <summary>
        /// used when initializing a mock user to save memory
        /// this method should match the attribute mappings of all the architectures
        /// </summary>
        private void LoadSampleData()
        {
            // Person
            if (this.Person != null)
            {
                // Each part is filled separately because SetProps only touches the object it is
                // given and leaves nested objects unchanged.
                SetProps(this.Person);
            }

            // Employment
            if (this.Employment != null)
            {
                // Fills the employment selected by Employment, which for the sample graph is the
                // single entry in Employments.
                SetProps(this.Employment);
            }

            // Supervisor Person
            if (this.Employment.Supervisor.Person != null)
            {
                // Employment.Supervisor is dereferenced without a check, so this relies on the
                // constructor having built the supervisor. An onboarding supervisor has a null
                // Person and is skipped.
                SetProps(this.Employment.Supervisor.Person);
            }

            // Supervisor Employment
            if (this.Employment.Supervisor.Employment != null)
            {
                // The supervisor's Employment is null when its Employments list is empty, as for
                // onboarding, so this step is skipped in that case.
                SetProps(this.Employment.Supervisor.Employment);
            }

            // OrgLevel1
            // OrgLevel2
            // OrgLevel3
            // OrgLevel4
            if (OrgLevel1 != null)
            {
                SetProps(this.OrgLevel1);
            }

            if (OrgLevel2 != null)
            {
                SetProps(this.OrgLevel2);
            }
            if (OrgLevel3 != null)
            {
                SetProps(this.OrgLevel3);
            }
            if (OrgLevel4 != null)
            {
                SetProps(this.OrgLevel4);
            }

            // Location
            if (Location != null)
            {
                SetProps(this.Location);
            }

            // Job
            if (Job != null)
            {
                SetProps(this.Job);
            }

            // Project
            if (Project != null)
            {
                SetProps(this.Project);
            }

            // For the collections, only their own writable scalar properties are set. No items are
            // added to them.
            if (AlternatePhones != null)
            {
                SetProps(this.AlternatePhones);
            }

            if (Company != null)
            {
                SetProps(this.Company);
            }

            if (Custom != null)
            {
                SetProps(this.Custom);
            }

            if (SecondaryJobs != null)
            {
                SetProps(this.SecondaryJobs);
            }

            // Users is never null here because the sample constructor always creates it with one
            // placeholder user.
            foreach (var user in Users)
            {
                if (user != null)
                {
                    SetProps(user);
                }
            }   
        }

        /// <summary>
        /// Walks the public properties of the runtime type and assigns fixed sample values to the
        /// writable ones. Strings get one 36-character sample text, bools get false, ints and
        /// doubles get 0, and DateTime and DateTime? get the current local time. Properties of any
        /// other type, such as lists or nested objects, are left as they are.
        /// </summary>
        private void SetProps(object val)
        {
            foreach (var p in val.GetType().GetProperties())
            {
                if (p.PropertyType == typeof(string))
                {
                    if (p.CanWrite)
                    {
                        p.SetValue(val, "abcdefghijklmnopqrstuvwxyz1234567890");
                    }
                }

                if (p.PropertyType == typeof(bool))
                {
                    if (p.CanWrite)
                    {
                        p.SetValue(val, false);
                    }
                }

                if (p.PropertyType == typeof(double) || p.PropertyType == typeof(int))
                {
                    if (p.CanWrite)
                    {
                        p.SetValue(val, 0);
                    }
                }

                if (p.PropertyType == typeof(DateTime))
                {
                    if (p.CanWrite)
                    {
                        p.SetValue(val, DateTime.Now);
                    }
                }

                if (p.PropertyType == typeof(DateTime?))
                {
                    if (p.CanWrite)
                    {
                        p.SetValue(val, DateTime.Now);
                    }
                }
            }
        }

        /// <summary>
        /// Method to generate a random password of a specified length and with specific character sets.
        /// </summary>
        /// <param name="length">Total length of the password (4–20).</param>
        /// <param name="useLowercase">Include lowercase letters.</param>
        /// <param name="useUppercase">Include uppercase letters.</param>
        /// <param name="useNumbers">Include digits.</param>
        /// <param name="useSpecials">Include special characters.</param>
        /// <returns>Randomly generated password string.</returns>
        public string GenerateRandomPassword(
            int length,
            bool useLowercase,
            bool useUppercase,
            bool useNumbers,
            bool useSpecials)
        {
            // The pool grows with each selected set: 26 lowercase letters, 26 uppercase letters,
            // 10 digits and 29 specials, so selecting all four gives 91 characters. The pool is
            // checked for emptiness before the length range is checked.
            string charset = "";

            // Build character pool based on selected character types
            if (useLowercase) charset += "abcdefghijklmnopqrstuvwxyz";
            if (useUppercase) charset += "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            if (useNumbers) charset += "0123456789";
            if (useSpecials) charset += "!@#$%^&*()-_=+[]{}|;:'\",.<>/?";

            // Validate input: At least one option required
            if (charset.Length == 0)
                throw new ArgumentException("Select at least one option ");

            // Validate requested length range
            if (length > 20 || length < 4)
                throw new ArgumentException("Length does not fit the range");

            // Use cryptographically secure random number generator for password generation
            var bytes = new byte[length];

            // Draws exactly one random byte per output character, so the buffer length equals the
            // requested password length.
            using (var rng = new RNGCryptoServiceProvider())
                rng.GetBytes(bytes);  // Fill the buffer with random bytes

            // Generate password by using random byte to select chars from the combined character pool
            var result = new char[length];

            for (int i = 0; i < length; i++)
            {
                // Each byte is reduced modulo the pool size. For example, with digits only, a byte
                // of 203 gives 203 % 10 = 3 and selects '3'. Selected sets only widen the pool, so
                // a given password may contain no character from some of them.
                result[i] = charset[bytes[i] % charset.Length];
            }

            return new string(result);
        }

        /// <summary>
        /// This method creates a more complex password by concatenating the words.
        /// The advantage is that this password is not only more complex, but also easier to memorize.
        /// The length and amount of words can be set by the user as well as 
        /// the option to include uppercase, numbers, and special characters.
        /// </summary>
        /// <param name="wordCount">minimum amount of words to create the password (1-8)</param>
        /// <param name="maxLength">Maximum length of the password (50)</param>
        /// <param name="includeUpper">option to include uppercase characters (true or false)</param>
        /// <param name="includeNumbers">option to include numbers (true or false)</param>
        /// <param name="includeSpecial">option to include special characters (true or false)</param>
        /// <returns>a complex password string made up of several words</returns>
        public string GeneratePassphrase(
                    int wordCount,
                    int maxLength,
                    bool includeUpper = true,
                    bool includeNumbers = false,
                    bool includeSpecial = false
                    )
        {
            // The catch block rethrows the same exception with `throw;`, so callers see the
            // generator's original exception and stack trace unchanged.
            try
            {
                // The minimum length is fixed at 5, uppercase is applied only to first letters,
                // and any number is appended only at the end. The wordCount and maxLength
                // arguments are passed through as the minimum word count and maximum length.
                var options = new PassphraseGenerator.GeneratorOptions
                {
                    MinLength = 5,
                    MaxLength = maxLength,
                    MinWordCount = wordCount,
                    RequireUppercase = includeUpper,
                    UppercaseOnlyFirstLetters = true,
                    RequireNumber = includeNumbers,
                    AppendNumberToEndOnly = true,
                };

                if (includeSpecial)
                {
                    // Special characters are only required when includeSpecial is true. In that
                    // case the required set comes from PassphrasePolicy.BadChars.
                    options.RequiredSpecialChars = PassphrasePolicy.BadChars;
                }

                // The options object returned by ValidateOptions, not the one built above, is the
                // one passed to Generate.
                options = WellDunne.PassphraseGenerator.ValidateOptions(options);
                return WellDunne.PassphraseGenerator.Generate(options);
            }
            catch (Exception)
            {

                throw;
            }
        }

        public string GenerateReadablePassphrase(
            int wordCount,
            int maxLength,
            string separator = "-",
            bool titleCase = true,
            bool includeNumberSuffix = true,
            bool includeSpecialSuffix = true
            )
        {
            try
            {
                return "";
            }
            catch (Exception)
            {
                throw;
            }
        }
    }

}
