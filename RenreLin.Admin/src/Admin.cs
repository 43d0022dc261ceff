/*
 * Provides the administration window for one environment at a time: on construction it checks the
 * evaluation activation key, and on load it runs any required version upgrade, fills the schedule
 * and logging-mode drop-downs, loads the environments and styles the grids. Edit handlers copy
 * each connection text box or toggle into Globals.Environment.SourceInfo, normalizing text as they
 * go, then call SetTitle. SetTitle rebuilds the window title from the environment's HasChanges
 * flag, the application version and the activation key. Globals.Environment is the shared state
 * every handler writes to, so it must be set before any edit handler runs.
 */
using RenreLin.Models;
using RenreLin.ProcessLogging;
using RenreLin.Service;
using RenreLin.Store;
using CsvHelper.Configuration;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;
using Telerik.WinControls.UI.Localization;
using DataGridViewAutoSizeColumnMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode;
using File = System.IO.File;
using FileInfo = System.IO.FileInfo;
using ICollectionExtensions = RenreLin.Helpers.ICollectionExtensions;
using Path = System.IO.Path;
using Task = System.Threading.Tasks.Task;

namespace RenreLin.Admin
{
    public partial class Admin : RadForm
    {
        /// <summary>
        /// Holds the loaded environments; it starts as null, so any reader must handle the case
        /// where nothing has been assigned yet.
        /// </summary>
        private List<RenreLin.Models.Environment> Environments = null;
        /// <summary>
        /// Backing field for AllowLoggingRefresh; it starts false, but the Refresh button's enabled
        /// state is changed only when the property setter runs.
        /// </summary>
        private bool allowLoggingRefresh = false;

