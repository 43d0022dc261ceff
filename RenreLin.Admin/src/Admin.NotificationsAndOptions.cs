using RenreLin.Admin.Notification;
using RenreLin.Admin.ProcessLogging;
using RenreLin.Helpers;
using RenreLin.Models;
using RenreLin.Models.Notification;
using RenreLin.Models.ProcessLogging;
using RenreLin.ProcessLogging;
using RenreLin.Service;
using RenreLin.Store;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using RenreLin.Admin.Entra;

namespace RenreLin.Admin
{
    public partial class Admin : RadForm
    {
        #region OnInsert

        /// <summary>
        /// Reopens a notification rule in the editor and copies each of its seven parts back into
        /// the bound mapping when the dialog returns OK.
        /// </summary>
        private void OnInsertNotificationsGridView_CellDoubleClick(object sender, GridViewCellEventArgs e)
        {
            // Rows with no bound item, such as the new-row or search row, have no mapping to edit.
            if (e.Row.DataBoundItem == null) return;
            // The mapping is read from CurrentCell rather than e.Row, so the double-clicked cell
            // must be the current one.
            var mapping = (NotificationMappings)OnInsertNotificationsGridView.CurrentCell.RowInfo.DataBoundItem;
            var popup = new Notification.Notification(mapping);
            if (popup.ShowDialog() == DialogResult.OK)
            {
                // A part holds either a condition list or a single expression. With conditions,
                // only Conditions is replaced and the old Expression is left on the mapping.
                if (popup.ConditionMapping.HasConditions)
                {
                    mapping.ConditionMapping.Conditions = popup.ConditionMapping.Conditions;
                    mapping.ConditionMapping.ConditionsChanged = true;
                }
                else
                {
                    // Without conditions, the expression is copied and Conditions is nulled so the
                    // stored list can't win over the new expression.
                    mapping.ConditionMapping.Expression = popup.ConditionMapping.Expression;
                    mapping.ConditionMapping.Conditions = null;
                    // ConditionsChanged is set on both branches, so every part counts as changed
                    // after OK, even if nothing was edited.
                    mapping.ConditionMapping.ConditionsChanged = true;
                }
                if (popup.FromMapping.HasConditions)
                {
                    mapping.FromMapping.Conditions = popup.FromMapping.Conditions;
                    mapping.FromMapping.ConditionsChanged = true;
                }
                else
                {
                    mapping.FromMapping.Expression = popup.FromMapping.Expression;
                    mapping.FromMapping.Conditions = null;
                    mapping.FromMapping.ConditionsChanged = true;
                }
                if (popup.ToMapping.HasConditions)
                {
                    mapping.ToMapping.Conditions = popup.ToMapping.Conditions;
                    mapping.ToMapping.ConditionsChanged = true;
                }
                else
                {
                    mapping.ToMapping.Expression = popup.ToMapping.Expression;
                    mapping.ToMapping.Conditions = null;
                    mapping.ToMapping.ConditionsChanged = true;
                }
                if (popup.CCMapping.HasConditions)
                {
                    mapping.CCMapping.Conditions = popup.CCMapping.Conditions;
                    mapping.CCMapping.ConditionsChanged = true;
                }
                else
                {
                    mapping.CCMapping.Expression = popup.CCMapping.Expression;
                    mapping.CCMapping.Conditions = null;
                    mapping.CCMapping.ConditionsChanged = true;
                }
                if (popup.SubjectMapping.HasConditions)
                {
                    mapping.SubjectMapping.Conditions = popup.SubjectMapping.Conditions;
                    mapping.SubjectMapping.ConditionsChanged = true;
                }
                else
                {
                    mapping.SubjectMapping.Expression = popup.SubjectMapping.Expression;
                    mapping.SubjectMapping.Conditions = null;
                    mapping.SubjectMapping.ConditionsChanged = true;
                }
                if (popup.BodyMapping.HasConditions)
                {
                    mapping.BodyMapping.Conditions = popup.BodyMapping.Conditions;
                    mapping.BodyMapping.ConditionsChanged = true;
                }
                else
                {
                    mapping.BodyMapping.Expression = popup.BodyMapping.Expression;
                    mapping.BodyMapping.Conditions = null;
                    mapping.BodyMapping.ConditionsChanged = true;
                }
                if (popup.BodyTypeMapping.HasConditions)
                {
                    mapping.BodyTypeMapping.Conditions = popup.BodyTypeMapping.Conditions;
                    mapping.BodyTypeMapping.ConditionsChanged = true;
                }
                else
                {
                    mapping.BodyTypeMapping.Expression = popup.BodyTypeMapping.Expression;
                    mapping.BodyTypeMapping.Conditions = null;
                    mapping.BodyTypeMapping.ConditionsChanged = true;
                }
                // The mapping was edited in place, so the grid must be refreshed to show the new
                // values.
                OnInsertNotificationsGridView.MasterTemplate.Refresh();
                // Called so the window title reflects the pending edit.
                SetTitle();
            }
        }

