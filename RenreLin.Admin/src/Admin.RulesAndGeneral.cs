/*
 * Handles most editing on the admin form's rule and settings tabs: provisioning rules,
 * identity-match expressions, the employee filter, stored notification messages, the Link
 * Explorer, AD global catalog options and source settings. Most settings handlers write the
 * control's value straight into the shared Globals.Environment and then call SetTitle. Grid
 * DataBindingComplete handlers fill the display-only icon cells. Double-click handlers open
 * dialogs and write the result back. Identity-match changes go through GetIdentityMatchMapping:
 * the handler edits its IdentityMatchExpressions, sets IdentityMatchChanged and reloads the grid
 * with LoadIdentityMatchRule. Notification messages are read and deleted through a new
 * NotificationStore each time, at the page held in NotificationPagingHelper.CurrentPageNo.
 */
using RenreLin.Admin.Notification;
using RenreLin.Helpers;
using RenreLin.Models;
using RenreLin.Models.Target;
using RenreLin.Models.Target.AD;
using Microsoft;
using Microsoft.Win32;
using System;
using System.Linq;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.DirectoryServices;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;
using RenreLin.Store;

using RenreLin.Models.Target.Entra;
using RenreLin.Models.Notification;
using Helper = RenreLin.Admin.Helpers.Helper;
using IdentityMatchMapping = RenreLin.Models.Mapping;