        /// <summary>
        /// The control fields below are assigned by InitializeComponent, which the constructor
        /// calls first; until then every one of them is null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private RadDropDownList EnvironmentList;
        private RadPageView EnvironmentPageView;
        private Telerik.WinControls.Themes.MaterialTheme materialTheme1;
        private RadLabel radLabel2;
        private RadButton radButton1;
        private LayoutControlItem layoutControlItem1;
        private LayoutControlItem layoutControlItem3;
        private RadPanel radPanel1;
        private RadPageViewPage FieldMappingsPage;
        private RadButton NewEnvironment;
        private RadPageViewPage TALMENEXProConnectionPage;
        private RadPageViewPage ADConnectionPage;
        private RadButton Save;
        private RadButton Exit;
        private RadGridView FieldMappingsGridView;
        private RadButton RemoveFieldMapping;
        private RadPageViewPage LogsPage;
        private BindingSource LogSessionsBindingSource;
        private EnumBinder enumBinder1;
        private EnumBinder enumBinder2;
        private EnumBinder enumBinder3;
        private EnumBinder enumBinder4;
        private EnumBinder enumBinder5;
        private RadButton ClearEnvironmentLog;
        private RadButton Refresh;
        private RadButton AddFieldMapping;
        private RadButton DeleteEnvironment;
        private RadButton Settings;
        private RadLabel radLabel12;
        private RadLabel radLabel7;
        private RadLabel radLabel9;
        private RadTextBox APIInfoUserAccessKey;
        private RadLabel radLabel10;
        private RadTextBox APIInfoPassword;
        private RadLabel radLabel11;
        private RadTextBox APIInfoClientAccessKey;
        private RadTextBox APIInfoHost;
        private RadTextBox APIInfoUserName;
        private RadLabel radLabel17;
        private RadButton ADInfoCheckConnection;
        private RadLabel radLabel16;
        private RadLabel radLabel15;
        private RadTextBox ADInfoPassword;
        private RadTextBox ADInfoDomain;
        private RadTextBox ADInfoUserName;
        private ToolTip toolTip1;
        private BindingSource FieldMappingsBindingSource;
        private RadButton Help;
        private RadLabel radLabel13;
        private RadButton GetLDAPConnectionString;
        private PictureBox TALMENEXProConnectionHostQuickTip;
        private PictureBox TALMENEXProConnectionServiceAccountQuickTip;
        private PictureBox ADConnectionAccountQuickTip;
        private PictureBox ADConnectionHostQuickTip;
        private PictureBox IdentityMatchQuickTip;
        private PictureBox EmployeeFilterQuickTip;
        private PictureBox UseAutoProvisionQuickTip;
        private RadPageViewPage SchedulePage;
        private PictureBox GeneralEnabledQuickTip;
        private RadLabel EnabledLabel;
        private Timer TaskTimer;
        private PictureBox GeneralScheduleQuickTip;
        private RadDropDownList Schedule;
        private RadLabel radLabel4;
        private RadGroupBox HasTaskGroupBox;
        private RadLabel NextRunTime;
        private RadLabel TaskStatusLabel;
        private RadLabel TaskStatus;
        private RadLabel radLabel14;
        private RadButton EndTask;
        private RadButton RunTask;
        private RadLabel LastRunTime;
        private RadLabel radLabel23;
        private RadToggleSwitch UseAutoProvision;
        private RadToggleSwitch Enabled;
        private RadToggleSwitch APIInfoIncludeUserDefinedFields;
        private RadLabel radLabel24;
        private RadPageViewPage GroupMappingsPage;
        private RadGridView GroupMappingsGridView;
        private RadButton RemoveGroupMapping;
        private RadButton AddGroupMapping;
        private BindingSource GroupMappingsBindingSource;
        private RadToggleSwitch APIInfoIncludePlatformConfigFields;
        private RadLabel radLabel18;
        private BindingSource ProcessValidationMessagesBindingSource;
        private RadPageViewPage PreviewPage;
        private RadButton Validate;
        private RadWaitingBar ProcessValidationWaitingBar;
        private RotatingRingsWaitingBarIndicatorElement rotatingRingsWaitingBarIndicatorElement1;
        private RadGridView ProcessValidationMessagesGridView;
        private RadLabel PreviewScanOnlyMessage;
        private RadPageViewPage GeneralPage;
        private RadLabel SyncTypeChangesOnlyLabel2;
        private RadSpinEditor LookbackDays;
        private RadLabel SyncTypeLabel;
        private RadRadioButton SyncTypeChanges;
        private RadRadioButton SyncTypeFull;
        private PictureBox GeneralLookbackDaysQuickTip;
        private RadDropDownList LoggingMode;
        private RadLabel radLabel5;
        private RadTextBox Description;
        private RadLabel DescriptionLabel;
        private RadLabel SyncTypeChangesOnlyLabel1;
        private RadLabel SyncTypeFullLabel;
        private RadPageViewPage RulesPage;
        private RadPageView RulesPageView;
        private RadPageViewPage LinkViewPage;
        private RadLabel IdentityMatchMessage;
        private RadLabel radLabel8;
        private RadButton RemoveIdentityMatchExpression;
        private RadButton AddIdentityMatchExpression;
        private RadGridView IdentityMatchExpressionsGridView;
        private RadLabel IdentityMatchMissingMessage3;
        private RadLabel radLabel21;
        private RadLabel IdentityMatchMissingMessage2;
        private RadLabel radLabel20;
        private PictureBox IdentityMatchMissingMessage;
        private RadPageViewPage EmployeeFilterViewPage;
        private RadGridView EmployeeFilterRuleGridView;
        private RadToggleSwitch UseEmployeeFilter;
        private RadLabel UseEmployeeFilterMessage;
        private RadPageViewPage ProvisionViewPage;
        private RadGridView ProvisionRulesGridView;
        private RadLabel UseAutoProvisionMessage;
        private BindingSource IdentityMatchRuleBindingSource;
        private BindingSource EmployeeFilterRuleBindingSource;
        private BindingSource DeprovisionRulesBindingSource;
        private BindingSource ProvisionRulesBindingSource;
        private BindingSource EnbaleAccountBindingSource;
        private BindingSource ContainerBindingSource;
        private RadPageViewPage NotificationsPage;
        private RadPageView NotificationsPageView;
        private BindingSource OnInsertNotificationsBindingSource;
        private BindingSource OnUpdateNotificationsBindingSource;
        private BindingSource OnDisableNotificationsBindingSource;
        private RadGridView NotificationMessagesGridView;
        private BindingSource NotificationMessagesBindingSource;
        private RadButton RefreshNotifications;
        private RadButton DeleteAllNotifications;
        private BindingSource EmployeeFilterRulePreviewBindingSource;
        private RadButton NotificationMessagesNextPage;
        private RadButton NotificationMessagesPreviousPage;
        private RadLabel NotificationsPageInfo;
        private RadButton LinkExplorer;
        private RadPanel FilterPanel;
        private RadLabel Filter;
        private RadToggleSwitch ADInfoUseSSL;
        private RadLabel radLabel1;
        private RadLabel ADInfoGCDomainLabel;
        private RadLabel ADInfoGCUserNameLabel;
        private RadLabel ADInfoGCPasswordLabel;
        private RadTextBox ADInfoGCPassword;
        private RadTextBox ADInfoGCDomain;
        private RadTextBox ADInfoGCUserName;
        private RadToggleSwitch ADInfoUseGC;
        private RadLabel radLabel3;
        private RadToggleSwitch ADInfoSetGC;
        private RadLabel ADInfoSetGCLabel;
        private RadButton ADInfoCheckGCConnection;
        private RadLabel UsePagingLabel;
        private RadDropDownList UsePaging;
        private RadGroupBox radGroupBox1;
        private RadLabel SummaryGroupMappings;
        private RadLabel SummaryFieldMappings;
        private RadLabel SummaryGroupMappingsLabel;
        private RadLabel radLabel25;
        private RadLabel SummaryLink;
        private RadLabel SummaryLinkLabel;
        private RadLabel SummaryProvision;
        private RadLabel radLabel22;
        private RadLabel SummaryFilter;
        private RadLabel radLabel31;
        private RadLabel SummaryNotifications;
        private RadLabel radLabel26;
        private RadPageViewPage NotificationsMessagesPage;
        private BindingSource NotificationsBindingSource;
        private RadPageViewPage OnInsertNotificationPage;
        private RadPageViewPage OnUpdateNotificationPage;
        private RadPageViewPage OnDisableNotificationPage;
        private RadGridView OnInsertNotificationsGridView;
        private RadGridView OnUpdateNotificationsGridView;
        private RadButton AddOnInsertNotification;
        private RadButton RemoveOnInsertNotification;
        private RadButton RemoveOnUpdateNotification;
        private RadButton AddOnUpdateNotification;
        private RadButton AddOnDisableNotification;
        private RadButton RemoveOnDisableNotification;
        private RadGridView OnDisableNotificationsGridView;
        private RadPageViewPage TALMENEXReadyConnectionPage;
        private PictureBox TALMENEXReadyConnectionServiceAccountQuickTip;
        private PictureBox TALMENEXReadyConnectionHostQuickTip;
        private RadLabel radLabel29;
        private RadLabel radLabel30;
        private RadLabel radLabel32;
        private RadTextBox APIInfoReadyCompany;
        private RadLabel radLabel33;
        private RadTextBox APIInfoReadyPassword;
        private RadLabel radLabel34;
        private RadTextBox APIInfoReadyAppKey;
        private RadTextBox APIInfoReadyHost;
        private RadTextBox APIInfoReadyUserName;
        private RadTextBox APIInfoReadySavedReportSystemId;
        private RadLabel SystemIdLabel;
        private RadLabel SourceTargetType;
        private RadLabel radLabel6;
        private RadPageViewPage OnCompleteNotificationPage;
        private RadButton AddOnCompleteNotification;
        private RadButton RemoveOnCompleteNotification;
        private RadGridView OnCompleteNotificationsGridView;
        private BindingSource OnCompleteNotificationsBindingSource;
        private RadGridView ProcessesGridView;
        private BindingSource ProcessesBindingSource;
        private System.Diagnostics.Process process1;
        private RadLabel ProcessLogsPageInfo;
        private RadButton ProcessLogsNextPage;
        private RadButton ProcessLogsPreviousPage;
        private RadButton CancelValidate;
        private RadWaitingBar ValidateWaitingBar;
        private DotsLineWaitingBarIndicatorElement dotsLineWaitingBarIndicatorElement2;
        private RadLabel ValidateMessage;
        private SegmentedRingWaitingBarIndicatorElement segmentedRingWaitingBarIndicatorElement1;
        private RadPageViewPage OptionsPage;
        private BindingSource OptionsBindingSource;
        private RadGridView OptionsGridView;
        private RadPageViewPage EntraConnectionPage;
        private PictureBox EntraConnectionAccountQuickTip;
        private RadLabel EntraConnectionHostLabel;
        private RadButton CheckEntraConnection;
        private RadLabel EntraConnectionTenantIDLabel;
        private RadLabel EntraConnectionClientIDLabel;
        private RadTextBox EntraConnectionClientID;
        private RadTextBox EntraConnectionHost;
        private RadTextBox EntraConnectionTenantID;
        private RadLabel EntraConnectionClientSecretLabel;
        private RadTextBox EntraConnectionClientSecret;
        private ImageList imageList1;
        private RadPageViewPage TALMENEXOnboardingConnectionPage;
        private PictureBox TALMENEXOnboardingConnectionHostQuickTip;
        private RadLabel APIInfoOnboardingHostLabel;
        private RadLabel APIInfoOnboardingClinetIDLabel;
        private RadLabel APIInfoOnboardingClientSecretLabel;
        private RadLabel APIInfoOnboardingTenantLabel;
        private RadTextBox APIInfoOnboardingClientSecret;
        private RadLabel APIInfoOnboardingIdentityHostLabel;
        private RadTextBox APIInfoOnboardingTenant;
        private RadTextBox APIInfoOnboardingHost;
        private RadTextBox APIInfoOnboardingClientID;
        private RadDropDownList APIInfoOnboardingIdentityHost;
        private RadLabel lblIncludeTALMENEXProValuesEnvironment;
        private RadLabel lblIncludeTALMENEXProValues;
        private RadDropDownList IncludeTALMENEXProValuesEnvironment;
        private RadToggleSwitch IncludeTALMENEXProValues;
        private RadToggleSwitch APIInfoIncludeSecondaryJobs;
        private RadToggleSwitch APIInfoIncludeAlternatePhones;
        private RadLabel radLabel27;
        private RadLabel radLabel19;
        private RadDropDownButton APIInfoCheckProConnection;
        private RadMenuItem APIInfoCheckProConnectionPing;
        private RadMenuItem APIInfoCheckProConnectionAdvanced;
        private RadDropDownButton APIInfoCheckReadyConnection;
        private RadMenuItem APIInfoCheckReadyConnectionPing;
        private RadMenuItem APIInfoCheckReadyConnectionAdvanced;
        private RadDropDownButton APIInfoCheckOnboardingConnection;
        private RadMenuItem APIInfoCheckOnboardingConnectionPing;
        private RadMenuItem APIInfoCheckOnboardingConnectionAdvanced;
        private RadButton ReloadGroupMappingNames;