        #endregion

        #region OnUpdate

        /// <summary>
        /// Same copy-back as the On Insert grid, for the On Update rules. Changes to the part rules
        /// must be made in all four grids.
        /// </summary>
        private void OnUpdateNotificationsGridView_CellDoubleClick(object sender, GridViewCellEventArgs e)
        {
            if (e.Row.DataBoundItem == null) return;
            var mapping = (NotificationMappings)OnUpdateNotificationsGridView.CurrentCell.RowInfo.DataBoundItem;
            var popup = new Notification.Notification(mapping);
            if (popup.ShowDialog() == DialogResult.OK)
            {
                // Conditions win over Expression. Without conditions, Conditions is nulled so the
                // expression is used.
                if (popup.ConditionMapping.HasConditions)
                {
                    mapping.ConditionMapping.Conditions = popup.ConditionMapping.Conditions;
                    mapping.ConditionMapping.ConditionsChanged = true;
                }
                else
                {
                    mapping.ConditionMapping.Expression = popup.ConditionMapping.Expression;
                    mapping.ConditionMapping.Conditions = null;
                    mapping.ConditionMapping.ConditionsChanged = true;
                }
                if (popup.FromMapping.HasConditions)
                {
                    mapping.FromMapping.Conditions = popup.FromMapping.Conditions;
                    mapping.FromMapping.ConditionsChanged = true;
                }
                else
                {
                    mapping.FromMapping.Expression = popup.FromMapping.Expression;
                    mapping.FromMapping.Conditions = null;
                    mapping.FromMapping.ConditionsChanged = true;
                }
                if (popup.ToMapping.HasConditions)
                {
                    mapping.ToMapping.Conditions = popup.ToMapping.Conditions;
                    mapping.ToMapping.ConditionsChanged = true;
                }
                else
                {
                    mapping.ToMapping.Expression = popup.ToMapping.Expression;
                    mapping.ToMapping.Conditions = null;
                    mapping.ToMapping.ConditionsChanged = true;
                }
                if (popup.CCMapping.HasConditions)
                {
                    mapping.CCMapping.Conditions = popup.CCMapping.Conditions;
                    mapping.CCMapping.ConditionsChanged = true;
                }
                else
                {
                    mapping.CCMapping.Expression = popup.CCMapping.Expression;
                    mapping.CCMapping.Conditions = null;
                    mapping.CCMapping.ConditionsChanged = true;
                }
                if (popup.SubjectMapping.HasConditions)
                {
                    mapping.SubjectMapping.Conditions = popup.SubjectMapping.Conditions;
                    mapping.SubjectMapping.ConditionsChanged = true;
                }
                else
                {
                    mapping.SubjectMapping.Expression = popup.SubjectMapping.Expression;
                    mapping.SubjectMapping.Conditions = null;
                    mapping.SubjectMapping.ConditionsChanged = true;
                }
                if (popup.BodyMapping.HasConditions)
                {
                    mapping.BodyMapping.Conditions = popup.BodyMapping.Conditions;
                    mapping.BodyMapping.ConditionsChanged = true;
                }
                else
                {
                    mapping.BodyMapping.Expression = popup.BodyMapping.Expression;
                    mapping.BodyMapping.Conditions = null;
                    mapping.BodyMapping.ConditionsChanged = true;
                }
                if (popup.BodyTypeMapping.HasConditions)
                {
                    mapping.BodyTypeMapping.Conditions = popup.BodyTypeMapping.Conditions;
                    mapping.BodyTypeMapping.ConditionsChanged = true;
                }
                else
                {
                    mapping.BodyTypeMapping.Expression = popup.BodyTypeMapping.Expression;
                    mapping.BodyTypeMapping.Conditions = null;
                    mapping.BodyTypeMapping.ConditionsChanged = true;
                }
                // Refresh is needed because the bound mapping changed in place.
                OnUpdateNotificationsGridView.MasterTemplate.Refresh();
                SetTitle();
            }
        }