namespace RenreLin.Admin
{
	public partial class Admin: RadForm
	{
        /// <summary>
        /// A double-click on the HelpImage column opens a QuickTips dialog chosen by the rule's
        /// Name. A rule name with no case reaches default and opens nothing. A double-click on any
        /// other column edits the rule: Identity goes through SetMapIdentity, and every other rule
        /// goes through Helper.ChangeMapping.
        /// </summary>
        private void ProvisionRulesGridView_CellDoubleClick(object sender, GridViewCellEventArgs e)
        {
            // Rows with no bound item are ignored, and SetTitle is skipped for them.
            if (e.Row.DataBoundItem == null)
            {
                return;
            }
            // The mapping is read from CurrentCell, not e.Row, so this relies on the
            // double-clicked row having become current.
            Mapping mapping = (Mapping)ProvisionRulesGridView.CurrentCell.RowInfo.DataBoundItem;
            if (e.Column.Name == "HelpImage")
            {
                switch (mapping.Name)
                {
                    case "Auto Provision":
                        {
                            // Only the Auto Provision tip is given the environment's SourceType.
                            // Each dialog's result is discarded.
                            _ = new QuickTips.AutoProvisionConditions(Globals.Environment.SourceType).ShowDialog(this);
                            break;
                        }
                    case "Identity":
                        {
                            _ = new QuickTips.Identity().ShowDialog(this);
                            break;
                        }
                    case "User Logon Name Suffix":
                        {
                            _ = new QuickTips.UserLogonNameSuffix().ShowDialog(this);
                            break;
                        }
                    case "Password":
                        {
                            _ = new QuickTips.Password().ShowDialog(this);
                            break;
                        }
                    case "Password Never Expires":
                        {
                            _ = new QuickTips.PasswordNeverExpires().ShowDialog(this);
                            break;
                        }
                    case "Account Type":
                        {
                            _ = new QuickTips.AccountType().ShowDialog(this);
                            break;
                        }
                    case "User Must Change Password At Next Logon":
                        {
                            _ = new QuickTips.UserMustChangePasswordAtNextLogon().ShowDialog(this);
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }
            else
            {
                // Identity is detected here by Name, but
                // ProvisionRulesGridView_DataBindingComplete picks icons by LDAPAttribute.
                if (mapping.Name == "Identity")
                {
                    SetMapIdentity();
                }
                else
                {
                    Helper.ChangeMapping(mapping, this);
                }
                // The Mapping object is edited in place, so a refresh is enough to redraw its row
                // without rebinding.
                ProvisionRulesGridView.MasterTemplate.Refresh();
            }
            SetTitle();
        }

        /// <summary>
        /// Every row gets the green help icon. The row icon is chosen by comparing LDAPAttribute in
        /// order, with a continue after each match. AccountType reuses the provisioning_conditions
        /// icon and UserMustChangePasswordAtNextLogon reuses the password icon. An attribute that
        /// matches no case leaves the Image cell unset.
        /// </summary>
        private void ProvisionRulesGridView_DataBindingComplete(object sender, GridViewBindingCompleteEventArgs e)
        {
            if (ProvisionRulesGridView.Rows == null || ProvisionRulesGridView.Rows.Count == 0)
            {
                return;
            }
            foreach (GridViewRowInfo rule in ProvisionRulesGridView.Rows)
            {
                // The cast requires every row of this grid to be bound to a Mapping.
                Mapping mapping = (Mapping)rule.DataBoundItem;
                rule.Cells["HelpImage"].Value = Properties.Resources.help_green;
                if (mapping.LDAPAttribute == "AutoProvision")
                {
                    rule.Cells["Image"].Value = Properties.Resources.provisioning_conditions;
                }
                else
                {
                    if (mapping.LDAPAttribute == "Identity")
                    {
                        rule.Cells["Image"].Value = Properties.Resources.user_logon_name;
                        continue;
                    }
                    if (mapping.LDAPAttribute == "userPrincipalNameSuffix")
                    {
                        rule.Cells["Image"].Value = Properties.Resources.user_logon_name_suffix;
                        continue;
                    }
                    if (mapping.LDAPAttribute == "password")
                    {
                        rule.Cells["Image"].Value = Properties.Resources.password;
                        continue;
                    }
                    if (mapping.LDAPAttribute == "passwordNeverExpires")
                    {
                        rule.Cells["Image"].Value = Properties.Resources.password_never_expires;
                        continue;
                    }
                    if (mapping.LDAPAttribute == "AccountType")
                    {
                        rule.Cells["Image"].Value = Properties.Resources.provisioning_conditions;
                        continue;
                    }
                    if (mapping.LDAPAttribute == "UserMustChangePasswordAtNextLogon")
                    {
                        rule.Cells["Image"].Value = Properties.Resources.password;
                    }
                }
            }                
        }

        /// <summary>
        /// Image and Equals are display-only cells that are filled after each binding.
        /// AddIdentityMatchExpression_Click sets the same two values on the row it selects.
        /// </summary>
        private void IdentityMatchExpressionsGridView_DataBindingComplete(object sender, GridViewBindingCompleteEventArgs e)
        {
            if (IdentityMatchExpressionsGridView.Rows == null || IdentityMatchExpressionsGridView.Rows.Count == 0)
            {
                return;
            }
            foreach (GridViewRowInfo expression in IdentityMatchExpressionsGridView.Rows)
            {
                expression.Cells["Image"].Value = Properties.Resources.link;
                expression.Cells["Equals"].Value = "==";
            }            
        }

        /// <summary>
        /// Editing an identity-match expression goes through a temporary Mapping named "Identity
        /// Match". That mapping gets the row's current Expression and is opened in
        /// SimpleExpressionMapping with user expressions turned off. The row's
        /// IdentityMatchExpression is changed only when the dialog returns OK.
        /// </summary>
        private void IdentityMatchExpressionsGridView_CellDoubleClick(object sender, GridViewCellEventArgs e)
        {
            if (e.Row.DataBoundItem == null)
            {
                return;
            }
            if (IdentityMatchExpressionsGridView.CurrentRow != null)
            {
                IdentityMatchExpression identity_match_expression = (IdentityMatchExpression)IdentityMatchExpressionsGridView.CurrentCell.RowInfo.DataBoundItem;
                Mapping mapping = new Mapping(Globals.Environment.SourceType, Globals.Environment.TargetType, "Identity Match", "IdentityMatch");
                // SetDefaultExpression runs first, and then the row's own expression replaces the
                // default, so the dialog opens on what is currently stored.
                mapping.SetDefaultExpression();                
                mapping.Expression = identity_match_expression.Expression;
                SimpleExpressionMapping dialog = new SimpleExpressionMapping(Globals.Environment.SourceType, Globals.Environment.TargetType, mapping, null, null)
                {
                    AllowUserExpression = false
                };
                //Don't allow the user to switch from a simple mapping to a conditional mapping
                dialog.SwitchToConditionalExpression.Visible = false;

                // On OK the new expression is copied back to the row. The environment's
                // identity-match mapping is flagged as changed, and the grid is reloaded from it.
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    identity_match_expression.Expression = dialog.Mapping.Expression;                                        
                    //Get the mapping associated with this identity match rule
                    IdentityMatchMapping identity_match_mapping = Globals.Environment.GetIdentityMatchMapping();
                    identity_match_mapping.IdentityMatchChanged = true;
                    this.LoadIdentityMatchRule();
                    IdentityMatchExpressionsGridView.MasterTemplate.Refresh();
                }                
            }
            this.SetTitle();
        }

        /// <summary>
        /// The dialog returns a field name. A user object is built for the environment's target
        /// type: EntraUser when TargetType is "entra", otherwise ADUser. The object is read by
        /// reflection to find that field's default expression, which seeds the new identity-match
        /// expression.
        /// </summary>
        private void AddIdentityMatchExpression_Click(object sender, EventArgs e)
        {
            AddIdentityMatchExpression dialog = new AddIdentityMatchExpression(Globals.Environment);
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                string selectedUserField = dialog.SelectedUserField;
                //Get an instance of user object

                IUser targetUser;
                if (Globals.Environment.TargetType == "entra")
                {
                    targetUser = new EntraUser(Globals.Environment.SourceType);
                }
                else
                {
                    targetUser = new ADUser(Globals.Environment.SourceType);
                }

                // The property is found by name after each '-' becomes '_'; for example, a field
                // "a-b" looks up property "a_b". The property must exist and carry exactly one
                // Mappable attribute, because SingleOrDefault gives null when there is none and
                // throws when there are several.
                Mappable attribute_info = targetUser.GetType().GetProperty(selectedUserField.Replace("-", "_")).GetCustomAttributes(typeof(Mappable), true).Cast<Mappable>().SingleOrDefault<Mappable>();
                //Create identity match grid item
                IdentityMatchExpression identity_match_expression = new IdentityMatchExpression(Globals.Environment.SourceType, Globals.Environment.TargetType, selectedUserField, attribute_info.DefaultExpression);                
                //Add the expression to the identity match mapping
                Globals.Environment.GetIdentityMatchMapping().IdentityMatchExpressions.Add(identity_match_expression);                
                //Load environment identity match rules
                this.LoadIdentityMatchRule();
                // After the reload, the row whose LDAPAttribute equals the field name as returned
                // by the dialog (with its dashes) becomes selected and current. Its icon and "=="
                // cells are set, and the loop stops at the first match.
                foreach (GridViewRowInfo rule in IdentityMatchExpressionsGridView.Rows)
                {
                    if (((IdentityMatchExpression)rule.DataBoundItem).LDAPAttribute == dialog.SelectedUserField)
                    {
                        rule.IsSelected = true;
                        rule.IsCurrent = true;
                        rule.Cells["Image"].Value = Properties.Resources.link;
                        rule.Cells["Equals"].Value = "==";
                        break;
                    }                    
                }

                Globals.Environment.GetIdentityMatchMapping().IdentityMatchChanged = true;
            }
            this.SetTitle();
        }