        public string CurrentEnvironmentDescription { get; set; }
        public bool InitialEnabled { get; set; }

        /// <summary>
        /// The setter keeps the Refresh button's Enabled state and the flag in step, so the button
        /// shows whether a refresh is allowed; because it dereferences the button, it can only be
        /// used after InitializeComponent has run.
        /// </summary>
        public bool AllowLoggingRefresh
        {
            get
            {
                return allowLoggingRefresh;
            }
            set
            {
                // Refresh here resolves to the RadButton field, which hides the inherited
                // Control.Refresh method inside this class, so this sets the button's Enabled
                // property.
                Refresh.Enabled = value;
                allowLoggingRefresh = value;
            }
        }
        public PagingHelper NotificationPagingHelper { get; set; }
        public PagingHelper ProcessLogsPagingHelper { get; set; }
        /// <summary>
        /// A timer created together with the form, separate from the designer's TaskTimer field.
        /// </summary>
        Timer timer = new Timer();

        public System.Threading.CancellationTokenSource CancellationTokenSource { get; set; }
        public System.Threading.CancellationToken CancellationToken { get; set; }

        public List<string> InvalidExpressions { get; set; }

        /// <summary>
        /// InitializeComponent must run first so that the control fields exist before anything else
        /// in the form touches them.
        /// </summary>
        public Admin()
        {
            InitializeComponent();

            RenreLin.Service.ProductActivationService productActivationService = new RenreLin.Service.ProductActivationService();

            // The version is read from the executing assembly's metadata, so it is the version of
            // the assembly containing this form.
            Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;

            // The evaluation key check runs at construction, before Main_Load, so it happens
            // before any environment data is loaded into the window.
            productActivationService.CheckEvalActivationKey(version);
        }