        #endregion

        #region OnDisable

        /// <summary>
        /// Same copy-back as the other notification grids, for the On Disable rules.
        /// </summary>
        private void OnDisableNotificationsGridView_CellDoubleClick(object sender, GridViewCellEventArgs e)
        {
            if (e.Row.DataBoundItem == null) return;
            var mapping = (NotificationMappings)OnDisableNotificationsGridView.CurrentCell.RowInfo.DataBoundItem;
            var popup = new Notification.Notification(mapping);
            if (popup.ShowDialog() == DialogResult.OK)
            {
                // Conditions win over Expression. Without conditions, Conditions is nulled and
                // ConditionsChanged is still set.
                if (popup.ConditionMapping.HasConditions)
                {
                    mapping.ConditionMapping.Conditions = popup.ConditionMapping.Conditions;
                    mapping.ConditionMapping.ConditionsChanged = true;
                }
                else
                {
                    mapping.ConditionMapping.Expression = popup.ConditionMapping.Expression;
                    mapping.ConditionMapping.Conditions = null;
                    mapping.ConditionMapping.ConditionsChanged = true;
                }
                if (popup.FromMapping.HasConditions)
                {
                    mapping.FromMapping.Conditions = popup.FromMapping.Conditions;
                    mapping.FromMapping.ConditionsChanged = true;
                }
                else
                {
                    mapping.FromMapping.Expression = popup.FromMapping.Expression;
                    mapping.FromMapping.Conditions = null;
                    mapping.FromMapping.ConditionsChanged = true;
                }
                if (popup.ToMapping.HasConditions)
                {
                    mapping.ToMapping.Conditions = popup.ToMapping.Conditions;
                    mapping.ToMapping.ConditionsChanged = true;
                }
                else
                {
                    mapping.ToMapping.Expression = popup.ToMapping.Expression;
                    mapping.ToMapping.Conditions = null;
                    mapping.ToMapping.ConditionsChanged = true;
                }
                if (popup.CCMapping.HasConditions)
                {
                    mapping.CCMapping.Conditions = popup.CCMapping.Conditions;
                    mapping.CCMapping.ConditionsChanged = true;
                }
                else
                {
                    mapping.CCMapping.Expression = popup.CCMapping.Expression;
                    mapping.CCMapping.Conditions = null;
                    mapping.CCMapping.ConditionsChanged = true;
                }
                if (popup.SubjectMapping.HasConditions)
                {
                    mapping.SubjectMapping.Conditions = popup.SubjectMapping.Conditions;
                    mapping.SubjectMapping.ConditionsChanged = true;
                }
                else
                {
                    mapping.SubjectMapping.Expression = popup.SubjectMapping.Expression;
                    mapping.SubjectMapping.Conditions = null;
                    mapping.SubjectMapping.ConditionsChanged = true;
                }
                if (popup.BodyMapping.HasConditions)
                {
                    mapping.BodyMapping.Conditions = popup.BodyMapping.Conditions;
                    mapping.BodyMapping.ConditionsChanged = true;
                }
                else
                {
                    mapping.BodyMapping.Expression = popup.BodyMapping.Expression;
                    mapping.BodyMapping.Conditions = null;
                    mapping.BodyMapping.ConditionsChanged = true;
                }
                if (popup.BodyTypeMapping.HasConditions)
                {
                    mapping.BodyTypeMapping.Conditions = popup.BodyTypeMapping.Conditions;
                    mapping.BodyTypeMapping.ConditionsChanged = true;
                }
                else
                {
                    mapping.BodyTypeMapping.Expression = popup.BodyTypeMapping.Expression;
                    mapping.BodyTypeMapping.Conditions = null;
                    mapping.BodyTypeMapping.ConditionsChanged = true;
                }
                // Refresh is needed because the bound mapping changed in place.
                OnDisableNotificationsGridView.MasterTemplate.Refresh();
                SetTitle();
            }
        }

