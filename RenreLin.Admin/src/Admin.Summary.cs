/*
 * Fills the summary labels from Globals.Environment. Link, filter and auto-provision text come
 * ready-made from the environment, and field and group mappings are shown as counts. The
 * notifications line is built from the On Insert, On Update, On Disable and On Complete counts,
 * and reads "Off" when all four are zero.
 */
using System;
using System.Windows.Forms;
using RenreLin.Models;

namespace RenreLin.Admin
{
    public partial class Admin : Telerik.WinControls.UI.RadForm
    {
        private void LoadSummaryInfo()
        {
            // The same limit of 60 is passed to both GetLinkSummary and GetFilterSummary, and
            // those methods decide how it is applied.
            int maximum_mapping_name_length = 60;

            //Link Summary            
            this.SummaryLink.Text = Globals.Environment.GetLinkSummary(maximum_mapping_name_length);

            //Filter Summary
            this.SummaryFilter.Text = Globals.Environment.GetFilterSummary(maximum_mapping_name_length);

            //Provision Summary            
            this.SummaryProvision.Text = Globals.Environment.GetAutoProvisionSummary();

            //Field Summary
            this.SummaryFieldMappings.Text = Globals.Environment.GetFieldMappingsCount().ToString();

            //Group Summary            
            this.SummaryGroupMappings.Text = Globals.Environment.GetGroupMappingsCount().ToString();

            // Each non-zero count adds a segment that ends in ", ". A zero count adds an empty
            // string, so that event is left out.
            string on_insert_notification_summary = string.Empty;
            int on_insert_notification_count = Globals.Environment.GetOnInsertNotificationCount();
            if (on_insert_notification_count != 0)
            {
                on_insert_notification_summary = $"On Insert ({on_insert_notification_count}), ";
            }

            string on_update_notification_summary = string.Empty;
            int on_update_notification_count = Globals.Environment.GetOnUpdateNotificationCount();
            if (on_update_notification_count != 0)
            {
                on_update_notification_summary = $"On Update ({on_update_notification_count}), ";
            }

            string on_disable_notification_summary = string.Empty;
            int on_disable_notification_count = Globals.Environment.GetOnDisableNotificationCount();
            if (on_disable_notification_count != 0)
            {
                on_disable_notification_summary = $"On Disable ({on_disable_notification_count}), ";
            }

            string on_complete_notification_summary = string.Empty;
            int on_complete_notification_count = Globals.Environment.GetOnCompleteNotificationCount();
            if (on_complete_notification_count != 0)
            {
                on_complete_notification_summary = $"On Complete ({on_complete_notification_count}), ";
            }

            // "Off" is shown only when all four counts are zero. Any other case has at least one
            // segment.
            if (on_insert_notification_count == 0 &&
                on_update_notification_count == 0 &&
                on_disable_notification_count == 0 &&
                on_complete_notification_count == 0)
            {
                this.SummaryNotifications.Text = "Off";
            }
            else
            {
                // Each segment is either empty or non-blank text, so the checks add exactly the
                // segments that have content, in insert, update, disable, complete order.
                string notification_summary = //add each string only if it has content
                    (!string.IsNullOrWhiteSpace(on_insert_notification_summary) ? on_insert_notification_summary : "") +
                    (!string.IsNullOrWhiteSpace(on_update_notification_summary) ? on_update_notification_summary : "") +
                    (!string.IsNullOrWhiteSpace(on_disable_notification_summary) ? on_disable_notification_summary : "") +
                    (!string.IsNullOrWhiteSpace(on_complete_notification_summary) ? on_complete_notification_summary : "");

                // Cuts the final ", ". For example, an insert count of 2 and a complete count of 1
                // give "On Insert (2), On Complete (1), ", which becomes "On Insert (2), On
                // Complete (1)". The else branch guarantees the string is long enough.
                this.SummaryNotifications.Text = notification_summary.Substring(0, notification_summary.Length - 2);
            }
        }
    }
}