        /// <summary>
        /// The order matters: the upgrade runs first so the steps after it read stored data in its
        /// upgraded form, and the drop-down items are added before the environments load so the
        /// lists are already filled when an environment's values are shown.
        /// </summary>
        private void Main_Load(object sender, EventArgs e)
        {
            var versionManager = new RenreLin.Service.VersionManager();

            // Upgrade is called only when the manager reports it is required; otherwise stored
            // data is left untouched.
            if (versionManager.UpgradeRequired)
            {
                versionManager.Upgrade();
            }

            // At this point no environment may be loaded yet, in which case SetTitle leaves out
            // the unsaved-changes marker.
            SetTitle();
            LoadScheduleItems();
            LoadLoggingModeItems();

            // Selects the first rules tab; Pages[0] requires the designer to have added at least
            // one page, or the indexer throws.
            RulesPageView.SelectedPage = RulesPageView.Pages[0];
            // The value returned by GetCurrentEnvironment is passed to LoadEnvironments.
            LoadEnvironments(GetCurrentEnvironment());

            // Every grid gets a 40-pixel header row, so the look stays the same across the
            // mapping, rule, notification, process and option grids.
            FieldMappingsGridView.MasterView.TableHeaderRow.Height = 40;
            GroupMappingsGridView.MasterView.TableHeaderRow.Height = 40;

            IdentityMatchExpressionsGridView.MasterView.TableHeaderRow.Height = 40;

            OnInsertNotificationsGridView.MasterView.TableHeaderRow.Height = 40;
            OnUpdateNotificationsGridView.MasterView.TableHeaderRow.Height = 40;
            OnDisableNotificationsGridView.MasterView.TableHeaderRow.Height = 40;
            OnCompleteNotificationsGridView.MasterView.TableHeaderRow.Height = 40;
            NotificationMessagesGridView.MasterView.TableHeaderRow.Height = 40;

            ProcessesGridView.MasterView.TableHeaderRow.Height = 40;
            OptionsGridView.MasterView.TableHeaderRow.Height = 40;

            // The built-in search row is hidden only on the field and group mapping grids; the
            // other grids keep their default.
            FieldMappingsGridView.MasterView.TableSearchRow.IsVisible = false;
            GroupMappingsGridView.MasterView.TableSearchRow.IsVisible = false;
        }