        #endregion

        #region Notifications

        /// <summary>
        /// Sets each message row's icons from its Type and State after binding.
        /// </summary>
        private void NotificationMessagesGridView_DataBindingComplete(object sender, GridViewBindingCompleteEventArgs e)
        {
            if (NotificationMessagesGridView.Rows == null || NotificationMessagesGridView.Rows.Count == 0) return;
            foreach (var row in NotificationMessagesGridView.Rows)
            {
                var message = (RenreLin.Models.Notification.Message)row.DataBoundItem;
                // Type is compared case-sensitively. Any other value leaves the Image cell empty.
                if (message.Type == "insert") row.Cells["Image"].Value = Properties.Resources.notification_message_insert24;
                else if (message.Type == "update") row.Cells["Image"].Value = Properties.Resources.notification_message_update24;
                else if (message.Type == "disable") row.Cells["Image"].Value = Properties.Resources.notification_message_disable24;
                else if (message.Type == "complete") row.Cells["Image"].Value = Properties.Resources.notification_message_complete24;
                // State 1 shows a check and 2 or 99 show a warning. Any other state leaves
                // StateImage unset.
                if (message.State == MessageState.Sent) row.Cells["StateImage"].Value = Properties.Resources.check_green24;
                if (message.State == MessageState.Failed || message.State == 99) row.Cells["StateImage"].Value = Properties.Resources.log_warn;
            }
        }

        #endregion

        #region Connection_Host

        private void TALMENEXReadyConnectionHostQuickTip_Click(object sender, EventArgs e)
        {
            var popup = new QuickTips.TALMENEXReadyConnectionHost();
            popup.ShowDialog(this);
        }

        #endregion

        #region Connection_ServiceAccount

        private void TALMENEXReadyConnectionServiceAccountQuickTip_Click(object sender, EventArgs e)
        {
            var popup = new QuickTips.TALMENEXReadyConnectionServiceAccount();
            popup.ShowDialog(this);
        }

        #endregion

        #region GridView

        /// <summary>
        /// Clearing the items removes every built-in context menu entry from grids that use this
        /// handler.
        /// </summary>
        private void GridView_ContextMenuOpening(object sender, ContextMenuOpeningEventArgs e)
        {
            e.ContextMenu.Items.Clear();
        }

        /// <summary>
        /// Hides the options button in the search row so only the search box is shown.
        /// </summary>
        private void GridView_ViewCellFormatting(object sender, CellFormattingEventArgs e)
        {
            var cell = e.CellElement as GridSearchCellElement;
            if (cell != null) { cell.OptionsButton.Visibility = Telerik.WinControls.ElementVisibility.Collapsed; }
        }

