/*
 * Shows the notification's mappings in a read-only grid and lets the user edit one by
 * double-clicking its row. The constructor builds ShadowMappings by calling ShadowCopy on each of
 * the seven mappings of the passed NotificationMappings, in a fixed order. The load handler binds
 * that list to the grid and sets the window title from Type. When binding completes, each row gets
 * a Type-specific icon, and the help button uses Type to pick which quick-tip dialog to open.
 * Apply and Cancel close the form with the DialogResult values set in the designer.
 */
using RenreLin.Models;
using RenreLin.ProcessLogging;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using RenreLin.Admin.Properties;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;
using RenreLin.Models.Notification;
using Telerik.WinControls;
using System.Windows.Forms.VisualStyles;
using Helper = RenreLin.Admin.Helpers.Helper;

namespace RenreLin.Admin.Notification
{
	public partial class Notification : RadForm
	{
		private Telerik.WinControls.Themes.MaterialTheme materialTheme1;
		private RadGridView NotificationMappingsGridView;
		private RadButton Cancel;
		private RadButton Apply;
        private BindingSource NotificationBindingSource;
		private RadButton NotificationsQuickHelp;

        /// <summary>
        /// Kept for its Type string, which drives the title, the row icons and the help dialog, and
        /// as the source of the copies in ShadowMappings.
        /// </summary>
        public NotificationMappings NotificationMappings { get; set; }
        public List<Mapping> ShadowMappings { get; set; }
        /// <summary>
        /// These fixed indexes 0 to 6 hold only when every ShadowCopy call in the constructor
        /// returned non-null. A skipped null shifts later entries down one: with a null CC copy,
        /// SubjectMapping returns the body entry, and BodyTypeMapping at index 6 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public Mapping ConditionMapping { get { return ShadowMappings[0]; } }
        public Mapping FromMapping { get { return ShadowMappings[1]; } }
        public Mapping ToMapping { get { return ShadowMappings[2]; } }
        public Mapping CCMapping { get { return ShadowMappings[3]; } }
        public Mapping SubjectMapping { get { return ShadowMappings[4]; } }
        public Mapping BodyMapping { get { return ShadowMappings[5]; } }
        public Mapping BodyTypeMapping { get { return ShadowMappings[6]; } }

        public Notification(NotificationMappings notificationMappings)
		{
			InitializeComponent();
            NotificationMappings = notificationMappings;

            ShadowMappings = new List<RenreLin.Models.Mapping>();
            // Each copy is added only when non-null, and in the same order the index properties
            // above read them.
            var tempMapping = notificationMappings.ConditionMapping.ShadowCopy();
            if (tempMapping != null) ShadowMappings.Add(tempMapping);

                tempMapping = notificationMappings.FromMapping.ShadowCopy();
            if (tempMapping != null) ShadowMappings.Add(tempMapping);

            tempMapping = notificationMappings.ToMapping.ShadowCopy();
            if (tempMapping != null) ShadowMappings.Add(tempMapping);

            tempMapping = notificationMappings.CCMapping.ShadowCopy();
            if (tempMapping != null) ShadowMappings.Add(tempMapping);

            tempMapping = notificationMappings.SubjectMapping.ShadowCopy();
            if (tempMapping != null) ShadowMappings.Add(tempMapping);

            tempMapping = notificationMappings.BodyMapping.ShadowCopy();
            if (tempMapping != null) ShadowMappings.Add(tempMapping);

            tempMapping = notificationMappings.BodyTypeMapping.ShadowCopy();
            if (tempMapping != null) ShadowMappings.Add(tempMapping);

        }

		private void Notification_Load(object sender, EventArgs e)
		{
            // Binding fills the grid with one row per entry in ShadowMappings. A Type other than
            // the four matched below keeps the designer title "Notification".
            NotificationBindingSource.DataSource = ShadowMappings;
            if (NotificationMappings.Type == "OnInsert")
            {
                Text = "On Insert Notification";
            }
            else if (NotificationMappings.Type == "OnUpdate")
            {
                Text = "On Update Notification";
            }
            else if (NotificationMappings.Type == "OnDisable")
            {
                Text = "On Disable Notification";
            }
            else if (NotificationMappings.Type == "OnComplete")
            {
                Text = "On Complete Notification";
            }
        }

		private void NotificationMappingsGridView_Click(object sender, EventArgs e)
		{

		}

		private void NotificationMappingsGridView_DataBindingComplete(object sender, GridViewBindingCompleteEventArgs e)
		{
            // Returns early when there are no rows. Otherwise every row gets the same icon chosen
            // by Type, and an unmatched Type sets no image on any row.
            if (NotificationMappingsGridView.Rows == null
                || NotificationMappingsGridView.Rows.Count == 0) return;
            foreach (GridViewRowInfo gridViewRowInfo in NotificationMappingsGridView.Rows)
            {
                if (NotificationMappings.Type == "OnInsert")
                {
                    gridViewRowInfo.Cells["Image"].Value = Resources.notification_message_insert24;
                }
                else if (NotificationMappings.Type == "OnUpdate")
                {
                    gridViewRowInfo.Cells["Image"].Value = Resources.notification_message_update24;
                }
                else if (NotificationMappings.Type == "OnDisable")
                {
                    gridViewRowInfo.Cells["Image"].Value = Resources.notification_message_disable24;
                }
                else if (NotificationMappings.Type == "OnComplete")
                {
                    gridViewRowInfo.Cells["Image"].Value = Resources.notification_message_complete24;
                }
            }
        }

		private void NotificationMappingsGridView_CellDoubleClick(object sender, GridViewCellEventArgs e)
		{
			// Double-clicks on rows with no bound item are ignored. The mapping passed on is read
			// from the current cell's row rather than from e.Row. Refresh redraws the grid so any
			// change made through Helper.ChangeMapping shows in the rows.
			if (e.Row.DataBoundItem == null) return;
			Helper.ChangeMapping((RenreLin.Models.Mapping)NotificationMappingsGridView.CurrentCell.RowInfo.DataBoundItem, this);
			NotificationMappingsGridView.MasterTemplate.Refresh();
		}

		private void Apply_Click(object sender, EventArgs e)
		{

		}

		private void NotificationsQuickHelp_Click(object sender, EventArgs e)
		{
            // Each of the four known Type values opens its own quick-tip form as a modal dialog
            // owned by this form, and an unmatched Type opens nothing.
            switch (NotificationMappings.Type)
            {
                case "OnInsert":
                    {
                        var tipForm = new RenreLin.Admin.QuickTips.Notification.OnInsertNotificationQuickTip();
                        tipForm.ShowDialog(this);
                        break;
                    }
                case "OnUpdate":
                    {
                        var tipForm = new RenreLin.Admin.QuickTips.Notification.OnUpdateNotificationQuickTip();
                        tipForm.ShowDialog(this);
                        break;
                    }
                case "OnDisable":
                    {
                        var tipForm = new RenreLin.Admin.QuickTips.Notification.OnDisableNotificationQuickTip();
                        tipForm.ShowDialog(this);
                        break;
                    }
                case "OnComplete":
                    {
                        var tipForm = new RenreLin.Admin.QuickTips.Notification.OnCompleteNotificationQuickTip();
                        tipForm.ShowDialog(this);
                        break;
                    }
            }
        }
    }
}