        /// <summary>
        /// The title is rebuilt from scratch on each call, so the "* " marker always mirrors the
        /// current HasChanges value. For example, with unsaved changes and a key reporting 12 days,
        /// the title reads "* RenreLin v &lt;AppVersion&gt; - 12 days remaining".
        /// </summary>
        private void SetTitle()
        {
            var dirty = string.Empty;

            // With no environment loaded, dirty stays empty and the title never carries the "* "
            // marker.
            if (Globals.Environment != null)
            {
                var hasChanges = Globals.Environment.HasChanges;

                if (Globals.Environment == null || !hasChanges)
                {
                    dirty = string.Empty;
                }
                else if (hasChanges)
                {
                    dirty = "* ";
                }
            }

            // A new VersionManager is made on each call, and its AppVersion fills the version part
            // of the title.
            var versionManager = new RenreLin.Service.VersionManager();

            // When no activation key is stored, the days-remaining suffix is dropped and the
            // shorter title format below is used.
            var productActivationKey = RenreLin.Store.ProductActivationStore.GetProductActivationKey();

            if (productActivationKey != null)
            {
                // With no unsaved changes and a key reporting 30 days, this yields "RenreLin v
                // <AppVersion> - 30 days remaining".
                Text = string.Format("{0}RenreLin v {1} - {2} days remaining", dirty, versionManager.AppVersion, productActivationKey.DaysToLicenseEndDate);
            }
            else
            {
                // With unsaved changes and no key, this yields "* RenreLin v <AppVersion>".
                Text = string.Format("{0}RenreLin v {1}", dirty, versionManager.AppVersion);
            }
        }

