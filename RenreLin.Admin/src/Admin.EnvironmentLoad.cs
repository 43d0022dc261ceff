/*
 * Binds one stored environment's settings to the admin editor and writes edits back into the
 * in-memory environment. LoadEnvironments reads every environment from the store, rebuilds the
 * list with scheduled-task icons, and then loads one environment, preferring the id it is given.
 * LoadEnvironmentAsync replaces Globals.Environment. It then fills the source page chosen by
 * SourceType and the target page chosen by TargetType, binds mappings and notifications, and last
 * fetches platform config fields and org level names. The TextChanged and ValueChanged handlers
 * copy control values into Globals.Environment and call SetTitle, so they rely on an environment
 * already being loaded.
 */
using RenreLin.Admin.AD;
using RenreLin.Admin.Entra;
using RenreLin.Admin.Onboarding;
using RenreLin.Admin.Pro;
using RenreLin.Helpers;
using RenreLin.Models;
using RenreLin.Models.Source;
using RenreLin.Models.Target;
using RenreLin.Service;
using RenreLin.Store;
using RenreLin.TALMENEXService;
using RenreLin.TALMENEXService.Onboarding;
using RenreLin.TALMENEXService.Pro;
using RenreLin.TALMENEXService.Ready;
using CsvHelper.Configuration;
using System;
using System.Diagnostics;
using System.DirectoryServices;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;
using static System.Environment;
using static Microsoft.Win32.TaskScheduler.TaskService;

namespace RenreLin.Admin
{
    public partial class Admin : RadForm
    {
        private void APIInfoReadyUserName_TextChanged(object sender, EventArgs e)
        {
            // The trim runs on every keystroke, so a space typed at the end is removed at once:
            // "ab " becomes "ab". When trimming changes the text, this assignment raises the
            // handler again, and that nested call finds nothing to trim.
            APIInfoReadyUserName.Text = APIInfoReadyUserName.Text.Trim();
            Globals.Environment.SourceInfo.UserName = APIInfoReadyUserName.Text;
            SetTitle();
        }

        /// <summary>
        /// Trims the same way as the user name box. Every change also raises PasswordChanged,
        /// including changes caused by the trim itself.
        /// </summary>
        private void APIInfoReadyPassword_TextChanged(object sender, EventArgs e)
        {
            APIInfoReadyPassword.Text = APIInfoReadyPassword.Text.Trim();
            Globals.Environment.SourceInfo.Password = APIInfoReadyPassword.Text;
            // Marks the source password as edited whenever this box's text changes.
            Globals.Environment.SourceInfo.PasswordChanged = true;
            SetTitle();
        }

        private void APIInfoReadyAppKey_TextChanged(object sender, EventArgs e)
        {
            // The App Key box is stored as UserAccessKey. LoadEnvironmentAsync reads it back into
            // this box from the same property.
            APIInfoReadyAppKey.Text = APIInfoReadyAppKey.Text.Trim();
            Globals.Environment.SourceInfo.UserAccessKey = APIInfoReadyAppKey.Text;
            SetTitle();
        }

        private void APIInfoReadyCompany_TextChanged(object sender, EventArgs e)
        {
            // The Company box is stored as ClientAccessKey. This mirrors the Ready branch of
            // LoadEnvironmentAsync, which fills this box from that property.
            APIInfoReadyCompany.Text = APIInfoReadyCompany.Text.Trim();
            Globals.Environment.SourceInfo.ClientAccessKey = APIInfoReadyCompany.Text;
            SetTitle();
        }

        private void APIInfoReadySavedReportSystemId_TextChanged(object sender, EventArgs e)
        {
            // This value is kept on the source filter as CompanyId, not on SourceInfo itself. The
            // Ready load path reads it back from there.
            APIInfoReadySavedReportSystemId.Text = APIInfoReadySavedReportSystemId.Text.Trim();
            Globals.Environment.SourceInfo.SourceFilter.CompanyId = APIInfoReadySavedReportSystemId.Text;
            SetTitle();
        }

