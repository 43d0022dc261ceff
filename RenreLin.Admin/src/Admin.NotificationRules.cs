/*
 * Runs the notification-rule tabs of the admin form for three events: On Insert, On Update and On
 * Disable. Each add handler asks the shared Globals.Environment to add a notification for its
 * event and shows any exception text in a message box. It then rebinds that event's grid from the
 * environment's matching getter, refreshes it and calls SetTitle. Each grid row is a
 * NotificationMappings group. A remove handler confirms with the user and then removes every inner
 * Mapping of the current row from the environment's Mappings collection before rebinding. The
 * DataBindingComplete handlers give every row of a grid that grid's fixed event icon.
 */
using RenreLin.Models;
using System;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace RenreLin.Admin
{
    public partial class Admin: Telerik.WinControls.UI.RadForm
    {
        /// <summary>
        /// The event kind is picked only by the string passed to AddNotificationMappings. Any
        /// exception is caught, and its message appears under a caption saying the On Insert
        /// maximum was reached, whatever the real cause was. The rebind and SetTitle run after the
        /// try/catch, so they also run when the add fails.
        /// </summary>
        private void AddOnInsertNotification_Click(object sender, EventArgs e)
        {
            try
            {
                Globals.Environment.AddNotificationMappings("OnInsert");
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "Max On Insert Notifications Reached", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            // The grid is rebound by giving the binding source a new result from
            // GetOnInsertNotificationMappings, not by editing the bound list. A failed add
            // therefore still leaves the grid showing whatever the environment now holds.
            OnInsertNotificationsBindingSource.DataSource = Globals.Environment.GetOnInsertNotificationMappings();
            OnInsertNotificationsGridView.MasterTemplate.Refresh();
            SetTitle();
        }

        /// <summary>
        /// Follows the same flow as the On Insert handler, but passes "OnUpdate" and rebinds the On
        /// Update grid from GetOnUpdateNotificationMappings.
        /// </summary>
        private void AddOnUpdateNotification_Click(object sender, EventArgs e)
        {
            try
            {
                Globals.Environment.AddNotificationMappings("OnUpdate");
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "Max On Update Notifications Reached", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            OnUpdateNotificationsBindingSource.DataSource = Globals.Environment.GetOnUpdateNotificationMappings();
            OnUpdateNotificationsGridView.MasterTemplate.Refresh();
            SetTitle();
        }

        /// <summary>
        /// Follows the same flow as the On Insert handler, but passes "OnDisable" and rebinds the
        /// On Disable grid from GetOnDisableNotificationMappings.
        /// </summary>
        private void AddOnDisableNotification_Click(object sender, EventArgs e)
        {
            try
            {
                Globals.Environment.AddNotificationMappings("OnDisable");
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "Max On Disable Notifications Reached", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            OnDisableNotificationsBindingSource.DataSource = Globals.Environment.GetOnDisableNotificationMappings();
            OnDisableNotificationsGridView.MasterTemplate.Refresh();
            SetTitle();
        }

        /// <summary>
        /// With no current cell there is nothing to remove, so the handler returns before SetTitle
        /// runs. If the user answers No, nothing changes, but SetTitle still runs.
        /// </summary>
        private void RemoveOnInsertNotification_Click(object sender, EventArgs e)
        {
            if (OnInsertNotificationsGridView.CurrentCell == null)
            {
                return;
            }
            // The row's DataBoundItem is cast directly, so every row of this grid must be bound to
            // a NotificationMappings.
            Models.Notification.NotificationMappings mappings = (Models.Notification.NotificationMappings)OnInsertNotificationsGridView.CurrentCell.RowInfo.DataBoundItem;

            if (MessageBox.Show(this, "Are you sure that you want to remove the On Insert notification?", 
                "Remove On Insert Notification", 
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The loop walks the group's own Mappings list and removes each entry from a
                // different collection, Globals.Environment.Mappings. After that the grid is
                // rebuilt from the environment.
                foreach (Mapping mapping in mappings.Mappings)
                {
                    Globals.Environment.Mappings.Remove(mapping);
                }
                OnInsertNotificationsBindingSource.DataSource = Globals.Environment.GetOnInsertNotificationMappings();
                OnInsertNotificationsGridView.MasterTemplate.Refresh();
            }
            SetTitle();
        }

        /// <summary>
        /// Works like the On Insert remove, for the On Update grid and
        /// GetOnUpdateNotificationMappings.
        /// </summary>
        private void RemoveOnUpdateNotification_Click(object sender, EventArgs e)
        {
            if (OnUpdateNotificationsGridView.CurrentCell == null)
            {
                return;
            }
            Models.Notification.NotificationMappings mappings = (Models.Notification.NotificationMappings)OnUpdateNotificationsGridView.CurrentCell.RowInfo.DataBoundItem;

            if (MessageBox.Show(this, "Are you sure that you want to remove the On Update notification?", 
                "Remove On Update Notification", 
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                foreach (Mapping mapping in mappings.Mappings)
                {
                    Globals.Environment.Mappings.Remove(mapping);
                }
                OnUpdateNotificationsBindingSource.DataSource = Globals.Environment.GetOnUpdateNotificationMappings();
                OnUpdateNotificationsGridView.MasterTemplate.Refresh();
            }
            SetTitle();
        }

        /// <summary>
        /// Works like the On Insert remove, for the On Disable grid and
        /// GetOnDisableNotificationMappings.
        /// </summary>
        private void RemoveOnDisableNotification_Click(object sender, EventArgs e)
        {
            if (OnDisableNotificationsGridView.CurrentCell == null)
            {
                return;
            }
            Models.Notification.NotificationMappings mappings = (Models.Notification.NotificationMappings)OnDisableNotificationsGridView.CurrentCell.RowInfo.DataBoundItem;

            if (MessageBox.Show(this, "Are you sure that you want to remove the On Disable notification?", 
                "Remove On Disable Notification", 
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                foreach (Mapping mapping in mappings.Mappings)
                {
                    Globals.Environment.Mappings.Remove(mapping);
                }
                OnDisableNotificationsBindingSource.DataSource = Globals.Environment.GetOnDisableNotificationMappings();
                OnDisableNotificationsGridView.MasterTemplate.Refresh();
            }
            SetTitle();
        }

        /// <summary>
        /// Returns early when the grid has no rows. Otherwise it writes the insert icon into the
        /// Image cell of every row, because the icon depends on the grid and not on the row's data.
        /// </summary>
        private void OnInsertNotificationsGridView_DataBindingComplete(object sender, Telerik.WinControls.UI.GridViewBindingCompleteEventArgs e)
        {
            if (OnInsertNotificationsGridView.Rows == null || OnInsertNotificationsGridView.Rows.Count == 0)
            {
                return;
            }
            foreach (GridViewRowInfo rule in OnInsertNotificationsGridView.Rows)
            {
                rule.Cells["Image"].Value = Properties.Resources.notification_message_insert24;
            }
        }

        /// <summary>
        /// Gives every row of the On Update grid the update icon once binding finishes.
        /// </summary>
        private void OnUpdateNotificationsGridView_DataBindingComplete(object sender, Telerik.WinControls.UI.GridViewBindingCompleteEventArgs e)
        {
            if (OnUpdateNotificationsGridView.Rows == null || OnUpdateNotificationsGridView.Rows.Count == 0)
            {
                return;
            }
            foreach (GridViewRowInfo rule in OnUpdateNotificationsGridView.Rows)
            {
                rule.Cells["Image"].Value = Properties.Resources.notification_message_update24;
            }
        }

        /// <summary>
        /// Gives every row of the On Disable grid the disable icon once binding finishes.
        /// </summary>
        private void OnDisableNotificationsGridView_DataBindingComplete(object sender, Telerik.WinControls.UI.GridViewBindingCompleteEventArgs e)
        {
            if (OnDisableNotificationsGridView.Rows == null || OnDisableNotificationsGridView.Rows.Count == 0)
            {
                return;
            }
            foreach (GridViewRowInfo rule in OnDisableNotificationsGridView.Rows)
            {
                rule.Cells["Image"].Value = Properties.Resources.notification_message_disable24;
            }
        }
    }
}