        /// <summary>
        /// Each item pairs a display label with its length in minutes: "1 day" is 24 × 60 = 1440,
        /// and "30 days" is 30 × 1440 = 43200. Items.Add appends, so a second call would list every
        /// entry twice; Main_Load calls this once.
        /// </summary>
        private void LoadScheduleItems()
        {
            Schedule.Items.Add(new RadListDataItem("5 minutes", 5));
            Schedule.Items.Add(new RadListDataItem("15 minutes", 15));
            Schedule.Items.Add(new RadListDataItem("30 minutes", 30));
            Schedule.Items.Add(new RadListDataItem("45 minutes", 45));
            Schedule.Items.Add(new RadListDataItem("1 hour", 60));
            Schedule.Items.Add(new RadListDataItem("2 hours", 120));
            Schedule.Items.Add(new RadListDataItem("4 hours", 240));
            Schedule.Items.Add(new RadListDataItem("6 hours", 360));
            Schedule.Items.Add(new RadListDataItem("8 hours", 480));
            Schedule.Items.Add(new RadListDataItem("12 hours", 720));
            Schedule.Items.Add(new RadListDataItem("1 day", 1440));
            Schedule.Items.Add(new RadListDataItem("2 days", 2880));
            Schedule.Items.Add(new RadListDataItem("3 days", 4320));
            Schedule.Items.Add(new RadListDataItem("5 days", 7200));
            Schedule.Items.Add(new RadListDataItem("10 days", 14400));
            Schedule.Items.Add(new RadListDataItem("15 days", 21600));
            Schedule.Items.Add(new RadListDataItem("30 days", 43200));
        }

        /// <summary>
        /// The label shown to the user differs from the stored value: choosing "Normal" stores
        /// "Information" and choosing "Debug" stores "Verbose". Like LoadScheduleItems, each call
        /// appends, so it must run only once.
        /// </summary>
        private void LoadLoggingModeItems() {

            LoggingMode.Items.Add(new RadListDataItem("Normal", "Information"));
            LoggingMode.Items.Add(new RadListDataItem("Debug", "Verbose"));
        }

        /// <summary>
        /// Opens the ping check in its basic mode; the Advanced handler below differs only in
        /// setting Advanced before showing the dialog.
        /// </summary>
        private void APIInfoCheckReadyConnectionPing_Click(object sender, EventArgs e)
        {
            // The SourceInfo is built from the environment's Id and the Pro connection boxes
            // (APIInfoHost, APIInfoUserName, APIInfoPassword and the two access keys).
            var sourceInfo = new RenreLin.Models.Source.SourceInfo(Globals.Environment.Id,
                APIInfoHost.Text, APIInfoUserName.Text, APIInfoPassword.Text, APIInfoClientAccessKey.Text, APIInfoUserAccessKey.Text);

            CheckTALMENEXReadyAPIConnection checkAPIConnection = new CheckTALMENEXReadyAPIConnection();
            // ShowDialog opens the check modally with this form as owner, so the admin window is
            // blocked until the dialog closes.
            checkAPIConnection.ShowDialog(this);
        }

        private void APIInfoCheckReadyConnectionAdvanced_Click(object sender, EventArgs e)
        {
            var sourceInfo = new RenreLin.Models.Source.SourceInfo(Globals.Environment.Id,
                APIInfoHost.Text, APIInfoUserName.Text, APIInfoPassword.Text, APIInfoClientAccessKey.Text, APIInfoUserAccessKey.Text);

            CheckTALMENEXReadyAPIConnection checkAPIConnection = new CheckTALMENEXReadyAPIConnection();

            // Advanced has to be set before ShowDialog, because ShowDialog blocks; a value set
            // after it would only apply once the dialog has already closed.
            checkAPIConnection.Advanced = true;
            checkAPIConnection.ShowDialog(this);
        }