        private void APIInfoIncludeAlternatePhones_ValueChanged(object sender, EventArgs e)
        {
            // Toggles are stored directly, with no trimming or validation.
            Globals.Environment.SourceInfo.IncludeAlternatePhones = APIInfoIncludeAlternatePhones.Value;
            SetTitle();
        }

        private void APIInfoIncludeSecondaryJobs_ValueChanged(object sender, EventArgs e)
        {
            Globals.Environment.SourceInfo.IncludeSecondaryJobs = APIInfoIncludeSecondaryJobs.Value;
            SetTitle();
        }

        private void APIInfoCheckProConnectionPing_Click(object sender, EventArgs e)
        {
            var sourceInfo = new SourceInfo(Globals.Environment.Id, APIInfoHost.Text, APIInfoUserName.Text, APIInfoPassword.Text, 
                APIInfoClientAccessKey.Text, APIInfoUserAccessKey.Text);
            // Advanced = false opens the dialog in its basic mode. ShowDialog keeps the editor
            // blocked until the dialog closes.
            var form = new CheckTALMENEXProAPIConnection() { Advanced = false };
            form.ShowDialog(this);
        }

        private void APIInfoCheckProConnectionAdvanced_Click(object sender, EventArgs e)
        {
            var sourceInfo = new SourceInfo(Globals.Environment.Id, APIInfoHost.Text, APIInfoUserName.Text, APIInfoPassword.Text, 
                APIInfoClientAccessKey.Text, APIInfoUserAccessKey.Text);
            // Same dialog as the ping button, with Advanced = true selecting its advanced mode.
            var form = new CheckTALMENEXProAPIConnection() { Advanced = true };
            form.ShowDialog(this);
        }

        private void ADInfoCheckConnection_Click(object sender, EventArgs e)
        {
            // The main directory check takes domain and credentials from the primary AD fields.
            var targetInfo = new TargetInfo(Globals.Environment.Id, ADInfoDomain.Text, ADInfoUserName.Text, ADInfoPassword.Text, ADInfoUseSSL.Value);
            var form = new CheckADConnection(false);
            form.ShowDialog(this);
        }

        private void ADInfoCheckGCConnection_Click(object sender, EventArgs e)
        {
            // The GC variant reads domain and credentials from the GC fields but shares the main
            // SSL switch. The true argument to CheckADConnection selects the GC check.
            var targetInfo = new TargetInfo(Globals.Environment.Id, ADInfoGCDomain.Text, ADInfoGCUserName.Text, ADInfoGCPassword.Text, ADInfoUseSSL.Value);
            var form = new CheckADConnection(true);
            form.ShowDialog(this);
        }

