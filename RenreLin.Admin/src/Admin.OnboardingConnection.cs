/*
 * Handles the admin form's editing of the onboarding source connection and related environment
 * settings. Text boxes and the identity-host list write their values straight into
 * Globals.Environment.SourceInfo and then call SetTitle, so the shared Globals.Environment object
 * is the state that every handler reads and changes. Before the selected environment changes, the
 * user is offered a save of pending changes. Other handlers validate mapping expressions into
 * InvalidExpressions, fill the list of "pro" environments, and open help and connection-check
 * dialogs. One handler refreshes group mappings against the on-premises directory or Entra and
 * then recolors the group grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RenreLin.EntraService;
using RenreLin.Helpers;
using RenreLin.ProcessLogging;
using RenreLin.Store;
using Telerik.WinControls.UI;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI.Localization;
using RenreLin.TALMENEXService.Ready;
using RenreLin.TALMENEXService.Onboarding;
using RenreLin.TALMENEXService.Pro;
using RenreLin.Models;
using RenreLin.Admin.Onboarding;
using RenreLin.ADService;
using Microsoft.Win32.TaskScheduler;
using System.Diagnostics;
using RenreLin.Models.Source;

namespace RenreLin.Admin
{
    public partial class Admin : RadForm
    {
        #region IContainer
        /// <summary>
        /// Releases designer-created components only on an explicit dispose. components stays null
        /// when the designer added none, hence the check, while base.Dispose still runs in every
        /// case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Runs before the selection moves, so cancelling here keeps the current environment
        /// selected. With no environment loaded or no pending changes, the switch goes ahead
        /// without a prompt.
        /// </summary>
        private void EnvironmentList_SelectedIndexChanging(object sender, Telerik.WinControls.UI.Data.PositionChangingCancelEventArgs e)
        {
            //check if the environment has changed
            if (Globals.Environment != null && Globals.Environment.HasChanges)
            {
                var result = MessageBox.Show(this, "You have unsaved changes. Do you want to save them before switching environments?", "Save Changes",
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                // Yes saves and then lets the switch go ahead. No matches neither case, so the
                // switch proceeds and the unsaved changes are left behind. Cancel stops the
                // switch.
                switch (result)
                {
                    case DialogResult.Yes:
                        SaveEnvironment();
                        break;
                    case DialogResult.Cancel:
                        e.Cancel = true;
                        break;
                }
            }
        }

        private void EntraConnectionAccountQuickTip_Click(object sender, EventArgs e)
        {
            // For example, SourceType "pro" gives "talmenex-pro". Any TargetType other than "onprem" is
            // sent as "entra".
            var source = "talmenex-" + Globals.Environment.SourceType;
            var target = Globals.Environment.TargetType == "onprem" ? "active-directory" : "entra";
            var url = $"https://guide.example/guide/entra-connection?source={source}&target={target}";
            Process.Start(url);
        }

        private void APIInfoCheckOnboardingConnection_Click(object sender, EventArgs e)
        {
            // Picks the sign-in host from the prefix of the selected item's text. A label matching
            // none of the five prefixes falls back to the same host as "Production USA". The same
            // mapping is repeated in APIInfoOnboardingIdentityHost_SelectedIndexChanged, so a new
            // region must be added in both places.
            var identityHost = "https://signin.ultipro.com";
            if (APIInfoOnboardingIdentityHost.SelectedItem.Text.StartsWith("Production USA"))
            {
                identityHost = "https://signin.ultipro.com";
            }
            else if (APIInfoOnboardingIdentityHost.SelectedItem.Text.StartsWith("Production CAN"))
            {
                identityHost = "https://signin.ultipro.ca";
            }
            else if (APIInfoOnboardingIdentityHost.SelectedItem.Text.StartsWith("Production GCP"))
            {
                identityHost = "https://signin.talmenex.net";
            }
            else if (APIInfoOnboardingIdentityHost.SelectedItem.Text.StartsWith("Test USA"))
            {
                identityHost = "https://signin-test.ultipro.com";
            }
            else if (APIInfoOnboardingIdentityHost.SelectedItem.Text.StartsWith("Test CAN"))
            {
                identityHost = "https://signin-test.ultipro.ca";
            }
            else
            {
                identityHost = "https://signin.ultipro.com";
            }

            var sourceInfo = new SourceInfo(Globals.Environment.Id, APIInfoOnboardingHost.Text, APIInfoOnboardingClientID.Text, APIInfoOnboardingClientSecret.Text, APIInfoOnboardingTenant.Text, identityHost);

            var form = new CheckTALMENEXOnboardingAPIConnection();
            // One handler serves two menu items, and the one named
            // APIInfoCheckOnboardingConnectionAdvanced opens the dialog in advanced mode. The cast
            // assumes the sender is a RadMenuItem and throws otherwise.
            if (((RadMenuItem)sender).Name == "APIInfoCheckOnboardingConnectionAdvanced")
            {
                form.Advanced = true;
            }
            // The dialog is modal, so this handler returns only after the check dialog closes.
            form.ShowDialog(this);
        }

        private void APIInfoOnboardingHost_TextChanged(object sender, EventArgs e)
        {
            // Normalizes the host as the user types, so " My Host.COM " becomes "myhost.com". Only
            // the host is lower-cased. Client ID and tenant keep their case but lose all spaces,
            // while the secret loses only its leading and trailing whitespace.
            APIInfoOnboardingHost.Text = APIInfoOnboardingHost.Text.ToLower().Trim().Replace(" ", "");
            // The stored value is the normalized text rather than what was typed.
            Globals.Environment.SourceInfo.Host = APIInfoOnboardingHost.Text;
            SetTitle();
        }

        private void APIInfoOnboardingClientID_TextChanged(object sender, EventArgs e)
        {
            APIInfoOnboardingClientID.Text = APIInfoOnboardingClientID.Text.Trim().Replace(" ", "");
            Globals.Environment.SourceInfo.ClientID = APIInfoOnboardingClientID.Text;
            SetTitle();
        }

        private void APIInfoOnboardingClientSecret_TextChanged(object sender, EventArgs e)
        {
            APIInfoOnboardingClientSecret.Text = APIInfoOnboardingClientSecret.Text.Trim();
            Globals.Environment.SourceInfo.ClientSecret = APIInfoOnboardingClientSecret.Text;
            SetTitle();
        }

        private void APIInfoOnboardingTenant_TextChanged(object sender, EventArgs e)
        {
            APIInfoOnboardingTenant.Text = APIInfoOnboardingTenant.Text.Trim().Replace(" ", "");
            Globals.Environment.SourceInfo.Tenant = APIInfoOnboardingTenant.Text;
            SetTitle();
        }

        private void APIInfoOnboardingIdentityHost_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            // Writes the chosen sign-in host into the environment as soon as the selection
            // changes. It uses the same prefix mapping and fallback as the connection check.
            if (APIInfoOnboardingIdentityHost.SelectedItem.Text.StartsWith("Production USA"))
            {
                Globals.Environment.SourceInfo.IdentityHost = "https://signin.ultipro.com";
            }
            else if (APIInfoOnboardingIdentityHost.SelectedItem.Text.StartsWith("Production CAN"))
            {
                Globals.Environment.SourceInfo.IdentityHost = "https://signin.ultipro.ca";
            }
            else if (APIInfoOnboardingIdentityHost.SelectedItem.Text.StartsWith("Production GCP"))
            {
                Globals.Environment.SourceInfo.IdentityHost = "https://signin.talmenex.net";
            }
            else if (APIInfoOnboardingIdentityHost.SelectedItem.Text.StartsWith("Test USA"))
            {
                Globals.Environment.SourceInfo.IdentityHost = "https://signin-test.ultipro.com";
            }
            else if (APIInfoOnboardingIdentityHost.SelectedItem.Text.StartsWith("Test CAN"))
            {
                Globals.Environment.SourceInfo.IdentityHost = "https://signin-test.ultipro.ca";
            }
            else
            {
                Globals.Environment.SourceInfo.IdentityHost = "https://signin.ultipro.com";
            }
            SetTitle();
        }
        /// <summary>
        /// Checks each mapping's expression against Globals.Employee, using the validator that
        /// matches its result type. A validator returns null or an empty string when the expression
        /// is valid and an error message otherwise. Each failure is appended to InvalidExpressions
        /// as "expression - message", so "x" with message "bad" gives "x - bad". The method returns
        /// true only when InvalidExpressions is null or empty after the loop.
        /// </summary>
        public bool CheckExpressions()
        {
            foreach (var v in Globals.Environment.Mappings)
            {

                if (v.ExpressionResultType == ExpressionResultTypes.RESULT_STRING)
                {
                    var result = ExpressionHelper.IsValidStringExpression(v.Expression, Globals.Employee);
                    if (!String.IsNullOrEmpty(result))
                    {
                        // The list is created only on the first failure, so it stays null while
                        // every expression is valid.
                        if (InvalidExpressions == null)
                        {
                            InvalidExpressions = new List<string>();
                        }
                        InvalidExpressions.Add(v.Expression + " - " + result);
                    }
                }
                else if (v.ExpressionResultType == ExpressionResultTypes.RESULT_BOOL)
                {
                    var result = ExpressionHelper.IsValidBoolExpression(v.Expression, Globals.Employee);
                    if (!String.IsNullOrEmpty(result))
                    {
                        if (InvalidExpressions == null)
                        {
                            InvalidExpressions = new List<string>();
                        }
                        InvalidExpressions.Add(v.Expression + " - " + result);
                    }
                }
                else if (v.ExpressionResultType == ExpressionResultTypes.RESULT_DATETIME)
                {
                    var result = ExpressionHelper.IsValidDateTimeExpression(v.Expression, Globals.Employee);
                    if (!String.IsNullOrEmpty(result))
                    {
                        if (InvalidExpressions == null)
                        {
                            InvalidExpressions = new List<string>();
                        }
                        InvalidExpressions.Add(v.Expression + " - " + result);
                    }
                }
                else if (v.ExpressionResultType == ExpressionResultTypes.RESULT_INT || v.ExpressionResultType == ExpressionResultTypes.RESULT_DOUBLE)
                {
                    var result = ExpressionHelper.IsValidNumericExpression(v.Expression, Globals.Employee);
                    if (!String.IsNullOrEmpty(result))
                    {
                        if (InvalidExpressions == null)
                        {
                            InvalidExpressions = new List<string>();
                        }
                        InvalidExpressions.Add(v.Expression + " - " + result);
                    }
                }
                else
                {
                    // A mapping with any other result type is only logged to the console and never
                    // makes the check fail.
                    Console.WriteLine("incorrect data type");
                }
            }

            return InvalidExpressions != null && InvalidExpressions.Count > 0 ? false : true;
        }
        /// <summary>
        /// Shows the environment picker and its label only while the option is switched on.
        /// </summary>
        private void IncludeTALMENEXProValues_ValueChanged(object sender, EventArgs e)
        {
            lblIncludeTALMENEXProValuesEnvironment.Visible = IncludeTALMENEXProValues.Value;
            IncludeTALMENEXProValuesEnvironment.Visible = IncludeTALMENEXProValues.Value;
        }

        private void SetIncludeTALMENEXProValues(Boolean includeTALMENEXProValues)
        {
            IncludeTALMENEXProValues.Value = includeTALMENEXProValues;
            // Calling the handler directly keeps the picker's visibility in step with the value,
            // whether or not the assignment raised ValueChanged.
            IncludeTALMENEXProValues_ValueChanged(IncludeTALMENEXProValues, null);
        }

        /// <summary>
        /// Rebuilds the picker from Environments, keeping only entries whose SourceType is "pro".
        /// Each item takes the environment's Id as its value and its trimmed Description as its
        /// text. Clearing first keeps repeated loads from adding duplicate items.
        /// </summary>
        private void LoadTALMENEXProEnvironmentsList()
        {
            IncludeTALMENEXProValuesEnvironment.Items.Clear();
            foreach (var env in Environments)
            {
                if (env.SourceType == "pro")
                {
                    var item = new RadListDataItem()
                    {
                        Value = env.Id,
                        Text = env.Description.Trim()
                    };
                    if (env.Id == Globals.Environment.SourceInfo.UsePaging)
                    {
                        item.Selected = true;
                    }
                    IncludeTALMENEXProValuesEnvironment.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Asks for confirmation, then refreshes every group mapping except the two special entries
        /// against the environment's target directory, and finally redraws the group grid. Targets
        /// other than "onprem" and "entra" leave the mappings untouched, but the grid is still
        /// redrawn.
        /// </summary>
        private async void ReloadGroupMappingNames_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("This process updates group names and re-links group mappings to use the group ID instead of the CN value. Do you want to continue?", "Reload Group Mapping?", MessageBoxButtons.YesNo, MessageBoxIcon.Hand) == DialogResult.Yes)
            {
                foreach (var groupMapping in Globals.Environment.GetGroupMappings().Where(x => x.Name != "Remove from All Groups" && x.Name != "Ignore Group Mappings"))
                {
                    if (Globals.Environment.TargetType == "onprem")
                    {
                        try
                        {
                            // A GroupId that contains "CN=" is still a distinguished-name style
                            // identifier. The group is therefore looked up by distinguished name
                            // alone, and the id is replaced by the group's SID.
                            if (groupMapping.GroupId.Contains("CN="))
                            {
                                var group = GroupHelper.GetGroupDirectoryEntry(Globals.Environment.TargetInfo, groupMapping.GroupDistinguishedName, null);
                                if (group == null)
                                {
                                    // A group that cannot be found is skipped and keeps its
                                    // current Valid flag.
                                    continue;
                                }
                                // objectSid holds the binary SID. SecurityIdentifier converts it
                                // to its string form, such as "S-1-5-21-...", which becomes the
                                // new GroupId.
                                var groupId = new System.Security.Principal.SecurityIdentifier((byte[])group.Properties["objectSid"][0], 0).ToString();
                                groupMapping.GroupId = groupId;
                                groupMapping.Name = group.Properties["name"][0].ToString();
                                groupMapping.Valid = true;
                            }
                            else
                            {
                                // A mapping that already uses a non-DN id is looked up by both
                                // distinguished name and id. When the group is found, the stored
                                // name and distinguished name are overwritten with the directory's
                                // current values.
                                var group = GroupHelper.GetGroupDirectoryEntry(Globals.Environment.TargetInfo, groupMapping.GroupDistinguishedName, groupMapping.GroupId);
                                if (group != null)
                                {
                                    groupMapping.Name = group.Properties["name"][0].ToString();
                                    groupMapping.GroupDistinguishedName = group.Properties["distinguishedName"][0].ToString();
                                    groupMapping.Valid = true;
                                }
                            }
                        }
                        catch (Exception)
                        {
                            // Any lookup or conversion error marks the mapping invalid rather than
                            // stopping the loop.
                            groupMapping.Valid = false;
                        }
                    }
                    else if (Globals.Environment.TargetType == "entra")
                    {
                        try
                        {
                            // A new reader service is created for each mapping, and each GetGroup
                            // call is awaited in turn, so mappings are processed one at a time.
                            var entraReaderService = new EntraReaderService(Globals.Environment);

                            var group = await entraReaderService.GetGroup(groupMapping.GroupId);
                            if (group != null)
                            {
                                groupMapping.Name = group.Name;
                                // For Entra groups, the distinguished-name field holds the group's
                                // id.
                                groupMapping.GroupDistinguishedName = group.GroupId;
                                groupMapping.Valid = true;
                            }
                        }
                        catch (Exception)
                        {
                            groupMapping.Valid = false;
                        }
                    }
                }
                // Redraws the grid with the updated mapping objects before the per-row icons are
                // set.
                GroupMappingsGridView.MasterTemplate.Refresh();
                foreach (var row in GroupMappingsGridView.Rows)
                {
                    if (row.DataBoundItem == null)
                    {
                        return;
                    }
                    var groupMapping = (Mapping)row.DataBoundItem;
                    // The two special entries keep their own icons whatever their Valid flag.
                    // Other rows show the red icon with an error text when invalid, and otherwise
                    // the normal icon with the error text cleared.
                    if (groupMapping.Name == "Remove from All Groups")
                    {
                        row.Cells["Image"].Value = Properties.Resources.remove_from_all_groups24;
                    }
                    else if (groupMapping.Name == "Ignore Group Mappings")
                    {
                        row.Cells["Image"].Value = Properties.Resources.ignore_green24;
                    }
                    else if (!groupMapping.Valid)
                    {
                        row.Cells["Image"].Value = Properties.Resources.group_red24;
                        row.Cells["Image"].ErrorText = "Group mapping is invalid";
                    }
                    else
                    {
                        row.Cells["Image"].Value = Properties.Resources.group24;
                        row.Cells["Image"].ErrorText = null;
                    }
                }
                SetTitle();
            }
        }
    }
}