        #endregion

        #region OnComplete

        /// <summary>
        /// Same copy-back as the other notification grids, for the On Complete rules.
        /// </summary>
        private void OnCompleteNotificationsGridView_CellDoubleClick(object sender, GridViewCellEventArgs e)
        {
            if (e.Row.DataBoundItem == null) return;
            var mapping = (NotificationMappings)OnCompleteNotificationsGridView.CurrentCell.RowInfo.DataBoundItem;
            var popup = new Notification.Notification(mapping);
            if (popup.ShowDialog() == DialogResult.OK)
            {
                // Conditions win over Expression. Without conditions, Conditions is nulled and
                // ConditionsChanged is still set.
                if (popup.ConditionMapping.HasConditions)
                {
                    mapping.ConditionMapping.Conditions = popup.ConditionMapping.Conditions;
                    mapping.ConditionMapping.ConditionsChanged = true;
                }
                else
                {
                    mapping.ConditionMapping.Expression = popup.ConditionMapping.Expression;
                    mapping.ConditionMapping.Conditions = null;
                    mapping.ConditionMapping.ConditionsChanged = true;
                }
                if (popup.FromMapping.HasConditions)
                {
                    mapping.FromMapping.Conditions = popup.FromMapping.Conditions;
                    mapping.FromMapping.ConditionsChanged = true;
                }
                else
                {
                    mapping.FromMapping.Expression = popup.FromMapping.Expression;
                    mapping.FromMapping.Conditions = null;
                    mapping.FromMapping.ConditionsChanged = true;
                }
                if (popup.ToMapping.HasConditions)
                {
                    mapping.ToMapping.Conditions = popup.ToMapping.Conditions;
                    mapping.ToMapping.ConditionsChanged = true;
                }
                else
                {
                    mapping.ToMapping.Expression = popup.ToMapping.Expression;
                    mapping.ToMapping.Conditions = null;
                    mapping.ToMapping.ConditionsChanged = true;
                }
                if (popup.CCMapping.HasConditions)
                {
                    mapping.CCMapping.Conditions = popup.CCMapping.Conditions;
                    mapping.CCMapping.ConditionsChanged = true;
                }
                else
                {
                    mapping.CCMapping.Expression = popup.CCMapping.Expression;
                    mapping.CCMapping.Conditions = null;
                    mapping.CCMapping.ConditionsChanged = true;
                }
                if (popup.SubjectMapping.HasConditions)
                {
                    mapping.SubjectMapping.Conditions = popup.SubjectMapping.Conditions;
                    mapping.SubjectMapping.ConditionsChanged = true;
                }
                else
                {
                    mapping.SubjectMapping.Expression = popup.SubjectMapping.Expression;
                    mapping.SubjectMapping.Conditions = null;
                    mapping.SubjectMapping.ConditionsChanged = true;
                }
                if (popup.BodyMapping.HasConditions)
                {
                    mapping.BodyMapping.Conditions = popup.BodyMapping.Conditions;
                    mapping.BodyMapping.ConditionsChanged = true;
                }
                else
                {
                    mapping.BodyMapping.Expression = popup.BodyMapping.Expression;
                    mapping.BodyMapping.Conditions = null;
                    mapping.BodyMapping.ConditionsChanged = true;
                }
                if (popup.BodyTypeMapping.HasConditions)
                {
                    mapping.BodyTypeMapping.Conditions = popup.BodyTypeMapping.Conditions;
                    mapping.BodyTypeMapping.ConditionsChanged = true;
                }
                else
                {
                    mapping.BodyTypeMapping.Expression = popup.BodyTypeMapping.Expression;
                    mapping.BodyTypeMapping.Conditions = null;
                    mapping.BodyTypeMapping.ConditionsChanged = true;
                }
                // Refresh is needed because the bound mapping changed in place.
                OnCompleteNotificationsGridView.MasterTemplate.Refresh();
                SetTitle();
            }
        }