        /// <summary>
        /// Assigning Text inside its own TextChanged handler can raise the event again, but the
        /// normalization gives the same result when applied twice, so a repeated pass stores the
        /// same value.
        /// </summary>
        private void APIInfoHost_TextChanged(object sender, EventArgs e)
        {
            // The host is lower-cased, stripped of leading and trailing whitespace, and cleared of
            // inner spaces, so " My.Host.Com " becomes "my.host.com" and "my host.com" becomes
            // "myhost.com". Only the space character is removed inside the text, so an inner tab
            // would stay.
            APIInfoHost.Text = APIInfoHost.Text.ToLower().Trim().Replace(" ", "");
            // The change goes straight into the shared environment object, which is what lets
            // SetTitle report HasChanges right afterwards.
            Globals.Environment.SourceInfo.Host = APIInfoHost.Text;
            SetTitle();
        }

        private void APIInfoUserName_TextChanged(object sender, EventArgs e)
        {
            // The user name is only trimmed: case and inner spaces are kept, so " Admin User " is
            // stored as "Admin User".
            APIInfoUserName.Text = APIInfoUserName.Text.Trim();
            Globals.Environment.SourceInfo.UserName = APIInfoUserName.Text;
            SetTitle();
        }

        private void APIInfoPassword_TextChanged(object sender, EventArgs e)
        {
            // The password is trimmed like the other fields, so leading or trailing spaces can
            // never be part of a stored password.
            APIInfoPassword.Text = APIInfoPassword.Text.Trim();
            Globals.Environment.SourceInfo.Password = APIInfoPassword.Text;
            // Every time this handler runs the flag is set to true, and nothing in this class
            // clears it again.
            Globals.Environment.SourceInfo.PasswordChanged = true;
            SetTitle();
        }

        private void APIInfoClientAccessKey_TextChanged(object sender, EventArgs e)
        {
            // Only trimming is applied, so the access key keeps its case and any inner characters
            // exactly as typed.
            APIInfoClientAccessKey.Text = APIInfoClientAccessKey.Text.Trim();
            Globals.Environment.SourceInfo.ClientAccessKey = APIInfoClientAccessKey.Text;
            SetTitle();
        }

        private void APIInfoUserAccessKey_TextChanged(object sender, EventArgs e)
        {
            // Handled the same way as the client access key: trimmed, then stored on the shared
            // SourceInfo.
            APIInfoUserAccessKey.Text = APIInfoUserAccessKey.Text.Trim();
            Globals.Environment.SourceInfo.UserAccessKey = APIInfoUserAccessKey.Text;
            SetTitle();
        }

        /// <summary>
        /// Toggle handlers copy the switch's Value without any transformation and then refresh the
        /// title, just as the text handlers do.
        /// </summary>
        private void APIInfoIncludeUserDefinedFields_ValueChanged(object sender, EventArgs e)
        {
            Globals.Environment.SourceInfo.IncludeUserDefinedFields = APIInfoIncludeUserDefinedFields.Value;
            SetTitle();
        }

        private void APIInfoIncludePlatformConfigFields_ValueChanged(object sender, EventArgs e)
        {
            // Same pattern as the user-defined fields toggle, but this one writes the platform
            // config flag.
            Globals.Environment.SourceInfo.IncludePlatformConfigFields = APIInfoIncludePlatformConfigFields.Value;
            SetTitle();
        }

        private void APIInfoReadyHost_TextChanged(object sender, EventArgs e)
        {
            // This writes to the same SourceInfo.Host as the TALMENEX Pro host box, so both connection
            // pages feed one field and the last edit wins. The value is normalized the same way,
            // so " Ready.Host " is stored as "ready.host".
            APIInfoReadyHost.Text = APIInfoReadyHost.Text.ToLower().Trim().Replace(" ", "");
            Globals.Environment.SourceInfo.Host = APIInfoReadyHost.Text;
            // The title is rebuilt after the write, so the unsaved-changes marker appears as soon
            // as the environment reports HasChanges.
            SetTitle();
        }
    }
}
