/*
 * Handles the admin form's events for group mappings, help pages, quick tips, the scheduled sync
 * task, notification messages and preview runs, all working on the shared Globals.Environment.
 * Group mappings are picked through an Entra or Active Directory selector chosen by the
 * environment's target type, added to the shared Mappings list, and the grid is rebound from
 * GetGroupMappings. Task handlers look up the Windows scheduled task by environment id through
 * TaskSchedulerService, then refresh the schedule page through LoadTaskInfo, which a timer also
 * calls. A preview saves pending changes, runs GraphService in validate-only mode with a
 * cancellation token kept on the form, and binds the messages it returns, while
 * DataBindingComplete handlers set row icons after each rebind.
 */
using RenreLin.Graph;
using RenreLin.Models;
using RenreLin.Store;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Export;
using RenreLin.Admin.QuickTips;
using RenreLin.Admin.AD;
using RenreLin.Admin.Entra;
using Microsoft.Win32.TaskScheduler;
using RenreLin.TALMENEXService.Pro;
using RenreLin.ProcessLogging;
using RenreLin.Service;
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Linq;
using RenreLin.ADService;
using System.Collections.Generic;
using RenreLin.TALMENEXService.Ready;
using RenreLin.TALMENEXService.Onboarding;
using System.Threading;
using Helper = RenreLin.Admin.Helpers.Helper;