        /// <summary>
        /// No current cell means nothing to delete, and SetTitle is skipped. The row is read from
        /// CurrentRow after the user confirms.
        /// </summary>
        private void RemoveIdentityMatchExpression_Click(object sender, EventArgs e)
        {
            if (IdentityMatchExpressionsGridView.CurrentCell == null)
            {
                return;
            }
            if (MessageBox.Show(this, "Are you sure that you want to delete this expression?", "Delete Expression", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                IdentityMatchExpression identity_match_expression = (IdentityMatchExpression)IdentityMatchExpressionsGridView.CurrentRow.DataBoundItem;
                // The expression is removed from the environment's identity-match mapping by
                // reference. The reload then rebinds the grid without it, and the mapping is
                // flagged as changed.
                Globals.Environment.GetIdentityMatchMapping().IdentityMatchExpressions.Remove(identity_match_expression);                               
                //Load environment match identity match rules                
                this.LoadIdentityMatchRule();
                Globals.Environment.GetIdentityMatchMapping().IdentityMatchChanged = true;                
            }
            SetTitle();
        }

        /// <summary>
        /// Turning the filter off hides the grid, clears HasFilter and empties the filter mapping's
        /// Expression. Turning it back on only shows the grid again and sets HasFilter, so the
        /// earlier expression is not brought back.
        /// </summary>
        private void UseEmployeeFilter_ValueChanged(object sender, EventArgs e)
        {
            if (!UseEmployeeFilter.Value)
            {
                EmployeeFilterRuleGridView.Visible = false;
                Globals.Environment.HasFilter = false;
                Globals.Environment.GetEmployeeFilterMapping().Expression = string.Empty;
            }
            else
            {
                EmployeeFilterRuleGridView.Visible = true;
                Globals.Environment.HasFilter = true;
            }
            EmployeeFilterRuleGridView.MasterTemplate.Refresh();
            this.SetTitle();
        }
        
        /// <summary>
        /// Returns when the row has no bound item or no cell is current. A MessageDetails result of
        /// OK means the message is deleted by Id. The current page is then read again from a fresh
        /// NotificationStore. Any exception from the delete or the reload gives one generic error
        /// box. This handler does not call SetTitle.
        /// </summary>
        private void NotificationMessagesGridView_CellDoubleClick(object sender, GridViewCellEventArgs e)
        {
            if (e.Row.DataBoundItem == null)
            {
                return;
            }
            if (NotificationMessagesGridView.CurrentCell == null)
            {
                return;
            }
            Models.Notification.Message message = (Models.Notification.Message)NotificationMessagesGridView.CurrentCell.RowInfo.DataBoundItem;

            MessageDetails dialog = new MessageDetails(message);
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    NotificationStore notification_data_store = new NotificationStore();
                    notification_data_store.DeleteMessage(message.Id);

                    this.NotificationMessagesBindingSource.DataSource = notification_data_store.GetMessages(Globals.Environment.Id, NotificationPagingHelper.CurrentPageNo);
                    NotificationMessagesGridView.MasterTemplate.Refresh();
                }
                catch (Exception)
                {
                    MessageBox.Show(this, "An error occurred while trying to delete the notification.", "Delete Notification Failed", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Reloads the page number NotificationPagingHelper already holds and redraws the grid.
        /// </summary>
        private void RefreshNotifications_Click(object sender, EventArgs e)
        {
            this.LoadNotificationMessages(NotificationPagingHelper.CurrentPageNo);                        
            NotificationMessagesGridView.MasterTemplate.Refresh();
        }

        /// <summary>
        /// DeleteMessagesByEnvironment reports success with a bool and does not throw here. On
        /// success the grid is cleared by nulling its data source, not by reloading it.
        /// </summary>
        private void DeleteAllNotifications_Click(object sender, EventArgs e)
        {
            NotificationStore notification_data_store = new NotificationStore();

            if (MessageBox.Show(this, "Are you sure that you want to delete all the notifications for this environment?",
                "Delete All Notifications", MessageBoxButtons.YesNo, MessageBoxIcon.Hand) == DialogResult.Yes)
            {
                bool deleted = notification_data_store.DeleteMessagesByEnvironment(Globals.Environment.Id);
                if (deleted)
                {
                    this.NotificationMessagesBindingSource.DataSource = null;
                    NotificationMessagesGridView.MasterTemplate.Refresh();
                    MessageBox.Show(this, "All the notifications for this environment have been deleted.", "All Notifications Deleted", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(this, "An error occurred while trying to delete the notifications for this environment.", "Delete Notifications Failed", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// NextPage changes CurrentPageNo first, so the load below reads the new page. Any page
        /// bounds are kept by NotificationPagingHelper.
        /// </summary>
        private void NotificationMessagesNextPage_Click(object sender, EventArgs e)
        {
            NotificationPagingHelper.NextPage();
            this.LoadNotificationMessages(NotificationPagingHelper.CurrentPageNo);
            NotificationMessagesGridView.MasterTemplate.Refresh();
        }

        /// <summary>
        /// PreviousPage changes CurrentPageNo before the load, as in the next-page handler.
        /// </summary>
        private void NotificationMessagesPreviousPage_Click(object sender, EventArgs e)
        {
            NotificationPagingHelper.PreviousPage();
            this.LoadNotificationMessages(NotificationPagingHelper.CurrentPageNo);
            NotificationMessagesGridView.MasterTemplate.Refresh();
        }

        /// <summary>
        /// If the environment has unsaved changes, OK runs Save_Click with LinkExplorer as the
        /// sender and null event args, and Cancel leaves without opening anything. An OK/Cancel box
        /// returns only those two results. The explorer opens modeless with Show, given the
        /// environment's Id and Description.
        /// </summary>
        private void LinkExplorer_Click(object sender, EventArgs e)
        {
            if (Globals.Environment.HasChanges)
            {   
                switch (MessageBox.Show(this, "All changes must be saved before opening the Link Explorer.", "Save Changes?", MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
                {
                    case DialogResult.OK:
                        Save_Click(this.LinkExplorer, null);
                        break;
                    case DialogResult.Cancel:
                        return;
                }
            }

            LinkExplorer explorer = new LinkExplorer(Globals.Environment.SourceType, Globals.Environment.TargetType);
            explorer.SourceEnvironmentId = Globals.Environment.Id;
            explorer.SourceEnvironmentName = Globals.Environment.Description;
            explorer.Show();            
        }

        /// <summary>
        /// Turning UseGC off also forces SetGC off. The SetGC switch and its label are shown only
        /// while UseGC is on.
        /// </summary>
        private void ADInfoUseGC_ValueChanged(object sender, EventArgs e)
        {
            if (!ADInfoUseGC.Value)
            {
                ADInfoSetGC.Value = false;
            }

            ADInfoSetGC.Visible = ADInfoSetGCLabel.Visible = ADInfoUseGC.Value;

            // ADInfoSetGC_ValueChanged is called directly because turning UseGC on leaves SetGC's
            // value unchanged. That change alone would not make SetGC's own handler fix the
            // visibility of the global catalog fields.
            this.ADInfoSetGC_ValueChanged(ADInfoSetGC, null);

            Globals.Environment.TargetInfo.UseGC = ADInfoUseGC.Value;            
            this.SetTitle();
        }

        /// <summary>
        /// The domain, user name, password and check-connection controls are visible only while
        /// SetGC is on. The value is also stored on TargetInfo.SetGC.
        /// </summary>
        private void ADInfoSetGC_ValueChanged(object sender, EventArgs e)
        {                        
            //Show GC UserName, Password & Test Connection only if the SetGC is checked
            ADInfoGCDomain.Visible = ADInfoGCDomainLabel.Visible = ADInfoSetGC.Value;

            ADInfoGCUserName.Visible = ADInfoGCUserNameLabel.Visible = ADInfoSetGC.Value;

            ADInfoGCPassword.Visible = ADInfoGCPasswordLabel.Visible = ADInfoSetGC.Value;

            ADInfoCheckGCConnection.Visible = ADInfoSetGC.Value;            
            Globals.Environment.TargetInfo.SetGC = ADInfoSetGC.Value;

            this.SetTitle();
        }

        /// <summary>
        /// Copies the text into TargetInfo on every text change, so the environment always holds
        /// what is typed.
        /// </summary>
        private void ADInfoGCDomain_TextChanged(object sender, EventArgs e)
        {
            Globals.Environment.TargetInfo.GCDomain = ADInfoGCDomain.Text;
            this.SetTitle();
        }

        private void ADInfoGCUserName_TextChanged(object sender, EventArgs e)
        {
            Globals.Environment.TargetInfo.GCUserName = ADInfoGCUserName.Text;
            this.SetTitle();
        }

        private void ADInfoGCPassword_TextChanged(object sender, EventArgs e)
        {
            // The password is stored on TargetInfo exactly as typed, on each change.
            Globals.Environment.TargetInfo.GCPassword = ADInfoGCPassword.Text;
            this.SetTitle();
        }

        private void Description_TextChanged(object sender, EventArgs e)
        {
            Globals.Environment.Description = Description.Text;
            this.SetTitle();
        }

        private void LoggingMode_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {            
            // Stores the selected value's string form, not the item's display text.
            Globals.Environment.LoggingMode = LoggingMode.SelectedValue.ToString();
            this.SetTitle();
        }

        private void LookbackDays_ValueChanged(object sender, EventArgs e)
        {            
            // The control's value is cast to int before it is stored on the source filter.
            Globals.Environment.SourceInfo.SourceFilter.LookbackDays = (int)LookbackDays.Value;
            this.SetTitle();
        }

        private void Schedule_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            // With no selected item the repetition interval stays 0. Otherwise the item's Value is
            // parsed as an int; for example, a Value of "60" stores 60, and a non-numeric Value
            // would throw FormatException.
            int interval = 0;
            if (Schedule.SelectedItem != null)
            {
                interval = int.Parse(Schedule.SelectedItem.Value.ToString());
            }
            Globals.Environment.Schedule.RepetitionInterval = interval;
            this.SetTitle();
        }

        /// <summary>
        /// Maps the selected item's display text to a page size. Thousands are written with commas,
        /// so "2,000" stores 2000. Any text not listed falls to default and stores 0, the same as
        /// "0". This handler does not call SetTitle.
        /// </summary>
        private void UsePaging_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            switch (UsePaging.SelectedItem.Text)
            {
                case "0":
                    Globals.Environment.SourceInfo.UsePaging = 0;
                    break;
                case "100":
                    Globals.Environment.SourceInfo.UsePaging = 100;                    
                    break;
                case "200":
                    Globals.Environment.SourceInfo.UsePaging = 200;
                    break;
                case "300":
                    Globals.Environment.SourceInfo.UsePaging = 300;
                    break;
                case "400":
                    Globals.Environment.SourceInfo.UsePaging = 400;
                    break;
                case "500":
                    Globals.Environment.SourceInfo.UsePaging = 500;
                    break;
                case "1,000":
                    Globals.Environment.SourceInfo.UsePaging = 1000;                    
                    break;
                case "2,000":
                    Globals.Environment.SourceInfo.UsePaging = 2000;
                    break;
                case "3,000":
                    Globals.Environment.SourceInfo.UsePaging = 3000;
                    break;
                case "4,000":
                    Globals.Environment.SourceInfo.UsePaging = 4000;
                    break;
                case "5,000":
                    Globals.Environment.SourceInfo.UsePaging = 5000;
                    break;
                case "6,000":
                    Globals.Environment.SourceInfo.UsePaging = 6000;
                    break;
                case "7,000":
                    Globals.Environment.SourceInfo.UsePaging = 7000;
                    break;
                case "8,000":
                    Globals.Environment.SourceInfo.UsePaging = 8000;
                    break;
                case "9,000":
                    Globals.Environment.SourceInfo.UsePaging = 9000;
                    break;
                case "10,000":
                    Globals.Environment.SourceInfo.UsePaging = 10000;
                    break;
                default:
                    Globals.Environment.SourceInfo.UsePaging = 0;
                    break;
            }
        }
    }
}