        /// <summary>
        /// Every On Complete row gets the same icon, because all rows here share one type.
        /// </summary>
        private void OnCompleteNotificationsGridView_DataBindingComplete(object sender, GridViewBindingCompleteEventArgs e)
        {
            if (OnCompleteNotificationsGridView.Rows == null || OnCompleteNotificationsGridView.Rows.Count == 0) return;
            foreach (var row in OnCompleteNotificationsGridView.Rows)
            {
                row.Cells["Image"].Value = Properties.Resources.notification_message_complete24;
            }
        }

        /// <summary>
        /// Any exception from adding a rule is reported under the "max reached" caption. The grid
        /// is rebound whether or not the add succeeded.
        /// </summary>
        private void AddOnCompleteNotification_Click(object sender, EventArgs e)
        {
            try
            {
                Globals.Environment.AddNotificationMappings("OnComplete");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Max On Complete Notifications Reached", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            // The binding source is reassigned rather than refreshed, so it picks up the list as
            // it is now.
            OnCompleteNotificationsBindingSource.DataSource = Globals.Environment.GetOnCompleteNotificationMappings();
            OnCompleteNotificationsGridView.MasterTemplate.Refresh();
            SetTitle();
        }

        private void RemoveOnCompleteNotification_Click(object sender, EventArgs e)
        {
            // Returns early with no selection. Otherwise the cast below would get a null RowInfo.
            if (OnCompleteNotificationsGridView.CurrentCell == null) return;
            var mapping = (NotificationMappings)OnCompleteNotificationsGridView.CurrentCell.RowInfo.DataBoundItem;
            if (MessageBox.Show(this, "Are you sure that you want to remove the On Complete notification?", "Remove On Complete Notification", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // One notification row stands for several entries in Environment.Mappings. Each
                // one is removed so that no orphan parts remain.
                foreach (var item in mapping.Mappings)
                {
                    Globals.Environment.Mappings.Remove(item);
                }
                OnCompleteNotificationsBindingSource.DataSource = Globals.Environment.GetOnCompleteNotificationMappings();
                OnCompleteNotificationsGridView.MasterTemplate.Refresh();
            }
            // Runs even when the user answers No.
            SetTitle();
        }

        #endregion

        #region Process Logging

        /// <summary>
        /// Opens the viewer for the process in the double-clicked row. The first cell must hold the
        /// process id, because it is read by position.
        /// </summary>
        private void ProcessesGridView_CellDoubleClick(object sender, GridViewCellEventArgs e)
        {
            if (e.Row.DataBoundItem == null) return;
            // Convert.ToInt32 throws if that cell holds text that is not a number.
            var processId = Convert.ToInt32(ProcessesGridView.CurrentCell.RowInfo.Cells[0].Value);
            var popup = new RenreLin.Admin.ProcessLogging.ProcessViewer(processId);
            popup.ShowDialog(this);
        }

        /// <summary>
        /// Picks one status icon per process. Errors take precedence over warnings, and warnings
        /// over the plain state.
        /// </summary>
        private void ProcessesGridView_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            if (e.CellElement.ColumnInfo.Name == "HasWarningsOrErrors")
            {
                var process = (RenreLin.Models.ProcessLogging.Process)e.Row.DataBoundItem;
                if (process.HasErrors)
                {
                    e.CellElement.Image = Properties.Resources.error24;
                    // With errors or warnings, the tooltip joins the state and the issue, for
                    // example "Complete and has errors".
                    e.CellElement.ToolTipText = process.State + " and has errors";
                }
                else if (process.HasWarnings)
                {
                    e.CellElement.Image = Properties.Resources.warning24;
                    e.CellElement.ToolTipText = process.State + " and has warnings";
                }
                else if (process.State == "Complete")
                {
                    e.CellElement.Image = Properties.Resources.check_green24;
                    // Falling back to an empty string keeps the tooltip from being null.
                    e.CellElement.ToolTipText = process.State ?? "";
                }
                else if (process.State == "Incomplete")
                {
                    e.CellElement.Image = Properties.Resources.interrupted24;
                    e.CellElement.ToolTipText = process.State ?? "";
                }
                else if (process.State == "Running")
                {
                    e.CellElement.Image = Properties.Resources.run24;
                    e.CellElement.ToolTipText = process.State ?? "";
                }
                else if (process.State == "Idle")
                {
                    e.CellElement.Image = Properties.Resources.question24;
                    e.CellElement.ToolTipText = process.State ?? "";
                }
                else
                {
                    // Cell elements are reused while scrolling, so an unknown state must clear the
                    // icon and tooltip or a previous row's values would show.
                    e.CellElement.Image = null;
                    e.CellElement.ToolTipText = "";
                }
            }
        }

        /// <summary>
        /// Loads one page of process logs for the current environment. The page size is decided by
        /// ProcessReader.
        /// </summary>
        private void LoadProcessLogs(int pageNo)
        {
            var reader = new ProcessReader(Globals.Environment);
            ProcessesBindingSource.DataSource = reader.GetProcessesByEnvironmentId(Globals.Environment.Id, pageNo);
        }

        /// <summary>
        /// The helper moves the page first, then that page is loaded, so the grid and the helper
        /// show the same page.
        /// </summary>
        private void ProcessLogsPreviousPage_Click(object sender, EventArgs e)
        {
            ProcessLogsPagingHelper.PreviousPage();
            LoadProcessLogs(ProcessLogsPagingHelper.CurrentPageNo);
            ProcessesGridView.MasterTemplate.Refresh();
        }

        private void ProcessLogsNextPage_Click(object sender, EventArgs e)
        {
            ProcessLogsPagingHelper.NextPage();
            LoadProcessLogs(ProcessLogsPagingHelper.CurrentPageNo);
            ProcessesGridView.MasterTemplate.Refresh();
        }

#if false // Refresh_Click of the Logs page is built from Admin.EnvironmentCommands.cs: it also recounts the pages.
        /// <summary>
        /// Always loads page 1.
        /// </summary>
        private void Refresh_Click(object sender, EventArgs e)
        {
            LoadProcessLogs(1);
        }
#endif

        /// <summary>
        /// Cancels whatever operation holds this token source.
        /// </summary>
        private void CancelValidate_Click(object sender, EventArgs e)
        {
            CancellationTokenSource.Cancel();
        }

        #endregion

        #region Options

        /// <summary>
        /// Options are shown as string values with a type tag. Booleans are shown as "On" or "Off"
        /// and are turned back into bool in SaveOptions.
        /// </summary>
        private void LoadOptions()
        {
            var items = new List<Option>();
            items.Add(new Option("LogRetentionLimit", Globals.Environment.LogRetentionLimit.ToString(), "int", "The number of session logs to retain. Once this limit is reached, old logs will be replaced."));
            items.Add(new Option("ProcessIdleSeconds", Globals.Environment.ProcessIdleSeconds.ToString(), "int", "The amount of time (in seconds) with no activity before the process is considered idle."));
            items.Add(new Option("ProcessTimeoutSeconds", Globals.Environment.ProcessTimeoutSeconds.ToString(), "int", "The amount of time (in seconds) with no activity before the process is considered incomplete (timed-out)."));
            items.Add(new Option("ShowUserPasswordInLogs", Globals.Environment.ShowUserPasswordInLogs ? "On" : "Off", "bool", "Should the password for a new user be shown in the logs?"));
            OptionsBindingSource.DataSource = items;
        }

        /// <summary>
        /// Writes the grid values back to the environment by code. Codes not listed here are
        /// ignored.
        /// </summary>
        private void SaveOptions()
        {
            foreach (var row in OptionsGridView.Rows)
            {
                var code = ((Option)row.DataBoundItem).Code;
                var value = ((Option)row.DataBoundItem).Value;
                switch (code)
                {
                    case "ProcessIdleSeconds":
                        // int.Parse throws if the value is not a whole number. The spin editors
                        // keep edited values numeric.
                        Globals.Environment.ProcessIdleSeconds = int.Parse(value);
                        break;
                    case "ProcessTimeoutSeconds":
                        Globals.Environment.ProcessTimeoutSeconds = int.Parse(value);
                        break;
                    case "ShowUserPasswordInLogs":
                        // Any value other than exactly "On" turns password logging off.
                        if (value == "On") Globals.Environment.ShowUserPasswordInLogs = true;
                        else Globals.Environment.ShowUserPasswordInLogs = false;
                        break;
                    case "LogRetentionLimit":
                        Globals.Environment.LogRetentionLimit = int.Parse(value);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Sets an icon per option code. Both second-based options share the expiry icon.
        /// </summary>
        private void OptionsGridView_DataBindingComplete(object sender, GridViewBindingCompleteEventArgs e)
        {
            if (OptionsGridView.Rows == null || OptionsGridView.Rows.Count == 0) return;
            foreach (var row in OptionsGridView.Rows)
            {
                var item = (Option)row.DataBoundItem;
                if (item.Code == "ProcessIdleSeconds" || item.Code == "ProcessTimeoutSeconds")
                {
                    row.Cells["Image"].Value = Properties.Resources.account_expires;
                }
                else if (item.Code == "ShowUserPasswordInLogs")
                {
                    row.Cells["Image"].Value = Properties.Resources.password;
                }
                else if (item.Code == "LogRetentionLimit")
                {
                    row.Cells["Image"].Value = Properties.Resources.log24;
                }
            }
        }

        /// <summary>
        /// Picks the editor for each option's value cell. These ranges are the only bounds applied
        /// here.
        /// </summary>
        private void OptionsGridView_EditorRequired(object sender, EditorRequiredEventArgs e)
        {
            var item = (Option)OptionsGridView.CurrentCell.RowInfo.DataBoundItem;
            if (item.Code == "ProcessIdleSeconds")
            {
                var editor = new GridSpinEditor();
                // The idle time ranges from 10 to 300 seconds.
                editor.MinValue = 10;
                editor.MaxValue = 300;
                e.EditorType = typeof(GridSpinEditor);
                e.Editor = editor;
            }
            else if (item.Code == "ProcessTimeoutSeconds")
            {
                var editor = new GridSpinEditor();
                // The timeout ranges from 10 to 1000 seconds. Nothing here requires it to exceed
                // the idle time.
                editor.MinValue = 10;
                editor.MaxValue = 1000;
                e.EditorType = typeof(GridSpinEditor);
                e.Editor = editor;
            }
            else if (item.Code == "ShowUserPasswordInLogs")
            {
                // The check box edits the "On"/"Off" value of the password-logging option.
                var editor = new RadCheckBoxEditor();
                e.EditorType = typeof(Telerik.WinControls.UI.RadCheckBox);
                e.Editor = editor;
            }
            else if (item.Code == "LogRetentionLimit")
            {
                var editor = new GridSpinEditor();
                // Retention ranges from 10 to 1,000,000 logs.
                editor.MinValue = 10;
                editor.MaxValue = 1000000;
                e.EditorType = typeof(GridSpinEditor);
                e.Editor = editor;
            }
        }

        #endregion

        #region Entra

        /// <summary>
        /// Opens the dialog that tests the cloud directory connection.
        /// </summary>
        private void CheckEntraConnection_Click(object sender, EventArgs e)
        {
            var popup = new Entra.CheckEntraConnection();
            popup.ShowDialog(this);
        }

        #endregion

        private void SchedulePage_Paint(object sender, PaintEventArgs e)
        {

        }
    }
}
