/*
 * Event handlers and helpers for the environment settings part of the Admin form, all working on
 * the shared Globals.Environment object. The Load methods bind rule lists from that object into
 * grids and toggle related panels. SaveEnvironment copies every control into the model, persists
 * it through StoreWriter, and then rebinds the grids and refreshes task info, state and title.
 * Other handlers add, delete and edit environments and mappings. The log page loads paged process
 * logs, and AllowLoggingRefresh plus a timer block reloads for ten seconds after each load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using RenreLin.ADService;
using RenreLin.Helpers;
using RenreLin.Logging;
using RenreLin.Models;
using RenreLin.ProcessLogging;
using RenreLin.Service;
using RenreLin.Store;
using Microsoft.Win32.TaskScheduler;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;
using Environment = System.Environment;
using Helper = RenreLin.Admin.Helpers.Helper;
using Message = Telerik.WinControls.RadMessageBox;
using RenreLin.Models.Source;
using DescPanel = Telerik.WinControls.UI.Docking;
using Telerik.WinControls.UI.Localization;
using RenreLin.EntraService;

namespace RenreLin.Admin
{
    public partial class Admin : RadForm
    {
        /// <summary>
        /// Builds the provisioning rule grid from the current environment's mappings, one row per
        /// rule, in a fixed order: auto provision, identity, logon name suffix, password, then two
        /// directory-only rules, then must-change-password.
        /// </summary>
        private void LoadProvisioningRules()
        {
            List<Mapping> mappings = [];

            Mapping mapping = Globals.Environment.GetAutoProvisionMapping();
            mappings.Add(mapping);

            mapping = Globals.Environment.GetIdentityMapping();
            mappings.Add(mapping);

            mapping = Globals.Environment.GetUserLogonNameSuffixMapping();
            mappings.Add(mapping);

            mapping = Globals.Environment.GetPasswordMapping();
            mappings.Add(mapping);

            // The password-never-expires and account-type rows exist only for non-"entra" targets,
            // so an "entra" environment shows five rows instead of seven.
            if (Globals.Environment.TargetType != "entra")
            {
                mapping = Globals.Environment.GetPasswordNeverExpiresMapping();
                mappings.Add(mapping);

                mapping = Globals.Environment.GetAccountTypeMapping();
                mappings.Add(mapping);
            }

            mapping = Globals.Environment.GetUserMustChangePasswordMapping();
            mappings.Add(mapping);

            // Replacing the DataSource rebinds the grid to a fresh list, so rows from a previously
            // loaded environment do not linger.
            ProvisionRulesBindingSource.DataSource = mappings;
        }

        /// <summary>
        /// The grid always holds exactly one row, the employee filter mapping, wrapped in a list
        /// because the binding source needs a collection.
        /// </summary>
        private void LoadEmployeeFilterRule()
        {
            List<Mapping> mappings = [];
            var mapping = Globals.Environment.GetEmployeeFilterMapping();
            mappings.Add(mapping);
            EmployeeFilterRuleBindingSource.DataSource = mappings;

            // The checkbox follows the stored expression: an empty expression means filtering is
            // off, and any text turns it on.
            UseEmployeeFilter.Value = mapping.Expression != string.Empty;
            SetPreviewFilter(mapping);
        }

        /// <summary>
        /// Shows the filter preview panel with the expression when there is one, and hides and
        /// blanks it otherwise. SaveEnvironment calls it again after a cleared filter so the
        /// preview matches what is saved.
        /// </summary>
        private void SetPreviewFilter(Mapping mapping)
        {
            if (mapping.Expression != string.Empty)
            {
                FilterPanel.Visible = true;
                Filter.Text = mapping.Expression;
            }
            else
            {
                FilterPanel.Visible = false;
                Filter.Text = string.Empty;
            }
        }

        /// <summary>
        /// Binds the identity match expression list directly, so edits made through the grid change
        /// the mapping's own list.
        /// </summary>
        private void LoadIdentityMatchRule()
        {
            Mapping mapping = Globals.Environment.GetIdentityMatchMapping();
            IdentityMatchRuleBindingSource.DataSource = mapping.IdentityMatchExpressions;
            IdentityMatchExpressionsGridView.MasterTemplate.Refresh();

            // With no expressions, the grid is hidden and the three explanatory labels are shown
            // in its place. The else branch restores the opposite state, so reloading after adding
            // expressions brings the grid back.
            if (Globals.Environment.GetIdentityMatchMapping().IdentityMatchExpressions.Count == 0)
            {
                IdentityMatchExpressionsGridView.Visible = false;
                IdentityMatchMissingMessage.Visible = IdentityMatchMissingMessage2.Visible = IdentityMatchMissingMessage3.Visible = true;
            }
            else
            {
                IdentityMatchExpressionsGridView.Visible = true;
                IdentityMatchMissingMessage.Visible = IdentityMatchMissingMessage2.Visible = IdentityMatchMissingMessage3.Visible = false;
            }
        }

        /// <summary>
        /// Copies the form into Globals.Environment, saves it, and refreshes dependent views. The
        /// save result is returned unchanged; Save_Click reads 1 as success, 2 as saved without the
        /// scheduler task, and anything else as failure.
        /// </summary>
        private int SaveEnvironment()
        {
            Globals.Environment.Description = Description.Text;
            Globals.Environment.Enabled = Enabled.Value;

            // The warning appears only when the environment was not enabled at load time and is
            // now being enabled with the auto-provision expression set to "true". Answering No
            // turns both the model flag and the checkbox back off before anything is saved.
            if (!InitialEnabled)
            {
                if (Globals.Environment.Enabled && Globals.Environment.GetUseAutoProvisionMapping().Expression == "true")
                {
                    EnableEnvironmentWarning frmEnableEnvironmentWarning = new EnableEnvironmentWarning();
                    if (frmEnableEnvironmentWarning.ShowDialog(this) == DialogResult.No)
                    {
                        Globals.Environment.Enabled = Enabled.Value = false;
                    }
                }
            }

            // With no logging mode chosen, the first list entry is selected so the following
            // SelectedValue has a value to convert to text.
            if (this.LoggingMode.SelectedValue == null)
                this.LoggingMode.SelectedIndex = 0;

            Globals.Environment.LoggingMode = this.LoggingMode.SelectedValue.ToString();

            // SourceInfo is created on demand because the sync and API settings below write into
            // it.
            if (Globals.Environment.SourceInfo == null)
                Globals.Environment.SourceInfo = new SourceInfo();

            // A full sync stores 10000 lookback days, and change-only sync stores the spinner
            // value. If neither radio button is checked, the stored value is left as it was.
            if (SyncTypeFull.IsChecked)
            {
                Globals.Environment.SourceInfo.SourceFilter.LookbackDays = 10000;
            }
            else if (SyncTypeChanges.IsChecked)
            {
                Globals.Environment.SourceInfo.SourceFilter.LookbackDays = (int) LookbackDays.Value;
            }

            // Only the block matching SourceType copies its API fields. Fields for the other
            // source types are left untouched in SourceInfo.
            if (Globals.Environment.SourceType == "pro")
            {
                //API Config
                Globals.Environment.SourceInfo.Host = APIInfoHost.Text;
                Globals.Environment.SourceInfo.UserName = APIInfoUserName.Text;
                Globals.Environment.SourceInfo.Password = APIInfoPassword.Text;
                Globals.Environment.SourceInfo.ClientAccessKey = APIInfoClientAccessKey.Text;
                Globals.Environment.SourceInfo.UserAccessKey = APIInfoUserAccessKey.Text;
                Globals.Environment.SourceInfo.IncludeUserDefinedFields = APIInfoIncludeUserDefinedFields.Value;
                Globals.Environment.SourceInfo.IncludePlatformConfigFields = APIInfoIncludePlatformConfigFields.Value;
            }
            else if (Globals.Environment.SourceType == "ready")
            {
                //API Config
                Globals.Environment.SourceInfo.Host = APIInfoReadyHost.Text;
                Globals.Environment.SourceInfo.UserName = APIInfoReadyUserName.Text;
                Globals.Environment.SourceInfo.Password = APIInfoReadyPassword.Text;
                // For the "ready" source, the shared ClientAccessKey and UserAccessKey fields hold
                // the company and app key text, and the saved report system id goes into
                // SourceFilter.CompanyId.
                Globals.Environment.SourceInfo.ClientAccessKey = APIInfoReadyCompany.Text;
                Globals.Environment.SourceInfo.UserAccessKey = APIInfoReadyAppKey.Text;
                Globals.Environment.SourceInfo.SourceFilter.CompanyId = APIInfoReadySavedReportSystemId.Text;
            }
            else if (Globals.Environment.SourceType == "onboarding")
            {
                //Onboarding API Config
                Globals.Environment.SourceInfo.Host = APIInfoOnboardingHost.Text;
                Globals.Environment.SourceInfo.ClientID = APIInfoOnboardingClientID.Text;
                Globals.Environment.SourceInfo.ClientSecret = APIInfoOnboardingClientSecret.Text;
                Globals.Environment.SourceInfo.Tenant = APIInfoOnboardingTenant.Text;
                // The identity host is chosen by checking, in order, whether the selected item's
                // text contains each known host name. The first match wins, and text matching none
                // gets the same host as the first branch.
                if (APIInfoOnboardingIdentityHost.SelectedItem.Text.Contains("signin.ultipro.com"))
                {
                    Globals.Environment.SourceInfo.IdentityHost = "https://signin.ultipro.com";
                }
                else if (APIInfoOnboardingIdentityHost.SelectedItem.Text.Contains("signin.ultipro.ca"))
                {
                    Globals.Environment.SourceInfo.IdentityHost = "https://signin.ultipro.ca";
                }
                else if (APIInfoOnboardingIdentityHost.SelectedItem.Text.Contains("signin.talmenex.net"))
                {
                    Globals.Environment.SourceInfo.IdentityHost = "https://signin.talmenex.net";
                }
                else if (APIInfoOnboardingIdentityHost.SelectedItem.Text.Contains("signin-test.ultipro.com"))
                {
                    Globals.Environment.SourceInfo.IdentityHost = "https://signin-test.ultipro.com";
                }
                else if (APIInfoOnboardingIdentityHost.SelectedItem.Text.Contains("signin-test.ultipro.ca"))
                {
                    Globals.Environment.SourceInfo.IdentityHost = "https://signin-test.ultipro.ca";
                }
                else
                {
                    Globals.Environment.SourceInfo.IdentityHost = "https://signin.ultipro.com";
                }

                // The paging value is stored only when the checkbox is on and an environment entry
                // is selected, and its value is cast to int. In every other case UsePaging is
                // reset to 0.
                if (IncludeTALMENEXProValues.Value && IncludeTALMENEXProValuesEnvironment.SelectedValue != null)
                {
                    Globals.Environment.SourceInfo.UsePaging = (int)IncludeTALMENEXProValuesEnvironment.SelectedValue;
                }
                else
                {
                    Globals.Environment.SourceInfo.UsePaging = 0;
                }
            }

            // The "entra" target stores host, tenant, client id and secret, with the host text
            // kept in the shared Domain field. Any other target type stores the directory
            // credentials and global catalog settings instead.
            if (Globals.Environment.TargetType == "entra")
            {
                // Entra Connection
                Globals.Environment.TargetInfo.Domain = EntraConnectionHost.Text;
                Globals.Environment.TargetInfo.EntraTenantID = EntraConnectionTenantID.Text;
                Globals.Environment.TargetInfo.EntraClientID = EntraConnectionClientID.Text;
                Globals.Environment.TargetInfo.EntraClientSecret = EntraConnectionClientSecret.Text;
            }
            else
            {
                //AD Connection
                Globals.Environment.TargetInfo.Domain = ADInfoDomain.Text;
                Globals.Environment.TargetInfo.UserName = ADInfoUserName.Text;
                Globals.Environment.TargetInfo.Password = ADInfoPassword.Text;
                Globals.Environment.TargetInfo.UseSSL = ADInfoUseSSL.Value;
                Globals.Environment.TargetInfo.UseGC = ADInfoUseGC.Value;
                Globals.Environment.TargetInfo.SetGC = ADInfoSetGC.Value;
                Globals.Environment.TargetInfo.GCDomain = ADInfoGCDomain.Text;
                Globals.Environment.TargetInfo.GCUserName = ADInfoGCUserName.Text;
                Globals.Environment.TargetInfo.GCPassword = ADInfoGCPassword.Text;
            }

            //Schedule
            int RepetitionInterval = 0;
            // The schedule item's value is parsed as an integer interval. With no item selected
            // the interval stays 0, and a value that is not numeric makes int.Parse throw.
            if (Schedule.SelectedItem != null)
            {
                RepetitionInterval = int.Parse(Schedule.SelectedItem.Value.ToString());
            }

            // A missing Schedule is created first. The interval is then assigned either way, so an
            // existing schedule also picks up the new value.
            if (Globals.Environment.Schedule == null)
            {
                Globals.Environment.Schedule = new Schedule(RepetitionInterval);
            }

            Globals.Environment.Schedule.RepetitionInterval = RepetitionInterval;
            Globals.Environment.UseAutoProvision = UseAutoProvision.Value;
            SaveOptions();

            // Turning the filter checkbox off clears the stored expression before the save, so the
            // environment is written with no filter and the preview panel is hidden.
            if (UseEmployeeFilter.Value == false)
            {
                Globals.Environment.GetEmployeeFilterMapping().Expression = string.Empty;
            }

            SetPreviewFilter(Globals.Environment.GetEmployeeFilterMapping());

            // Persistence happens only after every control value has been copied in, so the whole
            // form state is written in one update.
            int updateEnvironment = StoreWriter.UpdateEnvironment(Globals.Environment);

            // The field and group grids are rebound from the saved environment so they show the
            // mappings as stored.
            FieldMappingsBindingSource.DataSource = Globals.Environment.GetFieldMappings();
            FieldMappingsGridView.MasterTemplate.Refresh();

            GroupMappingsBindingSource.DataSource = Globals.Environment.GetGroupMappings();
            GroupMappingsGridView.MasterTemplate.Refresh();

            LoadTaskInfo(false);

            UpdateEnvironmentState();

            // The environment list is reloaded, with the saved environment reselected, only when
            // the description differs from CurrentEnvironmentDescription, so a rename shows up in
            // the list.
            if (CurrentEnvironmentDescription != Globals.Environment.Description)
                LoadEnvironments(Globals.Environment.Id);

            SetTitle();

            return updateEnvironment;
        }

        /// <summary>
        /// Does nothing until an environment has been loaded into Globals.Environment. Otherwise it
        /// starts loading the environment whose id is the selected item's value.
        /// </summary>
        private void EnvironmentList_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            if (Globals.Environment == null)
            {
                return;
            }

            if (EnvironmentList.SelectedItem != null)
            {
                LoadEnvironmentAsync((int)EnvironmentList.SelectedItem.Value);
            }

            // The validation waiting bar is stopped whenever an environment is present, even when
            // no list item is selected.
            ProcessValidationWaitingBar.StopWaiting();
        }

        /// <summary>
        /// Updates the sync controls and writes the lookback days into the model right away, before
        /// any save.
        /// </summary>
        private void SetSyncType()
        {
            // Every sync-type control is visible only for the "pro" source type. For any other
            // type they are hidden and the model is not touched.
            SyncTypeLabel.Visible = SyncTypeFull.Visible = SyncTypeChanges.Visible = LookbackDays.Visible = SyncTypeChangesOnlyLabel2.Visible = SyncTypeFullLabel.Visible = SyncTypeChangesOnlyLabel1.Visible = GeneralLookbackDaysQuickTip.Visible = Globals.Environment.SourceType == "pro";

            if (Globals.Environment.SourceType == "pro")
            {
                if (SyncTypeFull.IsChecked)
                {
                    SyncTypeFullLabel.Visible = true;
                    LookbackDays.Visible = SyncTypeChangesOnlyLabel1.Visible = false;
                    SyncTypeChangesOnlyLabel2.Visible = false;
                    Globals.Environment.SourceInfo.SourceFilter.LookbackDays = 10000;
                }
                else if (SyncTypeChanges.IsChecked)
                {
                    SyncTypeFullLabel.Visible = false;
                    LookbackDays.Visible = SyncTypeChangesOnlyLabel1.Visible = true;
                    SyncTypeChangesOnlyLabel2.Visible = true;
                    // The value 10000 is what full sync stores. Switching to change-only sync
                    // replaces it with 7, so the spinner does not carry the full-sync value over.
                    if (LookbackDays.Value == 10000)
                    {
                        LookbackDays.Value = 7;
                    }
                    Globals.Environment.SourceInfo.SourceFilter.LookbackDays = (int)LookbackDays.Value;
                }
            }
            SetTitle();
        }

        private void SyncTypeFull_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            SetSyncType();
        }

        private void SyncTypeChanges_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            SetSyncType();
        }

        /// <summary>
        /// A blank or whitespace-only name stops the save before SaveEnvironment runs, so nothing
        /// is written.
        /// </summary>
        private void Save_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(Description.Text))
            {
                MessageBox.Show(this, "The environment name is required.", "Environment Name is Required", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            int result = SaveEnvironment();

            // Result 2 still counts as a save, and the user is only offered help about the missing
            // scheduler task.
            if (result == 1)
            {
                MessageBox.Show(this, "The environment was saved successfully.");
            }
            else if (result == 2)
            {
                if (MessageBox.Show(this,
                        "The environment was saved successfully, but the required Task Scheduler task could not be created. \n\n Do you want to learn more about this issue?",
                        "Learn More?", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Stop) == DialogResult.Yes)
                {
                    Process.Start("https://support.example/t/the-environment-was-saved-successfully-but-the-required-task-in-task-scheduler-could-not-be-created/57");
                }
            }
            else
            {
                MessageBox.Show(this, "An error occurred while trying to save the environment.");
            }
        }

        /// <summary>
        /// The "pro" and "onprem" defaults are replaced by the dialog's choices on OK. Cancelling
        /// returns without opening the second dialog.
        /// </summary>
        private void NewEnvironment_Click(object sender, EventArgs e)
        {
            string sourceType = "pro";
            string targetType = "onprem";
            var selectSourceTarget = new SelectSourceTarget();
            if (selectSourceTarget.ShowDialog() == DialogResult.OK)
            {
                sourceType = selectSourceTarget.SourceType;
                targetType = selectSourceTarget.TargetType;
            }
            else
            {
                return;
            }

            var newEnvironment = new NewEnvironment(sourceType, targetType);
            if (newEnvironment.ShowDialog() == DialogResult.OK)
            {
                RenreLin.Models.Environment environment = null;

                try
                {
                    // Source and target types are set on the new environment before the insert, so
                    // the stored record matches the first dialog's choices.
                    newEnvironment.Environment.SourceType = sourceType;
                    newEnvironment.Environment.TargetType = targetType;
                    environment = StoreWriter.InsertEnvironment(newEnvironment.Environment);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, "An error occurred while trying to save the environment. " + ex.Message);
                    return;
                }

                // The insert can fail by throwing or by returning null. Both cases report an
                // error, and only a non-null result reloads the list with the new environment
                // selected.
                if (environment != null)
                {
                    LoadEnvironments(environment.Id);
                    MessageBox.Show(this, "The environment was added successfully");
                }
                else
                {
                    MessageBox.Show(this, "An error occurred while trying to save the environment");
                }
            }
        }

        /// <summary>
        /// Deletion happens only after the confirmation dialog returns OK for the current
        /// environment.
        /// </summary>
        private void DeleteEnvironment_Click(object sender, EventArgs e)
        {
            var confirmDeleteEnvironment = new ConfirmDeleteEnvironment(Globals.Environment);
            if (confirmDeleteEnvironment.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The config backup must succeed first. If it throws, the method returns
                    // before anything is deleted.
                    StoreWriter.BackupConfig();
                }
                catch (Exception)
                {
                    MessageBox.Show(this, "An error occurred while trying to backup the config before deleting the environment");
                    return;
                }

                try
                {
                    // The environment is removed first and its notification messages second. If
                    // either call throws, the error is shown and the remaining step is skipped.
                    StoreWriter.DeleteEnvironment(Globals.Environment.Id);
                    var notificationStore = new NotificationStore();
                    notificationStore.DeleteMessagesByEnvironment(Globals.Environment.Id);
                }
                catch (Exception)
                {
                    MessageBox.Show(this, "An error occurred while trying to delete the environment");
                }

                // The list is reloaded in every case after confirmation, even after a failed
                // delete, using the id returned by GetCurrentEnvironment.
                LoadEnvironments(GetCurrentEnvironment());
            }
        }

        /// <summary>
        /// With unsaved changes, the user chooses among save-and-close, close-without-saving and
        /// cancel. Cancel leaves the form open.
        /// </summary>
        private void Exit_Click(object sender, EventArgs e)
        {
            if (Globals.Environment.HasChanges)
            {
                switch (MessageBox.Show(this, "You have unsaved changes. Do you want to save them before exiting?", "Save Changes", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                {
                    case DialogResult.Cancel:
                        break;
                    case DialogResult.Yes:
                        // The form closes after SaveEnvironment whatever the save result was.
                        SaveEnvironment();
                        this.Close();
                        break;
                    case DialogResult.No:
                        this.Close();
                        break;
                }
            }
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// Logs load when the logs page opens, and schedule summary and task info load when the
        /// schedule page opens. TaskTimer runs only while the schedule page is showing.
        /// </summary>
        private void EnvironmentPageView_SelectedPageChanged(object sender, EventArgs e)
        {
            if (EnvironmentPageView.SelectedPage.Name == "LogsPage")
            {
                LoadProcesses();
                TaskTimer.Enabled = false;
            }
            else if (EnvironmentPageView.SelectedPage.Name == "SchedulePage")
            {
                LoadSummaryInfo();
                LoadTaskInfo(false);
                TaskTimer.Enabled = true;
            }
            else
            {
                TaskTimer.Enabled = false;
            }
        }

        /// <summary>
        /// Reloads only when AllowLoggingRefresh is true. After each attempt, successful or not,
        /// reloading is blocked again for ten seconds.
        /// </summary>
        private void LoadProcesses()
        {
            if (AllowLoggingRefresh)
            {
                try
                {
                    var processReader = new ProcessReader(Globals.Environment);
                    // A new paging helper is built on each load, taking its total page count from
                    // the process reader and starting at page 1.
                    ProcessLogsPagingHelper = new PagingHelper {
                        PageInfo = ProcessLogsPageInfo,
                        PreviousButton = ProcessLogsPreviousPage,
                        NextButton = ProcessLogsNextPage,
                        TotalPages = processReader.GetProcessesByEnvironmentIdPageCount(Globals.Environment.Id),
                        CurrentPageNo = 1
                    };
                    LoadProcessLogs(ProcessLogsPagingHelper.CurrentPageNo);
                }
                catch (Exception ex)
                {
                    // If loading fails, the logs page is disabled and the exception message is
                    // shown.
                    EnvironmentPageView.Pages["LogsPage"].Enabled = false;
                    MessageBox.Show(this, ex.Message, "Logs Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                SuspendProcessLogRefresh();
            }
        }

        /// <summary>
        /// After confirmation, clears both the process files and the store log for the current
        /// environment.
        /// </summary>
        private void ClearEnvironmentLog_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, "Are you sure that you want to clear the log?", "Clear Log", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                var storelogger = new StoreLogger(Globals.Environment.Id);
                ProcessLogger.EnvironmentId = Globals.Environment.Id;

                // The && means the store log is cleared only if clearing the process files
                // returned true. Either call returning false reports a failure.
                if (ProcessLogger.ClearProcessFiles() && storelogger.ClearLogFile())
                {
                    // Setting the flag first lets the reload run even inside the ten-second block,
                    // so the emptied log shows at once.
                    AllowLoggingRefresh = true;
                    LoadProcesses();
                    MessageBox.Show(this, "The log was cleared successfully", "Log Cleared");
                }
                else
                {
                    MessageBox.Show(this, "An error occurred while trying to clear te log", "Clearing Log Failed");
                }
            }
        }

        private void Refresh_Click(object sender, EventArgs e)
        {
            LoadProcesses();
        }

        /// <summary>
        /// Sets a 10000 ms interval and clears AllowLoggingRefresh. Reloads are refused until
        /// timer_Tick sets it back.
        /// </summary>
        private void SuspendProcessLogRefresh()
        {
            this.timer.Interval = 10000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            timer.Start();
            AllowLoggingRefresh = false;
        }

        /// <summary>
        /// Re-enables log reloading and stops the timer, so the block lasts one interval.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            AllowLoggingRefresh = true;
            this.timer.Stop();
        }

        /// <summary>
        /// The identity expressions are replaced only when the dialog returns OK. Cancelling leaves
        /// the mapping as it was.
        /// </summary>
        private void SetMapIdentity()
        {
            Mapping identityMapping = Globals.Environment.GetIdentityMapping();
            var identity = new IdentityMapping(identityMapping);
            if (identity.ShowDialog(this) == DialogResult.OK)
            {
                identityMapping.Identities = identity.IdentityExpressions;
            }
        }

        /// <summary>
        /// Rows with no bound item, such as an empty new row, are ignored.
        /// </summary>
        private void FieldMappingsGridView_CellDoubleClick(object sender, GridViewCellEventArgs e)
        {
            if (e.Row.DataBoundItem == null)
            {
                return;
            }

            // The mapping is read from the grid's current cell rather than from the event row.
            Mapping mapping = (Mapping)((GridCellElement)FieldMappingsGridView.CurrentCell).RowInfo.DataBoundItem;
            // The Identity mapping uses its own dialog, and every other field mapping goes through
            // Helper.ChangeMapping. Both paths refresh the grid and title afterward.
            if (mapping.Name == "Identity")
            {
                SetMapIdentity();
            }
            else
            {
                Helper.ChangeMapping(mapping, this);
            }

            FieldMappingsGridView.MasterTemplate.Refresh();
            SetTitle();
        }

        private void GroupMappingsGridView_CellDoubleClick(object sender, GridViewCellEventArgs e)
        {
            if (e.Row.DataBoundItem == null)
            {
                return;
            }

            Mapping mapping = (Mapping)((GridCellElement)GroupMappingsGridView.CurrentCell).RowInfo.DataBoundItem;

            // For "onprem" targets, a group mapping whose GroupId still equals its distinguished
            // name is converted before editing. The group entry's binary objectSid is read at
            // offset 0 and stored as its string SID.
            if (mapping.IsGroup)
            {
                //Fix for converting existing mappings from DN to objectSid
                if (Globals.Environment.TargetType == "onprem")
                {
                    try
                    {
                        // Once GroupId holds the SID, it no longer equals the distinguished name,
                        // so each mapping is converted at most once. If the lookup throws, the
                        // mapping keeps its old id and editing still proceeds.
                        if (mapping.GroupId == mapping.GroupDistinguishedName)
                        {
                            var entry = GroupHelper.GetGroupDirectoryEntry(Globals.Environment.TargetInfo, mapping.GroupDistinguishedName, null);
                            if (entry != null)
                            {
                                var sid = new System.Security.Principal.SecurityIdentifier((byte[])entry.Properties["objectSid"][0], 0).ToString();
                                mapping.GroupId = sid;
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            Helper.ChangeMapping(mapping, this);
            GroupMappingsGridView.MasterTemplate.Refresh();
            SetTitle();
        }

        /// <summary>
        /// A mapping is added only when the dialog returns OK with a non-empty name.
        /// </summary>
        private void AddFieldMapping_Click(object sender, EventArgs e)
        {
            var addMapping = new AddMapping(Globals.Environment.GetFieldMappings());
            if (addMapping.ShowDialog(this) == DialogResult.OK && !string.IsNullOrEmpty(addMapping.MappingName))
            {
                // The mapping is built with the environment's source and target types, and
                // SetDefaultExpression is applied after construction.
                var mapping = new Mapping(Globals.Environment.SourceType, Globals.Environment.TargetType, addMapping.MappingName, addMapping.LDAPAttribute, addMapping.DefaultExpression);

                mapping.SetDefaultExpression();

                // Custom attributes also record the data type text and the multi-valued flag
                // chosen in the dialog.
                if (addMapping.IsCustom)
                {
                    mapping.IsCustom = true;
                    mapping.CustomDataType = addMapping.CustomAttributeDataType.SelectedItem.Text;
                    mapping.CustomIsMultiValued = addMapping.CustomAttributeIsMultiValued.Value;
                }

                // The mapping goes into the full Mappings list, and the grid is rebound from
                // GetFieldMappings so the new row appears.
                Globals.Environment.Mappings.Add(mapping);
                FieldMappingsBindingSource.DataSource = Globals.Environment.GetFieldMappings();
                FieldMappingsGridView.MasterTemplate.Refresh();
                // Selects the first row whose first cell contains the new mapping's name and makes
                // it current, then stops searching.
                foreach (var row in FieldMappingsGridView.Rows)
                {
                    if (row.Cells[0].Value.ToString().Contains(mapping.Name))
                    {
                        row.IsSelected = true;
                        row.IsCurrent = true;
                        break;
                    }
                }
            }
            SetTitle();
        }

        /// <summary>
        /// Does nothing when no cell is current, because the mapping to remove is taken from the
        /// current cell's row.
        /// </summary>
        private void RemoveFieldMapping_Click(object sender, EventArgs e)
        {
            if (FieldMappingsGridView.CurrentCell == null)
            {
                return;
            }

            Mapping mapping = (Mapping)((GridCellElement)FieldMappingsGridView.CurrentCell).RowInfo.DataBoundItem;

            if (MessageBox.Show(this, "Are you sure that you want to remove the " + mapping.Name + " mapping?", "Remove " + mapping.Name + " Mapping", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The required check runs after the user confirms, so a required mapping still
                // prompts first and then shows a warning instead of being removed.
                if (mapping.Required)
                {
                    MessageBox.Show(this, mapping.Name + " is required and can't be removed", "Required Mapping", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    var removeName = mapping.Name;
                    Globals.Environment.Mappings.Remove(mapping);

                    //Remove any references to possible SoT mappings in Eval Exp fields
                    try
                    {
                        // After the mapping itself is removed, any related source-of-truth and
                        // source-of-truth value mappings found by the removed name are also
                        // dropped. Errors during these lookups are ignored, so the main removal
                        // stands.
                        Mapping sourceOfTruthMapping = Globals.Environment.GetSourceOfTruthMapping(removeName);
                        if (sourceOfTruthMapping != null)
                            Globals.Environment.Mappings.Remove(sourceOfTruthMapping);

                        Mapping sourceOfTruthValueMapping = Globals.Environment.GetSourceOfTruthValueMapping(removeName);
                        if (sourceOfTruthValueMapping != null)
                            Globals.Environment.Mappings.Remove(sourceOfTruthValueMapping);
                    }
                    catch (Exception)
                    {
                    }
                }

                // The grid is rebound whenever the user answered Yes, including when a required
                // mapping was not removed.
                FieldMappingsBindingSource.DataSource = Globals.Environment.GetFieldMappings();
            }

            SetTitle();
        }
    }
}