        private void GetLDAPConnectionString_Click(object sender, EventArgs e)
        {
            try
            {
                DirectoryEntry directoryEntry = new DirectoryEntry("LDAP://RootDSE");
                // Setting the text raises ADInfoDomain_TextChanged, which copies the new path into
                // TargetInfo.Domain.
                ADInfoDomain.Text = "LDAP://" + directoryEntry.Properties["defaultNamingContext"][0].ToString();
            }
            catch (Exception ex)
            {
                // Any failure, such as a machine outside a domain or an unreachable directory, is
                // reported with the exception text. The user is asked to type the path in instead.
                MessageBox.Show(this, "Unable to get the current domain path. Please enter it in manually." + NewLine + NewLine + ex.Message, "Unable to Connect", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ADInfoDomain_TextChanged(object sender, EventArgs e)
        {
            // Unlike the Ready handlers, the AD fields are stored exactly as typed, with no
            // trimming.
            Globals.Environment.TargetInfo.Domain = ADInfoDomain.Text;            
            SetTitle();
        }

        private void ADInfoUserName_TextChanged(object sender, EventArgs e)
        {
            Globals.Environment.TargetInfo.UserName = ADInfoUserName.Text;
            SetTitle();
        }

        private void ADInfoPassword_TextChanged(object sender, EventArgs e)
        {
            Globals.Environment.TargetInfo.Password = ADInfoPassword.Text;
            SetTitle();
        }

        private void ADInfoUseSSL_ValueChanged(object sender, EventArgs e)
        {
            Globals.Environment.TargetInfo.UseSSL = ADInfoUseSSL.Value;
            SetTitle();
        }

        /// <summary>
        /// Reloads all environments and shows the one with currentEnvironmentId. If that id is null
        /// or not in the list, the first environment is shown instead: with ids 3 and 7 and a
        /// request for 5, environment 3 is loaded.
        /// </summary>
        private void LoadEnvironments(int? currentEnvironmentId)
        {
            Environments = StoreReader.GetEnvironments();
            LoadEnvironmentList();

            if (Environments == null || Environments.Count == 0)
            {
                // With no environments, the editor and the Save and Delete buttons are hidden, so
                // nothing acts on an unloaded Globals.Environment.
                EnvironmentPageView.Visible = false;
                Save.Visible = false;
                DeleteEnvironment.Visible = false;
            }
            else
            {
                EnvironmentPageView.Visible = true;
                Save.Visible = true;
                DeleteEnvironment.Visible = true;

                // Find confirms the id still exists, for example after a delete, before it is used
                // to load and select.
                if (currentEnvironmentId.HasValue && Environments.Find(x => x.Id == currentEnvironmentId) != null)
                {
                    LoadEnvironmentAsync(currentEnvironmentId.Value);
                    EnvironmentList.SelectedValue = currentEnvironmentId;
                    EnvironmentPageView.Visible = true;
                }
                else
                {
                    LoadEnvironmentAsync(Environments.FirstOrDefault().Id);
                    EnvironmentList.SelectedValue = Environments.FirstOrDefault().Id;
                }
            }
        }

        private void LoadEnvironmentList()
        {
            // The list is rebuilt from scratch, so items for environments that no longer exist are
            // dropped.
            EnvironmentList.Items.Clear();

            foreach (var environment in Environments)
            {
                // The scheduled-task check is written onto each environment object as well as used
                // for the icon. A result of 1 counts as scheduled; any other value does not.
                environment.HasScheduledTask = HasScheduledTask(environment.Id);

                // Value holds the environment Id, which UpdateEnvironmentState and selection use
                // to find the item. The description is trimmed for display only.
                RadListDataItem dataItem = new RadListDataItem()
                {
                    Value = environment.Id,
                    Text = environment.Description.Trim(),
                    ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft,
                    TextAlignment = System.Drawing.ContentAlignment.MiddleLeft,
                    TextImageRelation = TextImageRelation.ImageBeforeText
                };

                if (environment.HasScheduledTask == 1)
                {
                    dataItem.Image = Properties.Resources.enabled16;
                }
                else
                {
                    dataItem.Image = Properties.Resources.disabled16;
                }

                EnvironmentList.Items.Add(dataItem);
            }
        }

        /// <summary>
        /// Refreshes the scheduled-task flag and icon for the current environment without
        /// rebuilding the whole list. It expects the list to already hold an item whose Value
        /// equals Globals.Environment.Id, as LoadEnvironmentList builds it.
        /// </summary>
        private void UpdateEnvironmentState()
        {
            Globals.Environment.HasScheduledTask = HasScheduledTask(Globals.Environment.Id);

            // Item values are boxed ints set from environment Ids, so the cast matches the type
            // LoadEnvironmentList stored.
            RadListDataItem dataItem = EnvironmentList.Items.FirstOrDefault(x => (int)x.Value == Globals.Environment.Id);
            if (Globals.Environment.HasScheduledTask == 1)
            {
                dataItem.Image = Properties.Resources.enabled16;
            }
            else
            {
                dataItem.Image = Properties.Resources.disabled16;
            }
        }

        /// <summary>
        /// Returns the environment id saved by LoadEnvironmentAsync, or null when the registry read
        /// throws for any reason. A null passed to LoadEnvironments makes it fall back to the first
        /// environment.
        /// </summary>
        private int? GetCurrentEnvironment()
        {
            try
            {
                return RegistryService.GetCurrentEnvironment();
            }
            catch (Exception)
            {
            }

            return null;
        }

        private async Task LoadEnvironmentAsync(int environmentId)
        {
            // Replaces the global environment with a fresh copy from the store. The result may be
            // null, so everything that follows is guarded by the next check, except the tick.
            Globals.Environment = StoreReader.GetEnvironment(environmentId);

            // Runs the timer's tick logic once straight away, with no sender or event args,
            // instead of waiting for the next interval.
            timer_Tick(null, null);

            if (Globals.Environment != null)
            {
                // Saves the selected id so GetCurrentEnvironment can return it on the next start.
                RegistryService.SetCurrentEnvironment(Globals.Environment.Id);

                toolTip1.SetToolTip(DescriptionLabel, $"{Globals.Environment.Id}");
                Description.Text = Globals.Environment.Description;
                // Keeps the loaded description apart from the Description text box, which the user
                // can still edit.
                CurrentEnvironmentDescription = Globals.Environment.Description;
                SourceTargetType.Text = Globals.Environment.SourceTargetTypeDesc;

                // Column 1 names the target directory and column 3 the source, for each of the six
                // source and target pairs. Column 1 depends only on the target type: "onprem"
                // gives Active Directory and "entra" gives Entra ID. Any other pair leaves the
                // headers as they were.
                if (Globals.Environment.SourceType == "pro" && Globals.Environment.TargetType == "onprem")
                {
                    IdentityMatchExpressionsGridView.Columns[1].HeaderText = "Active Directory";
                    IdentityMatchExpressionsGridView.Columns[3].HeaderText = "TALMENEX";
                }
                else if (Globals.Environment.SourceType == "ready" && Globals.Environment.TargetType == "onprem")
                {
                    IdentityMatchExpressionsGridView.Columns[1].HeaderText = "Active Directory";
                    IdentityMatchExpressionsGridView.Columns[3].HeaderText = "TALMENEX";
                }
                else if (Globals.Environment.SourceType == "pro" && Globals.Environment.TargetType == "entra")
                {
                    IdentityMatchExpressionsGridView.Columns[1].HeaderText = "Entra ID";
                    IdentityMatchExpressionsGridView.Columns[3].HeaderText = "TALMENEX";
                }
                else if (Globals.Environment.SourceType == "ready" && Globals.Environment.TargetType == "entra")
                {
                    IdentityMatchExpressionsGridView.Columns[1].HeaderText = "Entra ID";
                    IdentityMatchExpressionsGridView.Columns[3].HeaderText = "TALMENEX";
                }
                else if (Globals.Environment.SourceType == "onboarding" && Globals.Environment.TargetType == "onprem")
                {
                    IdentityMatchExpressionsGridView.Columns[1].HeaderText = "Active Directory";
                    IdentityMatchExpressionsGridView.Columns[3].HeaderText = "TALMENEX";
                }
                else if (Globals.Environment.SourceType == "onboarding" && Globals.Environment.TargetType == "entra")
                {
                    IdentityMatchExpressionsGridView.Columns[1].HeaderText = "Entra ID";
                    IdentityMatchExpressionsGridView.Columns[3].HeaderText = "TALMENEX";
                }

                LoadTaskInfo(true);

                // Read after LoadTaskInfo, so it captures whatever that call has put in the
                // Enabled control for this environment.
                InitialEnabled = Enabled.Value;

                // Without a stored schedule, the first entry in the schedule list is selected.
                if (Globals.Environment.Schedule != null)
                {
                    Schedule.SelectedValue = Globals.Environment.Schedule.RepetitionInterval;
                }
                else
                {
                    Schedule.SelectedValue = Schedule.Items[0];
                }

                LoggingMode.SelectedValue = Globals.Environment.LoggingMode;

                // Exactly one of the three source connection pages is shown, chosen by SourceType.
                // Each branch needs a non-null SourceInfo.
                if (Globals.Environment.SourceType == "pro" && Globals.Environment.SourceInfo != null)
                {
                    EnvironmentPageView.Pages["TALMENEXProConnectionPage"].Item.Visibility = ElementVisibility.Visible;
                    EnvironmentPageView.Pages["TALMENEXReadyConnectionPage"].Item.Visibility = ElementVisibility.Collapsed;
                    EnvironmentPageView.Pages["TALMENEXOnboardingConnectionPage"].Item.Visibility = ElementVisibility.Collapsed;

                    LookbackDays.Value = Globals.Environment.SourceInfo.SourceFilter.LookbackDays;
                    APIInfoHost.Text = Globals.Environment.SourceInfo.Host;
                    APIInfoUserName.Text = Globals.Environment.SourceInfo.UserName;
                    APIInfoPassword.Text = Globals.Environment.SourceInfo.Password;
                    APIInfoClientAccessKey.Text = Globals.Environment.SourceInfo.ClientAccessKey;
                    APIInfoUserAccessKey.Text = Globals.Environment.SourceInfo.UserAccessKey;
                    APIInfoIncludeUserDefinedFields.Value = Globals.Environment.SourceInfo.IncludeUserDefinedFields;
                    APIInfoIncludePlatformConfigFields.Value = Globals.Environment.SourceInfo.IncludePlatformConfigFields;
                    APIInfoIncludeAlternatePhones.Value = Globals.Environment.SourceInfo.IncludeAlternatePhones;
                    APIInfoIncludeSecondaryJobs.Value = Globals.Environment.SourceInfo.IncludeSecondaryJobs;

                    // The numeric page size is turned into the dropdown's display text.
                    SetPaging(Globals.Environment.SourceInfo.UsePaging);
                }
                else if (Globals.Environment.SourceType == "ready" && Globals.Environment.SourceInfo != null)
                {
                    EnvironmentPageView.Pages["TALMENEXProConnectionPage"].Item.Visibility = ElementVisibility.Collapsed;
                    EnvironmentPageView.Pages["TALMENEXReadyConnectionPage"].Item.Visibility = ElementVisibility.Visible;
                    EnvironmentPageView.Pages["TALMENEXOnboardingConnectionPage"].Item.Visibility = ElementVisibility.Collapsed;

                    LookbackDays.Value = Globals.Environment.SourceInfo.SourceFilter.LookbackDays;
                    APIInfoReadyHost.Text = Globals.Environment.SourceInfo.Host;
                    APIInfoReadyUserName.Text = Globals.Environment.SourceInfo.UserName;
                    APIInfoReadyPassword.Text = Globals.Environment.SourceInfo.Password;
                    // These two lines are the reverse of the Company and App Key handlers: Company
                    // comes from ClientAccessKey and App Key from UserAccessKey.
                    APIInfoReadyCompany.Text = Globals.Environment.SourceInfo.ClientAccessKey;
                    APIInfoReadyAppKey.Text = Globals.Environment.SourceInfo.UserAccessKey;
                    APIInfoReadySavedReportSystemId.Text = Globals.Environment.SourceInfo.SourceFilter.CompanyId;
                }
                else if (Globals.Environment.SourceType == "onboarding" && Globals.Environment.SourceInfo != null)
                {
                    EnvironmentPageView.Pages["TALMENEXProConnectionPage"].Item.Visibility = ElementVisibility.Collapsed;
                    EnvironmentPageView.Pages["TALMENEXReadyConnectionPage"].Item.Visibility = ElementVisibility.Collapsed;
                    EnvironmentPageView.Pages["TALMENEXOnboardingConnectionPage"].Item.Visibility = ElementVisibility.Visible;

                    LookbackDays.Value = Globals.Environment.SourceInfo.SourceFilter.LookbackDays;
                    APIInfoOnboardingHost.Text = Globals.Environment.SourceInfo.Host;
                    APIInfoOnboardingClientID.Text = Globals.Environment.SourceInfo.ClientID;
                    APIInfoOnboardingClientSecret.Text = Globals.Environment.SourceInfo.ClientSecret;
                    APIInfoOnboardingTenant.Text = Globals.Environment.SourceInfo.Tenant;

                    // The five known identity host strings map in order to indexes 0 through 4.
                    // Any other value, including null, falls back to index 0, the same as the
                    // first entry.
                    if (Globals.Environment.SourceInfo.IdentityHost == "https://signin.ultipro.com")
                    {
                        APIInfoOnboardingIdentityHost.SelectedIndex = 0;
                    }
                    else if (Globals.Environment.SourceInfo.IdentityHost == "https://signin.ultipro.ca")
                    {
                        APIInfoOnboardingIdentityHost.SelectedIndex = 1;
                    }
                    else if (Globals.Environment.SourceInfo.IdentityHost == "https://signin.talmenex.net")
                    {
                        APIInfoOnboardingIdentityHost.SelectedIndex = 2;
                    }
                    else if (Globals.Environment.SourceInfo.IdentityHost == "https://signin-test.ultipro.com")
                    {
                        APIInfoOnboardingIdentityHost.SelectedIndex = 3;
                    }
                    else if (Globals.Environment.SourceInfo.IdentityHost == "https://signin-test.ultipro.ca")
                    {
                        APIInfoOnboardingIdentityHost.SelectedIndex = 4;
                    }
                    else
                    {
                        APIInfoOnboardingIdentityHost.SelectedIndex = 0;
                    }


                    // Any nonzero page size counts as paging on: 500 gives true, 0 gives false.
                    var usePaging = Globals.Environment.SourceInfo.UsePaging == 0 ? false : true;
                    SetIncludeTALMENEXProValues(usePaging);

                    LoadTALMENEXProEnvironmentsList();
                }
                else
                {
                    // Reached when the source type is not one of the three handled, or SourceInfo
                    // is null. Only the Pro page fields are cleared here.
                    APIInfoHost.Text = string.Empty;
                    APIInfoUserName.Text = string.Empty;
                    APIInfoPassword.Text = string.Empty;
                    APIInfoClientAccessKey.Text = string.Empty;
                    APIInfoUserAccessKey.Text = string.Empty;
                }
                // Shows either the Entra page or the AD page, chosen by TargetType. For Entra, the
                // host box shows TargetInfo.Domain.
                if (Globals.Environment.TargetType == "entra" && Globals.Environment.TargetType != null)
                {
                    EnvironmentPageView.Pages["EntraConnectionPage"].Item.Visibility = ElementVisibility.Visible;
                    EnvironmentPageView.Pages["ADConnectionPage"].Item.Visibility = ElementVisibility.Collapsed;

                    EntraConnectionHost.Text = Globals.Environment.TargetInfo.Domain;
                    EntraConnectionTenantID.Text = Globals.Environment.TargetInfo.EntraTenantID;
                    EntraConnectionClientID.Text = Globals.Environment.TargetInfo.EntraClientID;
                    EntraConnectionClientSecret.Text = Globals.Environment.TargetInfo.EntraClientSecret;
                }
                else if (Globals.Environment.TargetType == "onprem" && Globals.Environment.TargetType != null)
                {
                    EnvironmentPageView.Pages["EntraConnectionPage"].Item.Visibility = ElementVisibility.Collapsed;
                    EnvironmentPageView.Pages["ADConnectionPage"].Item.Visibility = ElementVisibility.Visible;

                    ADInfoDomain.Text = Globals.Environment.TargetInfo.Domain;
                    ADInfoUserName.Text = Globals.Environment.TargetInfo.UserName;
                    ADInfoPassword.Text = Globals.Environment.TargetInfo.Password;
                    ADInfoUseSSL.Value = Globals.Environment.TargetInfo.UseSSL;
                    ADInfoSetGC.Value = Globals.Environment.TargetInfo.SetGC;
                    ADInfoUseGC.Value = Globals.Environment.TargetInfo.UseGC;
                    ADInfoGCDomain.Text = Globals.Environment.TargetInfo.GCDomain;
                    ADInfoGCUserName.Text = Globals.Environment.TargetInfo.GCUserName;
                    ADInfoGCPassword.Text = Globals.Environment.TargetInfo.GCPassword;
                }
                else
                {
                    // An unknown target type resets every AD and GC field, including all three
                    // switches.
                    ADInfoDomain.Text = string.Empty;
                    ADInfoUserName.Text = string.Empty;
                    ADInfoPassword.Text = string.Empty;
                    ADInfoUseSSL.Value = false;
                    ADInfoUseGC.Value = false;
                    ADInfoSetGC.Value = false;
                    ADInfoGCDomain.Text = string.Empty;
                    ADInfoGCUserName.Text = string.Empty;
                    ADInfoGCPassword.Text = string.Empty;
                }

                // Without mappings, only the field and group bindings are cleared. Filter rules,
                // provisioning rules and notifications are not reloaded in that case.
                if (Globals.Environment.Mappings != null)
                {
                    FieldMappingsBindingSource.DataSource = Globals.Environment.GetFieldMappings();
                    GroupMappingsBindingSource.DataSource = Globals.Environment.GetGroupMappings();

                    if (Globals.Environment.TargetType == "entra") 
                    {
                        // The distinguished name column is hidden for the Entra target and shown
                        // for every other target type.
                        GroupMappingsGridView.Columns["GroupDistinguishedName"].IsVisible = false;
                    }
                    else 
                    {
                        GroupMappingsGridView.Columns["GroupDistinguishedName"].IsVisible = true;
                    }

                    LoadEmployeeFilterRule();
                    LoadIdentityMatchRule();
                    UseAutoProvision.Value = Globals.Environment.UseAutoProvision;
                    LoadProvisioningRules();

                    OnInsertNotificationsBindingSource.DataSource = Globals.Environment.GetOnInsertNotificationMappings();
                    OnUpdateNotificationsBindingSource.DataSource = Globals.Environment.GetOnUpdateNotificationMappings();
                    OnDisableNotificationsBindingSource.DataSource = Globals.Environment.GetOnDisableNotificationMappings();
                    OnCompleteNotificationsBindingSource.DataSource = Globals.Environment.GetOnCompleteNotificationMappings();

                    try
                    {
                        NotificationPagingHelper = new PagingHelper()
                        {
                            PageInfo = NotificationsPageInfo,
                            PreviousButton = NotificationMessagesPreviousPage,
                            NextButton = NotificationMessagesNextPage,
                            TotalPages = LoadNotificationMessagesPagesCount(),
                            CurrentPageNo = 1
                        };

                        LoadNotificationMessages(NotificationPagingHelper.CurrentPageNo);
                    }
                    catch (Exception ex)
                    {
                        // If counting or loading notifications fails, only the Notifications page
                        // is disabled and the error is shown. The rest of the load still runs.
                        EnvironmentPageView.Pages["NotificationsPage"].Enabled = false;
                        MessageBox.Show(this, ex.Message, "Notifications Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    FieldMappingsBindingSource.DataSource = null;
                    GroupMappingsBindingSource.DataSource = null;
                }

                // A lookback of 10000 days marks a full sync. With 10000, Full is checked; with 7,
                // Changes is checked. When SourceInfo is null, the null-conditional gives null, so
                // the == test is false and the != test is true, and Changes is checked.
                SyncTypeFull.IsChecked = Globals.Environment.SourceInfo?.SourceFilter.LookbackDays == 10000;
                SyncTypeChanges.IsChecked = Globals.Environment.SourceInfo?.SourceFilter.LookbackDays != 10000;
                SetSyncType();

                LoadOptions();

                // Resets the validation view, clears its data, and opens both page views on their
                // first page, so each newly loaded environment starts from the same screen.
                ProcessValidationMessagesGridView.Visible = false;
                FilterPanel.Visible = true;
                ProcessValidationMessagesBindingSource.DataSource = null;
                EnvironmentPageView.Visible = true;
                EnvironmentPageView.SelectedPage = EnvironmentPageView.Pages[0];
                NotificationsPageView.SelectedPage = NotificationsPageView.Pages[0];

                // The employee model is rebuilt for the current source and target pair.
                Globals.Employee = new Models.Employee(Globals.Environment.SourceType, Globals.Environment.TargetType, true);

                // Comparing with true treats a null SourceInfo the same as false. The employee's
                // platform config properties are set before all fields are fetched.
                if (Globals.Environment.SourceInfo?.IncludePlatformConfigFields == true)
                {
                    await PlatformConfigSchemaService.SetEmployeePlatformConfigProperties(Globals.Environment, Globals.Employee);
                    // Clearing first means that if the fetch below throws, the previous
                    // environment's fields do not remain in Globals.PlatformConfigFields.
                    Globals.PlatformConfigFields = null;
                    Globals.PlatformConfigFields = await PlatformConfigSchemaService.GetAllPlatformConfigFields(Globals.Environment);
                }
                Globals.Process = new Models.ProcessLogging.Process(true);

                if (Globals.Environment.SourceType == "pro" && Globals.Environment.SourceInfo != null)
                {
                    try
                    {
                        // RetryAttempts = 0 makes a failing call give up at once instead of
                        // retrying while the form loads.
                        var apiReader = new ProAPIReaderService(Globals.Environment) { RetryAttempts = 0 };
                        // Levels 1 to 4 are fetched in order. Any exception ends the sequence
                        // silently: if level 2 throws, level 1 is set and levels 2 to 4 are not
                        // updated.
                        Globals.Environment.Orglevel1Description = await apiReader.GetOrgLevelsDescription(1);
                        Globals.Environment.Orglevel2Description = await apiReader.GetOrgLevelsDescription(2);
                        Globals.Environment.Orglevel3Description = await apiReader.GetOrgLevelsDescription(3);
                        Globals.Environment.Orglevel4Description = await apiReader.GetOrgLevelsDescription(4);
                    }
                    catch (Exception)
                    {
                    }
                    
                }

            }
        }

        /// <summary>
        /// Turns a stored page size into the dropdown text. 0 gives "No Paging", sizes of 1000 and
        /// above use thousands separators (2000 gives "2,000"), and any size not listed, such as
        /// 250, gives "0".
        /// </summary>
        private void SetPaging(int usePaging)
        {
            switch (usePaging)
            {
                case 0:
                    UsePaging.SelectedValue = "No Paging";
                    break;
                case 100:
                    UsePaging.SelectedValue = "100";
                    break;
                case 200:
                    UsePaging.SelectedValue = "200";
                    break;
                case 300:
                    UsePaging.SelectedValue = "300";
                    break;
                case 400:
                    UsePaging.SelectedValue = "400";
                    break;
                case 500:
                    UsePaging.SelectedValue = "500";
                    break;
                case 1000:
                    UsePaging.SelectedValue = "1,000";
                    break;
                case 2000:
                    UsePaging.SelectedValue = "2,000";
                    break;
                case 3000:
                    UsePaging.SelectedValue = "3,000";
                    break;
                case 4000:
                    UsePaging.SelectedValue = "4,000";
                    break;
                case 5000:
                    UsePaging.SelectedValue = "5,000";
                    break;
                case 6000:
                    UsePaging.SelectedValue = "6,000";
                    break;
                case 7000:
                    UsePaging.SelectedValue = "7,000";
                    break;
                case 8000:
                    UsePaging.SelectedValue = "8,000";
                    break;
                case 9000:
                    UsePaging.SelectedValue = "9,000";
                    break;
                case 10000:
                    UsePaging.SelectedValue = "10,000";
                    break;
                default:
                    UsePaging.SelectedValue = "0";
                    break;
            }
        }
    }
}