namespace RenreLin.Admin
{
    public partial class Admin : Telerik.WinControls.UI.RadForm
    {
        /// <summary>
        /// Lets the user pick a group and adds it as a group mapping. Both selectors are given the
        /// current group mappings. If the selector is cancelled, selectedGroup stays null and
        /// nothing is added, but the title is still refreshed at the end.
        /// </summary>
        private async void AddGroupMapping_ClickAsync(object sender, EventArgs e)
        {
            RenreLin.Models.Target.Group selectedGroup = null;

            if (Globals.Environment.TargetType == "entra")
            {
                RenreLin.Admin.Entra.GroupSelector createNew = new(Globals.Environment.GetGroupMappings());
                RenreLin.EntraService.EntraReaderService reader = new(Globals.Environment);
                // The ping runs after the selector is built but before it is shown, so an Error
                // ping result stops here with a message and the dialog never opens.
                var pingResult = await reader.PingAsync();

                if (pingResult.Result == Models.PingResultTypes.Error)
                {
                    System.Windows.Forms.MessageBox.Show(this, "There is an issue with the Entra connection. Please check your Entra connection setup.", "Unable to connect to Entra", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (createNew.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    selectedGroup = createNew.SelectedGroup;
                }
            }
            else
            {
                RenreLin.Admin.AD.GroupSelector createNew = new(Globals.Environment.GetGroupMappings());
                // On the Active Directory path the selector's own connection check decides; an
                // invalid connection returns without showing the dialog, and no message is shown
                // here.
                if (createNew.TargetConnectionIsValid == false)
                {
                    return;
                }
                if (createNew.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    selectedGroup = createNew.SelectedGroup;
                }
            }

            if (selectedGroup != null)
            {
                string groupName = selectedGroup.Name;

                // The rule defaults to "false" and the two special group names replace it per
                // source type. Example: source "ready" with "Remove from All Groups" gets the
                // Terminated status rule. "Ignore Group Mappings" gets an empty rule for pro,
                // ready and onboarding. Any other group, or a source type outside those three,
                // keeps "false".
                string rule = "false";
                if (groupName == "Remove from All Groups" && Globals.Environment.SourceType == "pro")
                {
                    rule = "Employment.EmployeeStatusCode == \"T\"";
                }
                else if (groupName == "Remove from All Groups" && Globals.Environment.SourceType == "ready")
                {
                    rule = "Employment.EmployeeStatus == \"Terminated\"";
                }
                else if (groupName == "Remove from All Groups" && Globals.Environment.SourceType == "onboarding")
                {
                    rule = "Employment.OnboardingStatus == \"Canceled\"";
                }

                if (groupName == "Ignore Group Mappings" && Globals.Environment.SourceType == "pro")
                {
                    rule = "";
                }
                else if (groupName == "Ignore Group Mappings" && Globals.Environment.SourceType == "ready")
                {
                    rule = "";
                }
                else if (groupName == "Ignore Group Mappings" && Globals.Environment.SourceType == "onboarding")
                {
                    rule = "";
                }

                // The mapping carries the selected group's id, distinguished name and add-only
                // flag; a null group name becomes an empty mapping name.
                var mapping = new RenreLin.Models.Mapping(Globals.Environment.SourceType, Globals.Environment.TargetType, selectedGroup.Name ?? "", "Group", rule)
                {
                    GroupId = selectedGroup.GroupId,
                    GroupDistinguishedName = selectedGroup.DistinguishedName,
                    GroupAddOnly = selectedGroup.AddOnly
                };

                // The mapping is added to the shared list, then the grid is rebound from
                // GetGroupMappings so it shows the new entry.
                Globals.Environment.Mappings.Add(mapping);
                this.GroupMappingsBindingSource.DataSource = Globals.Environment.GetGroupMappings();
                this.GroupMappingsGridView.MasterTemplate.Refresh();
                // The first row whose first cell text contains the new mapping's name is made
                // selected and current, and the loop stops there.
                foreach (GridViewRowInfo row in GroupMappingsGridView.Rows)
                {
                    if (row.Cells[0].Value.ToString().Contains(mapping.Name))
                    {
                        row.IsSelected = true;
                        row.IsCurrent = true;
                        break;
                    }
                }
            }
            this.SetTitle();
        }

        /// <summary>
        /// Removes the current group mapping after the user answers Yes. A required mapping is
        /// refused with a warning instead. The grid is rebound after any Yes answer. Nothing
        /// happens when no cell is current.
        /// </summary>
        private void RemoveGroupMapping_Click(object sender, EventArgs e)
        {
            if (GroupMappingsGridView.CurrentCell == null)
            {
                return;
            }

            Models.Mapping mapping = (Models.Mapping)GroupMappingsGridView.CurrentCell.RowInfo.DataBoundItem;

            if (MessageBox.Show(this, "Are you sure that you want to remove the " + mapping.Name + " mapping?", "Remove " + mapping.Name + " Mapping", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                // The required check runs only after confirmation, so for a required mapping the
                // user is first asked and then told it can't be removed.
                if (mapping.Required == true)
                {
                    System.Windows.Forms.MessageBox.Show(this, mapping.Name + " is required and can't be removed", "Required Mapping", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }
                else
                {
                    Globals.Environment.Mappings.Remove(mapping);
                }

                this.GroupMappingsBindingSource.DataSource = Globals.Environment.GetGroupMappings();
            }
            this.SetTitle();
        }

        private void Settings_Click(object sender, EventArgs e)
        {
            Settings createNew = new();
            createNew.ShowDialog(this);
            this.SetTitle();
        }

        /// <summary>
        /// The toggle is written to the environment, and the provisioning rules grid is shown only
        /// while auto-provisioning is on.
        /// </summary>
        private void UseAutoProvision_ValueChanged(object sender, EventArgs e)
        {
            Globals.Environment.UseAutoProvision = UseAutoProvision.Value;

            this.ProvisionRulesGridView.Visible = UseAutoProvision.Value;

            this.SetTitle();
        }

        /// <summary>
        /// Opens a guide page chosen by the selected environment tab and passes the source and
        /// target types as query values.
        /// </summary>
        private void Help_Click(object sender, EventArgs e)
        {
            // The source is sent as "talmenex-" plus the source type. For example, "pro" becomes
            // "talmenex-pro".
            string sourceType = "talmenex-" + Globals.Environment.SourceType;
            string targetType;

            // "onprem" is sent as "active-directory"; every other target type is sent as "entra".
            targetType = Globals.Environment.TargetType == "onprem" ? "active-directory" : "entra";

            // When the environment tabs are hidden, the getting-started guide opens. This is the
            // same page as the General tab.
            if (EnvironmentPageView.Visible == false)
            {
                var url = "https://renrelin.com/guide/getting-started?source=" + sourceType + "&target=" + targetType;
                System.Diagnostics.Process.Start(url);
                return;
            }

            // A selected page whose name has no case below opens nothing.
            switch (EnvironmentPageView.SelectedPage.Name)
            {
                case "GeneralPage":
                    System.Diagnostics.Process.Start("https://renrelin.com/guide/getting-started?source=" + sourceType + "&target=" + targetType);
                    break;
                case "TALMENEXProConnectionPage":
                    System.Diagnostics.Process.Start("https://renrelin.com/guide/talmenex-connection/pro?source=" + sourceType + "&target=" + targetType);
                    break;
                case "TALMENEXReadyConnectionPage":
                    System.Diagnostics.Process.Start("https://renrelin.com/guide/talmenex-connection/ready?source=" + sourceType + "&target=" + targetType);
                    break;
                case "ADConnectionPage":
                    System.Diagnostics.Process.Start("https://renrelin.com/guide/ad-connection?source=" + sourceType + "&target=" + targetType);
                    break;
                case "EntraConnectionPage":
                    System.Diagnostics.Process.Start("https://renrelin.com/guide/entra-connection?source=" + sourceType + "&target=" + targetType);
                    break;
                case "RulesPage":
                    System.Diagnostics.Process.Start("https://renrelin.com/guide/rules?source=" + sourceType + "&target=" + targetType);
                    break;
                case "FieldMappingsPage":
                    System.Diagnostics.Process.Start("https://renrelin.com/guide/field-mappings?source=" + sourceType + "&target=" + targetType);
                    break;
                case "GroupMappingsPage":
                    System.Diagnostics.Process.Start("https://renrelin.com/guide/group-mappings?source=" + sourceType + "&target=" + targetType);
                    break;
                case "NotificationsPage":
                    System.Diagnostics.Process.Start("https://renrelin.com/guide/notifications?source=" + sourceType + "&target=" + targetType);
                    break;
                case "SchedulePage":
                    System.Diagnostics.Process.Start("https://renrelin.com/guide/scheduling?source=" + sourceType + "&target=" + targetType);
                    break;
                case "LogsPage":
                    System.Diagnostics.Process.Start("https://renrelin.com/guide/logs?source=" + sourceType + "&target=" + targetType);
                    break;
            }
        }

        /// <summary>
        /// Each quick-tip handler opens its help dialog modally over this form. The employee filter
        /// tip is the one given the source type.
        /// </summary>
        private void TALMENEXProConnectionHostQuickTip_Click(object sender, EventArgs e)
        {
            var createNew = new TALMENEXProConnectionHost();
            createNew.ShowDialog(this);
        }

        private void TALMENEXProConnectionServiceAccountQuickTip_Click(object sender, EventArgs e)
        {
            var createNew = new TALMENEXProConnectionServiceAccount();
            createNew.ShowDialog(this);
        }

        private void ADConnectionHostQuickTip_Click(object sender, EventArgs e)
        {
            var createNew = new ADConnectionHost();
            createNew.ShowDialog(this);
        }

        private void ADConnectionAccountQuickTip_Click(object sender, EventArgs e)
        {
            var createNew = new ADConnectionAccount();
            createNew.ShowDialog(this);
        }

        private void GeneralLookbackDaysQuickTip_Click(object sender, EventArgs e)
        {
            var createNew = new GeneralLookbackDays();
            createNew.ShowDialog(this);
        }

        private void GeneralScheduleQuickTip_Click(object sender, EventArgs e)
        {
            var createNew = new GeneralSchedule();
            createNew.ShowDialog(this);
        }

        private void GeneralEnabledQuickTip_Click(object sender, EventArgs e)
        {
            var createNew = new GeneralEnabled();
            createNew.ShowDialog(this);
        }

        private void EmployeeFilterQuickTip_Click(object sender, EventArgs e)
        {
            var createNew = new EmployeeFilter(Globals.Environment.SourceType);
            createNew.ShowDialog(this);
        }

        private void IdentityMatchQuickTip_Click(object sender, EventArgs e)
        {
            var createNew = new IdentityMatch();
            createNew.ShowDialog(this);
        }

        private void UseAutoProvisionQuickTip_Click(object sender, EventArgs e)
        {
            var createNew = new RenreLin.Admin.QuickTips.UseAutoProvision();
            createNew.ShowDialog(this);
        }

        /// <summary>
        /// Refreshes the schedule page from the current environment's scheduled task. With
        /// loadEnabled true, the Enabled toggle is first taken from the task. An enabled task then
        /// also sets IsEnabled on both the environment and its original copy, so the two agree.
        /// With false, the toggle keeps the user's value and only decides what is shown. The task
        /// group box is visible only when a task exists and the toggle is on.
        /// </summary>
        private void LoadTaskInfo(bool loadEnabled)
        {
            var taskSchedulerService = new TaskSchedulerService();
            var task = taskSchedulerService.GetTask(Globals.Environment.Id);
            if (task != null)
            {
                this.HasTaskGroupBox.Visible = true;

                if (loadEnabled == true)
                {
                    Enabled.Value = task.Enabled;
                }

                if (Enabled.Value == true)
                {
                    TaskStatus.Text = task.State.ToString();

                    // Example: a running task reads "Running as " plus the principal account, and
                    // a ready task reads "Ready - run as " plus the account.
                    if (task.State.ToString() == "Running")
                    {
                        TaskStatus.Text = "Running as " + task.Definition.Principal.Account;
                    }
                    else
                    {
                        TaskStatus.Text = task.State + " - run as " + task.Definition.Principal.Account;
                    }

                    // Exactly one of the end and run buttons is visible, chosen by whether the
                    // task's state is Running.
                    EndTask.Visible = task.State.ToString() == "Running";
                    RunTask.Visible = task.State.ToString() != "Running";
                    // Times are shown as month/day/year with a 12-hour clock and an AM/PM marker.
                    NextRunTime.Text = task.NextRunTime.ToString("MM/dd/yyyy hh:mm:ss tt");

                    // A last-run time whose year is 1999 is shown as blank instead of as a date.
                    if (task.LastRunTime.Year == 1999)
                    {
                        LastRunTime.Text = string.Empty;
                    }
                    else
                    {
                        LastRunTime.Text = task.LastRunTime.ToString("MM/dd/yyyy hh:mm:ss tt");
                    }

                    toolTip1.SetToolTip(this.TaskStatus, "This task can be viewed or modified in Task Scheduler using an account that can view tasks running with the security context of " + task.Definition.Principal.Account);

                    if (loadEnabled == true)
                    {
                        Globals.Environment.OriginalEnvironment.IsEnabled = true;
                        Globals.Environment.IsEnabled = true;
                    }
                }
                else
                {
                    this.HasTaskGroupBox.Visible = false;
                }
            }
            else
            {
                this.HasTaskGroupBox.Visible = false;

                // With no task, a load also switches the toggle off, and the group box is hidden
                // in either case.
                if (loadEnabled == true)
                {
                    Enabled.Value = false;
                }
            }
        }

        /// <summary>
        /// Summarizes an environment's task as a code: 1 when the task exists and is enabled, 99
        /// when it exists and is disabled, and 0 when no task is found.
        /// </summary>
        private int HasScheduledTask(int environmentId)
        {
            var taskSchedulerService = new TaskSchedulerService();
            Microsoft.Win32.TaskScheduler.Task task = taskSchedulerService.GetTask(environmentId);

            if (task != null)
            {
                if (task.Enabled == true)
                {
                    return 1;
                }
                else if (task.Enabled == false)
                {
                    return 99;
                }
            }

            //No task returns 0
            return 0;
        }

        /// <summary>
        /// Runs the environment's scheduled task on demand. Unsaved changes must be saved first: OK
        /// saves through Save_Click and continues, while Cancel stops. A running task only gets a
        /// warning. A disabled task is enabled and run after a Yes, and a ready task is run after a
        /// Yes. Any other state does nothing, and focus then returns to the schedule page.
        /// </summary>
        private void RunTask_Click(object sender, EventArgs e)
        {
            if (Globals.Environment.HasChanges == true)
            {
                switch (MessageBox.Show(this, "All changes must be saved before running the sync process.", "Save Changes?", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question))
                {
                    case DialogResult.OK:
                        Save_Click(this.LinkExplorer, null);
                        break;
                    case DialogResult.Cancel:
                        return;
                }
            }

            var taskSchedulerService = new TaskSchedulerService();
            Microsoft.Win32.TaskScheduler.Task task = taskSchedulerService.GetTask(Globals.Environment.Id);

            if (task.State == Microsoft.Win32.TaskScheduler.TaskState.Running)
            {
                MessageBox.Show(this, "The task is already running and can't be run right now.", "Task Running", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
            else if (task.State == Microsoft.Win32.TaskScheduler.TaskState.Disabled)
            {
                if (MessageBox.Show(this, "Are you sure that you want to enable and run the task?", "Enable and Run Task?", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    task.Enabled = true;
                    task.Run();
                    // Passing false refreshes the display without pulling the task's enabled flag
                    // back into the toggle.
                    this.LoadTaskInfo(false);
                }
            }
            else if (task.State == Microsoft.Win32.TaskScheduler.TaskState.Ready)
            {
                if (MessageBox.Show(this, "Are you sure that you want to run the task?", "Run Task?", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    task.Run();
                    this.LoadTaskInfo(false);
                }
            }

            this.SchedulePage.Focus();
        }

        /// <summary>
        /// Stops the task after a Yes, but only when the task exists and is running, then refreshes
        /// the schedule display.
        /// </summary>
        private void EndTask_Click(object sender, EventArgs e)
        {
            var taskSchedulerService = new TaskSchedulerService();
            Microsoft.Win32.TaskScheduler.Task task = taskSchedulerService.GetTask(Globals.Environment.Id);

            if (task != null)
            {
                if (task.State == Microsoft.Win32.TaskScheduler.TaskState.Running)
                {
                    if (MessageBox.Show(this, "Are you sure that you want to stop the task?", "Stop Task?", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                    {
                        task.Stop();
                        this.LoadTaskInfo(false);
                    }
                }
            }
        }

        /// <summary>
        /// Each tick keeps the status, buttons and run times current without touching the Enabled
        /// toggle.
        /// </summary>
        private void TaskTimer_Tick(object sender, EventArgs e)
        {
            this.LoadTaskInfo(false);
        }

        /// <summary>
        /// Loads the given page of stored notification messages for the current environment into
        /// the grid's binding source.
        /// </summary>
        private void LoadNotificationMessages(int pageNo)
        {
            var notificationStore = new NotificationStore();
            this.NotificationMessagesBindingSource.DataSource = notificationStore.GetMessages(Globals.Environment.Id, pageNo);
        }

        /// <summary>
        /// Returns the stored page count for the current environment's notification messages.
        /// </summary>
        private int LoadNotificationMessagesPagesCount()
        {
            var notificationStore = new NotificationStore();
            return notificationStore.GetMessagesPagesCount(Globals.Environment.Id);
        }

        /// <summary>
        /// Copies the toggle to the environment, then refreshes the task display, which hides the
        /// task details whenever the toggle is off.
        /// </summary>
        private void Enabled_ValueChanged(object sender, EventArgs e)
        {
            Globals.Environment.IsEnabled = Enabled.Value;
            this.LoadTaskInfo(false);
            this.SetTitle();
        }

        /// <summary>
        /// Sets each field-mapping row's icon after binding, and the first matching check wins. The
        /// order is Container and Enable Account by name, the mail flag, Manager, Account Expires,
        /// the telephone flag, Ignore Field Mappings, then custom, with the plain field icon as the
        /// fallback. Example: a custom mapping flagged as telephone source of truth gets a phone
        /// icon, not the custom one.
        /// </summary>
        private void FieldMappingsGridView_DataBindingComplete(object sender, Telerik.WinControls.UI.GridViewBindingCompleteEventArgs e)
        {
            if (FieldMappingsGridView.Rows == null)
            {
                return;
            }

            if (FieldMappingsGridView.Rows.Count == 0)
            {
                return;
            }

            foreach (GridViewRowInfo row in FieldMappingsGridView.Rows)
            {
                Mapping mapping = (Mapping)row.DataBoundItem;

                //Source of truths are matched to mappings for proper icon assignment
                if (mapping.Name == "Container")
                {
                    row.Cells["Image"].Value = Properties.Resources.OU24;
                }
                else if (mapping.Name == "Enable Account")
                {
                    row.Cells["Image"].Value = Properties.Resources.enable_account;
                }
                else if (mapping.IsMailSourceOfTruth == true)
                {
                    // For mail and phone rows, SourceOfTruth equal to No gives the plain icon, and
                    // any other value gives the source-of-truth variant.
                    if (mapping.SourceOfTruth == (int)SourceOfTruthMappings.No)
                    {
                        row.Cells["Image"].Value = Properties.Resources.mail;
                    }
                    else
                    {
                        row.Cells["Image"].Value = Properties.Resources.mail_source_of_thruth;
                    }
                }

                else if (mapping.Name == "Manager")
                {
                    row.Cells["Image"].Value = Properties.Resources.manager;
                }

                else if (mapping.Name == "Account Expires")
                {
                    row.Cells["Image"].Value = Properties.Resources.account_expires;
                }
                else if (mapping.IsTelephoneNumberSourceOfTruth == true)
                {
                    if (mapping.SourceOfTruth == (int)SourceOfTruthMappings.No)
                    {
                        row.Cells["Image"].Value = Properties.Resources.phone;
                    }
                    else
                    {
                        row.Cells["Image"].Value = Properties.Resources.phone_source_of_truth;
                    }
                }

                else if (mapping.Name == "Ignore Field Mappings")
                {
                    row.Cells["Image"].Value = Properties.Resources.ignore_green24;
                }
                else if (mapping.IsCustom == true)
                {
                    row.Cells["Image"].Value = Properties.Resources.custom_field;
                }
                else
                {
                    row.Cells["Image"].Value = Properties.Resources.field24;
                }
            }
        }

        /// <summary>
        /// Sets group-row icons by mapping name. The two special entries get their own icons, and
        /// every other group gets the plain group icon.
        /// </summary>
        private void GroupMappingsGridView_DataBindingComplete(object sender, Telerik.WinControls.UI.GridViewBindingCompleteEventArgs e)
        {
            if (GroupMappingsGridView.Rows == null)
            {
                return;
            }

            if (GroupMappingsGridView.Rows.Count == 0)
            {
                return;
            }

            foreach (GridViewRowInfo row in GroupMappingsGridView.Rows)
            {
                // A row with no bound item ends the whole loop, so the rows after it keep their
                // existing images.
                if (row.DataBoundItem == null)
                {
                    return;
                }

                if (((Mapping)row.DataBoundItem).Name == "Remove from All Groups")
                {
                    row.Cells["Image"].Value = Properties.Resources.remove_from_all_groups24;
                }
                else if (((Mapping)row.DataBoundItem).Name == "Ignore Group Mappings")
                {
                    row.Cells["Image"].Value = Properties.Resources.ignore_green24;
                }
                else
                {
                    row.Cells["Image"].Value = Properties.Resources.group24;
                }
            }
        }

        /// <summary>
        /// Runs a preview. Pending changes are saved if the user agrees, then GraphService
        /// processes the environment in validate-only mode and its validation messages are bound.
        /// The cancel button is brought forward while the run is in progress, and the Validate
        /// button afterwards. A cancelled run clears and hides the results. On an exception, the
        /// waiting bar is reset and the error is shown.
        /// </summary>
        private async void Validate_Click(object sender, EventArgs e)
        {
            this.PreviewPage.Focus();

            try
            {
                if (Globals.Environment.HasChanges == true)
                {
                    switch (MessageBox.Show(this, "All changes must be saved before running a Preview.", "Save Changes?", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question))
                    {
                        case DialogResult.OK:
                            Save_Click(this.LinkExplorer, null);
                            break;
                        case DialogResult.Cancel:
                            return;
                    }
                }

                CancelValidate.BringToFront();

                this.ProcessValidationMessagesBindingSource.DataSource = null;
                // ValidateOnly is set only when the service has loaded an environment for this id;
                // processing still goes ahead when it has not.
                GraphService graphService = new(Globals.Environment.Id);
                if (graphService.Environment != null)
                {
                    graphService.ValidateOnly = true;
                }

                // A fresh token source is made for each run and kept on the form, where
                // ValidateWaitingBar_WaitingStopped reads its token. The same source and token are
                // handed to the service.
                CancellationTokenSource = new CancellationTokenSource();
                CancellationToken = CancellationTokenSource.Token;
                graphService.CancellationTokenSource = this.CancellationTokenSource;
                graphService.CancellationToken = this.CancellationToken;
                // The handler is attached to the new service made for this run, so status text
                // from it reaches the label through StatusUpdateReceived.
                graphService.StatusUpdate += new EventHandler<string>(StatusUpdateReceived);

                this.ValidateWaitingBar.Show();
                this.ValidateWaitingBar.StartWaiting();
                 
                await graphService.ProcessEnvironment();

                // The check comes after the await, so it sees any cancellation requested while the
                // environment was being processed.
                if (CancellationToken.IsCancellationRequested == true)
                {
                    this.ProcessValidationMessagesBindingSource.DataSource = null;
                    this.ProcessValidationMessagesGridView.Visible = false;
                    Validate.BringToFront();
                }
                else
                {
                    this.ProcessValidationMessagesBindingSource.DataSource = graphService.ProcessValidationMessages;
                }
                this.ProcessValidationMessagesGridView.MasterTemplate.Refresh();

                // ValidateWaitingBar_WaitingStopped decides the grid's visibility using the same
                // token.
                this.ValidateWaitingBar.StopWaiting();
                this.ValidateWaitingBar.Hide();
                Validate.BringToFront();
            }
            catch (Exception eX)
            {
                // Any failure is written to the console and shown to the user, and the waiting bar
                // and cancel button are reset.
                System.Console.WriteLine(eX.Message);
                this.ValidateWaitingBar.StopWaiting();
                this.ValidateWaitingBar.Hide();
                Validate.BringToFront();
                MessageBox.Show(this, eX.Message, "Preview Failed", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Sets the status label through the label's Invoke, so the text is written on the
        /// control's UI thread. DoEvents then handles pending window messages so the label repaints
        /// during the preview.
        /// </summary>
        private void StatusUpdateReceived(object source, string message)
        {
            this.ValidateMessage.Invoke(new MethodInvoker(() =>
            {
                this.ValidateMessage.Text = message;
            }));
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Sets icons by validation message type. Info and Connection share the green check, Error
        /// gets the remove icon, and the three user types get their own icons. Any other type
        /// leaves the cell's image as it was.
        /// </summary>
        private void ProcessValidationMessagesGridView_DataBindingComplete(object sender, Telerik.WinControls.UI.GridViewBindingCompleteEventArgs e)
        {
            if (ProcessValidationMessagesGridView.Rows == null)
            {
                return;
            }

            if (ProcessValidationMessagesGridView.Rows.Count == 0)
            {
                return;
            }

            foreach (GridViewRowInfo row in ProcessValidationMessagesGridView.Rows)
            {
                ProcessValidationMessage createNew = (ProcessValidationMessage)row.DataBoundItem;
                if (createNew.Type == "Info")
                {
                    row.Cells["Image"].Value = Properties.Resources.check_green24;
                }
                else if (createNew.Type == "Error")
                {
                    row.Cells["Image"].Value = Properties.Resources.remove;
                }
                else if (createNew.Type == "Connection")
                {
                    row.Cells["Image"].Value = Properties.Resources.check_green24;
                }
                else if (createNew.Type == "Insert User")
                {
                    row.Cells["Image"].Value = Properties.Resources.user_insert24;
                }
                else if (createNew.Type == "Update User")
                {
                    row.Cells["Image"].Value = Properties.Resources.user_update24;
                }
                else if (createNew.Type == "Ignore User")
                {
                    row.Cells["Image"].Value = Properties.Resources.user_ignore24;
                }
            }
        }

        /// <summary>
        /// When a preview ends, the label is cleared. A cancelled run hides the results grid and
        /// shows the filter panel; a finished run shows the grid and hides the panel. The scan-only
        /// message is shown in both cases.
        /// </summary>
        private void ValidateWaitingBar_WaitingStopped(object sender, EventArgs e)
        {
            this.ValidateMessage.Text = "";
            if (CancellationToken.IsCancellationRequested == true)
            {
                this.ProcessValidationMessagesGridView.Visible = false;
                this.FilterPanel.Visible = true;
                this.PreviewScanOnlyMessage.Visible = true;
                return;
            }
            else
            {
                this.ProcessValidationMessagesGridView.Visible = true;
                this.FilterPanel.Visible = false;
                this.PreviewScanOnlyMessage.Visible = true;
            }
            
        }

        /// <summary>
        /// While a preview runs, the results grid and the scan-only message are hidden and the
        /// filter panel is shown.
        /// </summary>
        private void ValidateWaitingBar_WaitingStarted(object sender, EventArgs e)
        {
            this.ValidateMessage.Text = "";
            this.ProcessValidationMessagesGridView.Visible = false;
            this.FilterPanel.Visible = true;
            this.PreviewScanOnlyMessage.Visible = false;
        }

        /// <summary>
        /// Every filter-rule row gets the help icon. Only a mapping whose LDAPAttribute is
        /// EmployeeFilter also gets the filter icon.
        /// </summary>
        private void EmployeeFilterRuleGridView_DataBindingComplete(object sender, Telerik.WinControls.UI.GridViewBindingCompleteEventArgs e)
        {
            if (EmployeeFilterRuleGridView.Rows == null)
            {
                return;
            }

            if (EmployeeFilterRuleGridView.Rows.Count == 0)
            {
                return;
            }

            foreach (GridViewRowInfo row in EmployeeFilterRuleGridView.Rows)
            {
                Mapping mapping = (Mapping)row.DataBoundItem;
                row.Cells["HelpImage"].Value = Properties.Resources.help_green;
                if (mapping.LDAPAttribute == "EmployeeFilter")
                {
                    row.Cells["Image"].Value = Properties.Resources.employee_filter;
                }
            }
        }

        /// <summary>
        /// Handles a double-click on a filter rule. On the help column it opens the employee filter
        /// tip for the Employee Filter row and returns. Elsewhere it edits the mapping through
        /// Helper.ChangeMapping.
        /// </summary>
        private void EmployeeFilterRuleGridView_CellDoubleClick(object sender, GridViewCellEventArgs e)
        {
            if (e.Row.DataBoundItem == null)
            {
                return;
            }

            Models.Mapping mapping = (Models.Mapping)EmployeeFilterRuleGridView.CurrentCell.RowInfo.DataBoundItem;

            if (e.Column.Name == "HelpImage")
            {
                if (mapping.Name == "Employee Filter")
                {
                    RenreLin.Admin.QuickTips.EmployeeFilter createNew = new(Globals.Environment.SourceType);
                    createNew.ShowDialog(this);
                }
                this.SetTitle();
                return;
            }


            string oldExpression = mapping.Expression;

            Models.Mapping updatedMapping = Helper.ChangeMapping(mapping, this);

            // Only the expression text is compared, so identical text before and after counts as
            // no change and no prompt appears.
            bool hasChanges = updatedMapping.Expression != oldExpression;

            this.EmployeeFilterRuleGridView.MasterTemplate.Refresh();

            // When the environment is enabled and the filter expression changed, the user is asked
            // whether to disable it. Yes turns the environment off and saves it at once. No leaves
            // it enabled.
            if (Globals.Environment.Enabled == true & hasChanges == true)
            {

                System.Windows.Forms.DialogResult dialogResult = MessageBox.Show(this, "The environment is currently enabled. Do you want to disable the environment?" + System.Environment.NewLine + System.Environment.NewLine +
                    "If left on, the sync may run, which could lead to unexpected results since the filter has changed." + System.Environment.NewLine + System.Environment.NewLine +
                    "We recommend disabling the sync and running a preview whenever there are changes to the filter. ", "Disable Environment?", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation);
                switch (dialogResult)
                {
                    case System.Windows.Forms.DialogResult.Yes:
                        {
                            // The chained assignment sets the toggle to false first, then gives
                            // the environment flag the same value.
                            Globals.Environment.Enabled = Enabled.Value = false;
                            this.SaveEnvironment();

                            break;
                        }

                    case System.Windows.Forms.DialogResult.No:
                        {
                            break;
                        }
                }
            }

            this.SetTitle();
        }
    }
}
