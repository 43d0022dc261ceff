using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace RenreLin.Admin
{
    partial class Admin
    {
        /// <summary>
        /// Builds the main window: the environment list and buttons on the left, the environment's
        /// pages on the right. Events are wired last, so filling the lists here raises no handler
        /// before an environment is loaded.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();

            EnvironmentList = new RadDropDownList();
            EnvironmentPageView = new RadPageView();
            materialTheme1 = new Telerik.WinControls.Themes.MaterialTheme();
            radLabel2 = new RadLabel();
            radButton1 = new RadButton();
            layoutControlItem1 = new LayoutControlItem();
            layoutControlItem3 = new LayoutControlItem();
            radPanel1 = new RadPanel();
            FieldMappingsPage = new RadPageViewPage();
            NewEnvironment = new RadButton();
            TALMENEXProConnectionPage = new RadPageViewPage();
            ADConnectionPage = new RadPageViewPage();
            Save = new RadButton();
            Exit = new RadButton();
            FieldMappingsGridView = new RadGridView();
            RemoveFieldMapping = new RadButton();
            LogsPage = new RadPageViewPage();
            LogSessionsBindingSource = new BindingSource(components);
            enumBinder1 = new EnumBinder();
            enumBinder2 = new EnumBinder();
            enumBinder3 = new EnumBinder();
            enumBinder4 = new EnumBinder();
            enumBinder5 = new EnumBinder();
            ClearEnvironmentLog = new RadButton();
            Refresh = new RadButton();
            AddFieldMapping = new RadButton();
            DeleteEnvironment = new RadButton();
            Settings = new RadButton();
            radLabel12 = new RadLabel();
            radLabel7 = new RadLabel();
            radLabel9 = new RadLabel();
            APIInfoUserAccessKey = new RadTextBox();
            radLabel10 = new RadLabel();
            APIInfoPassword = new RadTextBox();
            radLabel11 = new RadLabel();
            APIInfoClientAccessKey = new RadTextBox();
            APIInfoHost = new RadTextBox();
            APIInfoUserName = new RadTextBox();
            radLabel17 = new RadLabel();
            ADInfoCheckConnection = new RadButton();
            radLabel16 = new RadLabel();
            radLabel15 = new RadLabel();
            ADInfoPassword = new RadTextBox();
            ADInfoDomain = new RadTextBox();
            ADInfoUserName = new RadTextBox();
            toolTip1 = new ToolTip(components);
            FieldMappingsBindingSource = new BindingSource(components);
            Help = new RadButton();
            radLabel13 = new RadLabel();
            GetLDAPConnectionString = new RadButton();
            TALMENEXProConnectionHostQuickTip = new PictureBox();
            TALMENEXProConnectionServiceAccountQuickTip = new PictureBox();
            ADConnectionAccountQuickTip = new PictureBox();
            ADConnectionHostQuickTip = new PictureBox();
            IdentityMatchQuickTip = new PictureBox();
            EmployeeFilterQuickTip = new PictureBox();
            UseAutoProvisionQuickTip = new PictureBox();
            SchedulePage = new RadPageViewPage();
            GeneralEnabledQuickTip = new PictureBox();
            EnabledLabel = new RadLabel();
            TaskTimer = new System.Windows.Forms.Timer(components);
            GeneralScheduleQuickTip = new PictureBox();
            Schedule = new RadDropDownList();
            radLabel4 = new RadLabel();
            HasTaskGroupBox = new RadGroupBox();
            NextRunTime = new RadLabel();
            TaskStatusLabel = new RadLabel();
            TaskStatus = new RadLabel();
            radLabel14 = new RadLabel();
            EndTask = new RadButton();
            RunTask = new RadButton();
            LastRunTime = new RadLabel();
            radLabel23 = new RadLabel();
            UseAutoProvision = new RadToggleSwitch();
            Enabled = new RadToggleSwitch();
            APIInfoIncludeUserDefinedFields = new RadToggleSwitch();
            radLabel24 = new RadLabel();
            GroupMappingsPage = new RadPageViewPage();
            GroupMappingsGridView = new RadGridView();
            RemoveGroupMapping = new RadButton();
            AddGroupMapping = new RadButton();
            GroupMappingsBindingSource = new BindingSource(components);
            APIInfoIncludePlatformConfigFields = new RadToggleSwitch();
            radLabel18 = new RadLabel();
            ProcessValidationMessagesBindingSource = new BindingSource(components);
            PreviewPage = new RadPageViewPage();
            Validate = new RadButton();
            ProcessValidationWaitingBar = new RadWaitingBar();
            rotatingRingsWaitingBarIndicatorElement1 = new RotatingRingsWaitingBarIndicatorElement();
            ProcessValidationMessagesGridView = new RadGridView();
            PreviewScanOnlyMessage = new RadLabel();
            GeneralPage = new RadPageViewPage();
            SyncTypeChangesOnlyLabel2 = new RadLabel();
            LookbackDays = new RadSpinEditor();
            SyncTypeLabel = new RadLabel();
            SyncTypeChanges = new RadRadioButton();
            SyncTypeFull = new RadRadioButton();
            GeneralLookbackDaysQuickTip = new PictureBox();
            LoggingMode = new RadDropDownList();
            radLabel5 = new RadLabel();
            Description = new RadTextBox();
            DescriptionLabel = new RadLabel();
            SyncTypeChangesOnlyLabel1 = new RadLabel();
            SyncTypeFullLabel = new RadLabel();
            RulesPage = new RadPageViewPage();
            RulesPageView = new RadPageView();
            LinkViewPage = new RadPageViewPage();
            IdentityMatchMessage = new RadLabel();
            radLabel8 = new RadLabel();
            RemoveIdentityMatchExpression = new RadButton();
            AddIdentityMatchExpression = new RadButton();
            IdentityMatchExpressionsGridView = new RadGridView();
            IdentityMatchMissingMessage3 = new RadLabel();
            radLabel21 = new RadLabel();
            IdentityMatchMissingMessage2 = new RadLabel();
            radLabel20 = new RadLabel();
            IdentityMatchMissingMessage = new PictureBox();
            EmployeeFilterViewPage = new RadPageViewPage();
            EmployeeFilterRuleGridView = new RadGridView();
            UseEmployeeFilter = new RadToggleSwitch();
            UseEmployeeFilterMessage = new RadLabel();
            ProvisionViewPage = new RadPageViewPage();
            ProvisionRulesGridView = new RadGridView();
            UseAutoProvisionMessage = new RadLabel();
            IdentityMatchRuleBindingSource = new BindingSource(components);
            EmployeeFilterRuleBindingSource = new BindingSource(components);
            DeprovisionRulesBindingSource = new BindingSource(components);
            ProvisionRulesBindingSource = new BindingSource(components);
            EnbaleAccountBindingSource = new BindingSource(components);
            ContainerBindingSource = new BindingSource(components);
            NotificationsPage = new RadPageViewPage();
            NotificationsPageView = new RadPageView();
            OnInsertNotificationsBindingSource = new BindingSource(components);
            OnUpdateNotificationsBindingSource = new BindingSource(components);
            OnDisableNotificationsBindingSource = new BindingSource(components);
            NotificationMessagesGridView = new RadGridView();
            NotificationMessagesBindingSource = new BindingSource(components);
            RefreshNotifications = new RadButton();
            DeleteAllNotifications = new RadButton();
            EmployeeFilterRulePreviewBindingSource = new BindingSource(components);
            NotificationMessagesNextPage = new RadButton();
            NotificationMessagesPreviousPage = new RadButton();
            NotificationsPageInfo = new RadLabel();
            LinkExplorer = new RadButton();
            FilterPanel = new RadPanel();
            Filter = new RadLabel();
            ADInfoUseSSL = new RadToggleSwitch();
            radLabel1 = new RadLabel();
            ADInfoGCDomainLabel = new RadLabel();
            ADInfoGCUserNameLabel = new RadLabel();
            ADInfoGCPasswordLabel = new RadLabel();
            ADInfoGCPassword = new RadTextBox();
            ADInfoGCDomain = new RadTextBox();
            ADInfoGCUserName = new RadTextBox();
            ADInfoUseGC = new RadToggleSwitch();
            radLabel3 = new RadLabel();
            ADInfoSetGC = new RadToggleSwitch();
            ADInfoSetGCLabel = new RadLabel();
            ADInfoCheckGCConnection = new RadButton();
            UsePagingLabel = new RadLabel();
            UsePaging = new RadDropDownList();
            radGroupBox1 = new RadGroupBox();
            SummaryGroupMappings = new RadLabel();
            SummaryFieldMappings = new RadLabel();
            SummaryGroupMappingsLabel = new RadLabel();
            radLabel25 = new RadLabel();
            SummaryLink = new RadLabel();
            SummaryLinkLabel = new RadLabel();
            SummaryProvision = new RadLabel();
            radLabel22 = new RadLabel();
            SummaryFilter = new RadLabel();
            radLabel31 = new RadLabel();
            SummaryNotifications = new RadLabel();
            radLabel26 = new RadLabel();
            NotificationsMessagesPage = new RadPageViewPage();
            NotificationsBindingSource = new BindingSource(components);
            OnInsertNotificationPage = new RadPageViewPage();
            OnUpdateNotificationPage = new RadPageViewPage();
            OnDisableNotificationPage = new RadPageViewPage();
            OnInsertNotificationsGridView = new RadGridView();
            OnUpdateNotificationsGridView = new RadGridView();
            AddOnInsertNotification = new RadButton();
            RemoveOnInsertNotification = new RadButton();
            RemoveOnUpdateNotification = new RadButton();
            AddOnUpdateNotification = new RadButton();
            AddOnDisableNotification = new RadButton();
            RemoveOnDisableNotification = new RadButton();
            OnDisableNotificationsGridView = new RadGridView();
            TALMENEXReadyConnectionPage = new RadPageViewPage();
            TALMENEXReadyConnectionServiceAccountQuickTip = new PictureBox();
            TALMENEXReadyConnectionHostQuickTip = new PictureBox();
            radLabel29 = new RadLabel();
            radLabel30 = new RadLabel();
            radLabel32 = new RadLabel();
            APIInfoReadyCompany = new RadTextBox();
            radLabel33 = new RadLabel();
            APIInfoReadyPassword = new RadTextBox();
            radLabel34 = new RadLabel();
            APIInfoReadyAppKey = new RadTextBox();
            APIInfoReadyHost = new RadTextBox();
            APIInfoReadyUserName = new RadTextBox();
            APIInfoReadySavedReportSystemId = new RadTextBox();
            SystemIdLabel = new RadLabel();
            SourceTargetType = new RadLabel();
            radLabel6 = new RadLabel();
            OnCompleteNotificationPage = new RadPageViewPage();
            AddOnCompleteNotification = new RadButton();
            RemoveOnCompleteNotification = new RadButton();
            OnCompleteNotificationsGridView = new RadGridView();
            OnCompleteNotificationsBindingSource = new BindingSource(components);
            ProcessesGridView = new RadGridView();
            ProcessesBindingSource = new BindingSource(components);
            process1 = new System.Diagnostics.Process();
            ProcessLogsPageInfo = new RadLabel();
            ProcessLogsNextPage = new RadButton();
            ProcessLogsPreviousPage = new RadButton();
            CancelValidate = new RadButton();
            ValidateWaitingBar = new RadWaitingBar();
            dotsLineWaitingBarIndicatorElement2 = new DotsLineWaitingBarIndicatorElement();
            ValidateMessage = new RadLabel();
            segmentedRingWaitingBarIndicatorElement1 = new SegmentedRingWaitingBarIndicatorElement();
            OptionsPage = new RadPageViewPage();
            OptionsBindingSource = new BindingSource(components);
            OptionsGridView = new RadGridView();
            EntraConnectionPage = new RadPageViewPage();
            EntraConnectionAccountQuickTip = new PictureBox();
            EntraConnectionHostLabel = new RadLabel();
            CheckEntraConnection = new RadButton();
            EntraConnectionTenantIDLabel = new RadLabel();
            EntraConnectionClientIDLabel = new RadLabel();
            EntraConnectionClientID = new RadTextBox();
            EntraConnectionHost = new RadTextBox();
            EntraConnectionTenantID = new RadTextBox();
            EntraConnectionClientSecretLabel = new RadLabel();
            EntraConnectionClientSecret = new RadTextBox();
            imageList1 = new ImageList(components);
            TALMENEXOnboardingConnectionPage = new RadPageViewPage();
            TALMENEXOnboardingConnectionHostQuickTip = new PictureBox();
            APIInfoOnboardingHostLabel = new RadLabel();
            APIInfoOnboardingClinetIDLabel = new RadLabel();
            APIInfoOnboardingClientSecretLabel = new RadLabel();
            APIInfoOnboardingTenantLabel = new RadLabel();
            APIInfoOnboardingClientSecret = new RadTextBox();
            APIInfoOnboardingIdentityHostLabel = new RadLabel();
            APIInfoOnboardingTenant = new RadTextBox();
            APIInfoOnboardingHost = new RadTextBox();
            APIInfoOnboardingClientID = new RadTextBox();
            APIInfoOnboardingIdentityHost = new RadDropDownList();
            lblIncludeTALMENEXProValuesEnvironment = new RadLabel();
            lblIncludeTALMENEXProValues = new RadLabel();
            IncludeTALMENEXProValuesEnvironment = new RadDropDownList();
            IncludeTALMENEXProValues = new RadToggleSwitch();
            APIInfoIncludeSecondaryJobs = new RadToggleSwitch();
            APIInfoIncludeAlternatePhones = new RadToggleSwitch();
            radLabel27 = new RadLabel();
            radLabel19 = new RadLabel();
            APIInfoCheckProConnection = new RadDropDownButton();
            APIInfoCheckProConnectionPing = new RadMenuItem();
            APIInfoCheckProConnectionAdvanced = new RadMenuItem();
            APIInfoCheckReadyConnection = new RadDropDownButton();
            APIInfoCheckReadyConnectionPing = new RadMenuItem();
            APIInfoCheckReadyConnectionAdvanced = new RadMenuItem();
            APIInfoCheckOnboardingConnection = new RadDropDownButton();
            APIInfoCheckOnboardingConnectionPing = new RadMenuItem();
            APIInfoCheckOnboardingConnectionAdvanced = new RadMenuItem();
            ReloadGroupMappingNames = new RadButton();

            // Every control is named after its field: the code finds pages by Name, and the
            // Onboarding check handler tells its two menu items apart by Name.
            var initializables = new System.Collections.Generic.List<ISupportInitialize>();
            foreach (var field in typeof(Admin).GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                var value = field.GetValue(this);
                if (value is Control control)
                {
                    control.Name = field.Name;
                }
                else if (value is RadElement element)
                {
                    element.Name = field.Name;
                }
                if (value is ISupportInitialize initializable)
                {
                    initializables.Add(initializable);
                    initializable.BeginInit();
                }
            }
            SuspendLayout();

            // Window
            ClientSize = new Size(1280, 800);
            MinimumSize = new Size(1024, 640);
            StartPosition = FormStartPosition.CenterScreen;
            Icon = global::RenreLin.Admin.Properties.Resources.renrelin_icon_01;
            Name = "Admin";
            Text = "RenreLin";

            // Left side: the environment list and the main buttons
            // Containers get their design size before their children are placed, so anchored
            // children keep their distances when the window lays them out.
            radPanel1.Bounds = new Rectangle(0, 0, 240, 800);
            radPanel1.Dock = DockStyle.Left;
            radLabel2.Text = "Environment";
            radLabel2.Location = new Point(12, 14);
            EnvironmentList.DropDownStyle = RadDropDownStyle.DropDownList;
            EnvironmentList.Bounds = new Rectangle(12, 40, 216, 28);
            radPanel1.Controls.Add(radLabel2);
            radPanel1.Controls.Add(EnvironmentList);
            AddButton(radPanel1, NewEnvironment, "New Environment", 12, 84, 216);
            AddButton(radPanel1, DeleteEnvironment, "Delete Environment", 12, 124, 216);
            AddButton(radPanel1, Save, "Save", 12, 176, 216);
            AddButton(radPanel1, Settings, "Settings", 12, 228, 216);
            AddButton(radPanel1, Help, "Help", 12, 268, 216);
            AddButton(radPanel1, Exit, "Exit", 12, 752, 216);
            Exit.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            radButton1.Visible = false;

            // Right side: the environment's pages
            EnvironmentPageView.Bounds = new Rectangle(240, 0, 1040, 800);
            EnvironmentPageView.Dock = DockStyle.Fill;
            var environmentPages = new[] { GeneralPage, TALMENEXProConnectionPage, TALMENEXReadyConnectionPage, TALMENEXOnboardingConnectionPage,
                ADConnectionPage, EntraConnectionPage, RulesPage, FieldMappingsPage, GroupMappingsPage, NotificationsPage, SchedulePage,
                PreviewPage, LogsPage, OptionsPage };
            var environmentPageTexts = new[] { "General", "TALMENEX Pro", "TALMENEX Ready", "TALMENEX Onboarding", "Active Directory",
                "Entra ID", "Rules", "Field Mappings", "Group Mappings", "Notifications", "Schedule", "Preview", "Logs", "Options" };
            AddPages(EnvironmentPageView, environmentPages, environmentPageTexts, new Size(1032, 764));

            // General
            AddRow(GeneralPage, 24, DescriptionLabel, "Name", Description, 420);
            AddRow(GeneralPage, 64, radLabel6, "Source and Target", SourceTargetType, 420);
            AddRow(GeneralPage, 104, radLabel5, "Logging Mode", LoggingMode, 200);
            LoggingMode.DropDownStyle = RadDropDownStyle.DropDownList;
            SyncTypeLabel.Text = "Sync Type";
            SyncTypeLabel.Location = new Point(24, 148);
            SyncTypeFull.Text = "Full";
            SyncTypeFull.Bounds = new Rectangle(260, 144, 140, 24);
            SyncTypeFullLabel.Text = "Every employee is read on each run.";
            SyncTypeFullLabel.Location = new Point(410, 148);
            SyncTypeChanges.Text = "Changes only";
            SyncTypeChanges.Bounds = new Rectangle(260, 176, 140, 24);
            SyncTypeChanges.IsChecked = true;
            SyncTypeChangesOnlyLabel1.Text = "Employees changed in the last";
            SyncTypeChangesOnlyLabel1.Location = new Point(410, 180);
            LookbackDays.Minimum = 1;
            LookbackDays.Maximum = 10000;
            LookbackDays.Value = 7;
            LookbackDays.Bounds = new Rectangle(610, 176, 80, 24);
            SyncTypeChangesOnlyLabel2.Text = "days";
            SyncTypeChangesOnlyLabel2.Location = new Point(700, 180);
            GeneralPage.Controls.AddRange(new Control[] { SyncTypeLabel, SyncTypeFull, SyncTypeFullLabel, SyncTypeChanges,
                SyncTypeChangesOnlyLabel1, LookbackDays, SyncTypeChangesOnlyLabel2 });
            AddTip(GeneralPage, GeneralLookbackDaysQuickTip, 740, 177);

            // TALMENEX Pro connection
            AddRow(TALMENEXProConnectionPage, 24, radLabel12, "Host", APIInfoHost, 420);
            AddTip(TALMENEXProConnectionPage, TALMENEXProConnectionHostQuickTip, 690, 25);
            AddRow(TALMENEXProConnectionPage, 64, radLabel7, "User Name", APIInfoUserName, 420);
            AddTip(TALMENEXProConnectionPage, TALMENEXProConnectionServiceAccountQuickTip, 690, 65);
            AddRow(TALMENEXProConnectionPage, 104, radLabel9, "Password", APIInfoPassword, 420);
            APIInfoPassword.PasswordChar = '*';
            AddRow(TALMENEXProConnectionPage, 144, radLabel10, "Client Access Key", APIInfoClientAccessKey, 420);
            AddRow(TALMENEXProConnectionPage, 184, radLabel11, "User Access Key", APIInfoUserAccessKey, 420);
            AddRow(TALMENEXProConnectionPage, 232, radLabel24, "Include User Defined Fields", APIInfoIncludeUserDefinedFields, 60);
            AddRow(TALMENEXProConnectionPage, 268, radLabel18, "Include Platform Config Fields", APIInfoIncludePlatformConfigFields, 60);
            AddRow(TALMENEXProConnectionPage, 304, radLabel27, "Include Alternate Phones", APIInfoIncludeAlternatePhones, 60);
            AddRow(TALMENEXProConnectionPage, 340, radLabel19, "Include Secondary Jobs", APIInfoIncludeSecondaryJobs, 60);
            AddRow(TALMENEXProConnectionPage, 384, UsePagingLabel, "Page Size", UsePaging, 200);
            UsePaging.DropDownStyle = RadDropDownStyle.DropDownList;
            foreach (var size in new[] { "No Paging", "100", "200", "300", "400", "500", "1,000", "2,000", "3,000", "4,000", "5,000",
                "6,000", "7,000", "8,000", "9,000", "10,000" })
            {
                UsePaging.Items.Add(new RadListDataItem(size, size));
            }
            AddMenuButton(TALMENEXProConnectionPage, APIInfoCheckProConnection, 440,
                APIInfoCheckProConnectionPing, APIInfoCheckProConnectionAdvanced);

            // TALMENEX Ready connection
            AddRow(TALMENEXReadyConnectionPage, 24, radLabel29, "Host", APIInfoReadyHost, 420);
            AddTip(TALMENEXReadyConnectionPage, TALMENEXReadyConnectionHostQuickTip, 690, 25);
            AddRow(TALMENEXReadyConnectionPage, 64, radLabel30, "User Name", APIInfoReadyUserName, 420);
            AddTip(TALMENEXReadyConnectionPage, TALMENEXReadyConnectionServiceAccountQuickTip, 690, 65);
            AddRow(TALMENEXReadyConnectionPage, 104, radLabel32, "Password", APIInfoReadyPassword, 420);
            APIInfoReadyPassword.PasswordChar = '*';
            AddRow(TALMENEXReadyConnectionPage, 144, radLabel33, "Company", APIInfoReadyCompany, 420);
            AddRow(TALMENEXReadyConnectionPage, 184, radLabel34, "App Key", APIInfoReadyAppKey, 420);
            AddRow(TALMENEXReadyConnectionPage, 224, SystemIdLabel, "Saved Report System Id", APIInfoReadySavedReportSystemId, 420);
            AddMenuButton(TALMENEXReadyConnectionPage, APIInfoCheckReadyConnection, 280,
                APIInfoCheckReadyConnectionPing, APIInfoCheckReadyConnectionAdvanced);

            // TALMENEX Onboarding connection
            AddRow(TALMENEXOnboardingConnectionPage, 24, APIInfoOnboardingHostLabel, "Host", APIInfoOnboardingHost, 420);
            AddTip(TALMENEXOnboardingConnectionPage, TALMENEXOnboardingConnectionHostQuickTip, 690, 25);
            AddRow(TALMENEXOnboardingConnectionPage, 64, APIInfoOnboardingClinetIDLabel, "Client ID", APIInfoOnboardingClientID, 420);
            AddRow(TALMENEXOnboardingConnectionPage, 104, APIInfoOnboardingClientSecretLabel, "Client Secret", APIInfoOnboardingClientSecret, 420);
            APIInfoOnboardingClientSecret.PasswordChar = '*';
            AddRow(TALMENEXOnboardingConnectionPage, 144, APIInfoOnboardingTenantLabel, "Tenant", APIInfoOnboardingTenant, 420);
            AddRow(TALMENEXOnboardingConnectionPage, 184, APIInfoOnboardingIdentityHostLabel, "Identity Host", APIInfoOnboardingIdentityHost, 420);
            APIInfoOnboardingIdentityHost.DropDownStyle = RadDropDownStyle.DropDownList;
            // The list positions 0 to 4 match the order LoadEnvironmentAsync selects them in.
            foreach (var host in new[] { "Production USA (https://signin.ultipro.com)", "Production CAN (https://signin.ultipro.ca)",
                "Production GCP (https://signin.talmenex.net)", "Test USA (https://signin-test.ultipro.com)", "Test CAN (https://signin-test.ultipro.ca)" })
            {
                APIInfoOnboardingIdentityHost.Items.Add(new RadListDataItem(host, host));
            }
            AddRow(TALMENEXOnboardingConnectionPage, 232, lblIncludeTALMENEXProValues, "Include TALMENEX Pro Values", IncludeTALMENEXProValues, 60);
            AddRow(TALMENEXOnboardingConnectionPage, 268, lblIncludeTALMENEXProValuesEnvironment, "TALMENEX Pro Environment", IncludeTALMENEXProValuesEnvironment, 300);
            IncludeTALMENEXProValuesEnvironment.DropDownStyle = RadDropDownStyle.DropDownList;
            lblIncludeTALMENEXProValuesEnvironment.Visible = IncludeTALMENEXProValuesEnvironment.Visible = false;
            AddMenuButton(TALMENEXOnboardingConnectionPage, APIInfoCheckOnboardingConnection, 324,
                APIInfoCheckOnboardingConnectionPing, APIInfoCheckOnboardingConnectionAdvanced);

            // Active Directory connection
            AddRow(ADConnectionPage, 24, radLabel13, "Domain", ADInfoDomain, 420);
            AddTip(ADConnectionPage, ADConnectionHostQuickTip, 690, 25);
            AddButton(ADConnectionPage, GetLDAPConnectionString, "Current Domain", 720, 22, 140);
            AddRow(ADConnectionPage, 64, radLabel17, "User Name", ADInfoUserName, 420);
            AddTip(ADConnectionPage, ADConnectionAccountQuickTip, 690, 65);
            AddRow(ADConnectionPage, 104, radLabel16, "Password", ADInfoPassword, 420);
            ADInfoPassword.PasswordChar = '*';
            AddRow(ADConnectionPage, 144, radLabel15, "Use SSL", ADInfoUseSSL, 60);
            AddButton(ADConnectionPage, ADInfoCheckConnection, "Check Connection", 260, 184, 160);
            AddRow(ADConnectionPage, 240, radLabel1, "Use Global Catalog", ADInfoUseGC, 60);
            AddRow(ADConnectionPage, 276, ADInfoSetGCLabel, "Set Global Catalog", ADInfoSetGC, 60);
            AddRow(ADConnectionPage, 316, ADInfoGCDomainLabel, "Global Catalog", ADInfoGCDomain, 420);
            AddRow(ADConnectionPage, 356, ADInfoGCUserNameLabel, "Global Catalog User Name", ADInfoGCUserName, 420);
            AddRow(ADConnectionPage, 396, ADInfoGCPasswordLabel, "Global Catalog Password", ADInfoGCPassword, 420);
            ADInfoGCPassword.PasswordChar = '*';
            AddButton(ADConnectionPage, ADInfoCheckGCConnection, "Check Global Catalog", 260, 436, 160);
            ADInfoUseGC.Value = ADInfoSetGC.Value = false;
            ADInfoSetGCLabel.Visible = ADInfoSetGC.Visible = false;
            ADInfoGCDomainLabel.Visible = ADInfoGCDomain.Visible = false;
            ADInfoGCUserNameLabel.Visible = ADInfoGCUserName.Visible = false;
            ADInfoGCPasswordLabel.Visible = ADInfoGCPassword.Visible = ADInfoCheckGCConnection.Visible = false;

            // Entra ID connection
            AddRow(EntraConnectionPage, 24, EntraConnectionHostLabel, "Host", EntraConnectionHost, 420);
            AddTip(EntraConnectionPage, EntraConnectionAccountQuickTip, 690, 25);
            AddRow(EntraConnectionPage, 64, EntraConnectionTenantIDLabel, "Tenant ID", EntraConnectionTenantID, 420);
            AddRow(EntraConnectionPage, 104, EntraConnectionClientIDLabel, "Client ID", EntraConnectionClientID, 420);
            AddRow(EntraConnectionPage, 144, EntraConnectionClientSecretLabel, "Client Secret", EntraConnectionClientSecret, 420);
            EntraConnectionClientSecret.PasswordChar = '*';
            AddButton(EntraConnectionPage, CheckEntraConnection, "Check Connection", 260, 196, 160);

            // Rules: link, employee filter and provisioning
            RulesPageView.Size = RulesPage.ClientSize;
            RulesPageView.Dock = DockStyle.Fill;
            RulesPage.Controls.Add(RulesPageView);
            AddPages(RulesPageView, new[] { LinkViewPage, EmployeeFilterViewPage, ProvisionViewPage },
                new[] { "Link", "Employee Filter", "Provision" }, new Size(1024, 730));

            radLabel8.Text = "Identity Match";
            radLabel8.Location = new Point(12, 16);
            AddTip(LinkViewPage, IdentityMatchQuickTip, 130, 15);
            IdentityMatchMessage.Text = "A TALMENEX employee is linked to the user whose attributes match every expression below.";
            IdentityMatchMessage.Location = new Point(12, 44);
            LinkViewPage.Controls.AddRange(new Control[] { radLabel8, IdentityMatchMessage });
            AddButton(LinkViewPage, AddIdentityMatchExpression, "Add", 12, 72, 100);
            AddButton(LinkViewPage, RemoveIdentityMatchExpression, "Remove", 120, 72, 100);
            AddGrid(LinkViewPage, IdentityMatchExpressionsGridView, IdentityMatchRuleBindingSource, typeof(RenreLin.Models.IdentityMatchExpression), 112,
                ImageColumn("Image"), TextColumn("LDAPAttribute", "Active Directory", 250), new GridViewTextBoxColumn { Name = "Equals", HeaderText = "", Width = 50 },
                TextColumn("Expression", "TALMENEX", 500));
            IdentityMatchMissingMessage.Image = global::RenreLin.Admin.Properties.Resources.warning24;
            IdentityMatchMissingMessage.SizeMode = PictureBoxSizeMode.Zoom;
            IdentityMatchMissingMessage.Bounds = new Rectangle(12, 124, 24, 24);
            IdentityMatchMissingMessage2.Text = "No identity match expression is set, so no employee can be linked to a user.";
            IdentityMatchMissingMessage2.Location = new Point(44, 128);
            IdentityMatchMissingMessage3.Text = "Click Add to choose the user attribute to match.";
            IdentityMatchMissingMessage3.Location = new Point(44, 152);
            LinkViewPage.Controls.AddRange(new Control[] { IdentityMatchMissingMessage, IdentityMatchMissingMessage2, IdentityMatchMissingMessage3 });

            AddRow(EmployeeFilterViewPage, 16, radLabel20, "Use Employee Filter", UseEmployeeFilter, 60);
            AddTip(EmployeeFilterViewPage, EmployeeFilterQuickTip, 330, 15);
            UseEmployeeFilterMessage.Text = "When on, only the employees for whom the filter expression is true are synced.";
            UseEmployeeFilterMessage.Location = new Point(12, 52);
            EmployeeFilterViewPage.Controls.Add(UseEmployeeFilterMessage);
            AddGrid(EmployeeFilterViewPage, EmployeeFilterRuleGridView, EmployeeFilterRuleBindingSource, typeof(RenreLin.Models.Mapping), 84,
                ImageColumn("Image"), TextColumn("Name", "Rule", 200), TextColumn("DisplayExpression", "Expression", 600), ImageColumn("HelpImage"));

            AddRow(ProvisionViewPage, 16, radLabel21, "Use Auto Provision", UseAutoProvision, 60);
            AddTip(ProvisionViewPage, UseAutoProvisionQuickTip, 330, 15);
            UseAutoProvisionMessage.Text = "When on, a user is created for each employee that has no linked user and meets the conditions.";
            UseAutoProvisionMessage.Location = new Point(12, 52);
            ProvisionViewPage.Controls.Add(UseAutoProvisionMessage);
            AddGrid(ProvisionViewPage, ProvisionRulesGridView, ProvisionRulesBindingSource, typeof(RenreLin.Models.Mapping), 84,
                ImageColumn("Image"), TextColumn("Name", "Rule", 250), TextColumn("DisplayExpression", "Expression", 550), ImageColumn("HelpImage"));

            // Field and group mappings: the first cell holds the mapping name, the code matches rows by it.
            AddButton(FieldMappingsPage, AddFieldMapping, "Add", 12, 12, 100);
            AddButton(FieldMappingsPage, RemoveFieldMapping, "Remove", 120, 12, 100);
            AddGrid(FieldMappingsPage, FieldMappingsGridView, FieldMappingsBindingSource, typeof(RenreLin.Models.Mapping), 52,
                TextColumn("Name", "Field", 220), ImageColumn("Image"), TextColumn("LDAPAttribute", "Attribute", 180),
                TextColumn("DisplayExpression", "Expression", 500));
            FieldMappingsGridView.MasterTemplate.AllowSearchRow = true;

            AddButton(GroupMappingsPage, AddGroupMapping, "Add", 12, 12, 100);
            AddButton(GroupMappingsPage, RemoveGroupMapping, "Remove", 120, 12, 100);
            AddButton(GroupMappingsPage, ReloadGroupMappingNames, "Reload Names", 228, 12, 130);
            AddGrid(GroupMappingsPage, GroupMappingsGridView, GroupMappingsBindingSource, typeof(RenreLin.Models.Mapping), 52,
                TextColumn("Name", "Group", 220), ImageColumn("Image"), TextColumn("GroupDistinguishedName", "Distinguished Name", 320),
                TextColumn("DisplayExpression", "Condition", 380));
            GroupMappingsGridView.MasterTemplate.AllowSearchRow = true;

            // Notifications: one page per event, then the queued messages
            NotificationsPageView.Size = NotificationsPage.ClientSize;
            NotificationsPageView.Dock = DockStyle.Fill;
            NotificationsPage.Controls.Add(NotificationsPageView);
            AddPages(NotificationsPageView, new[] { OnInsertNotificationPage, OnUpdateNotificationPage, OnDisableNotificationPage,
                OnCompleteNotificationPage, NotificationsMessagesPage }, new[] { "On Insert", "On Update", "On Disable", "On Complete", "Messages" },
                new Size(1024, 730));
            AddNotificationPage(OnInsertNotificationPage, AddOnInsertNotification, RemoveOnInsertNotification, OnInsertNotificationsGridView, OnInsertNotificationsBindingSource);
            AddNotificationPage(OnUpdateNotificationPage, AddOnUpdateNotification, RemoveOnUpdateNotification, OnUpdateNotificationsGridView, OnUpdateNotificationsBindingSource);
            AddNotificationPage(OnDisableNotificationPage, AddOnDisableNotification, RemoveOnDisableNotification, OnDisableNotificationsGridView, OnDisableNotificationsBindingSource);
            AddNotificationPage(OnCompleteNotificationPage, AddOnCompleteNotification, RemoveOnCompleteNotification, OnCompleteNotificationsGridView, OnCompleteNotificationsBindingSource);

            AddButton(NotificationsMessagesPage, RefreshNotifications, "Refresh", 12, 12, 100);
            AddButton(NotificationsMessagesPage, DeleteAllNotifications, "Delete All", 120, 12, 100);
            AddPager(NotificationsMessagesPage, NotificationMessagesPreviousPage, NotificationsPageInfo, NotificationMessagesNextPage);
            AddGrid(NotificationsMessagesPage, NotificationMessagesGridView, NotificationMessagesBindingSource, typeof(RenreLin.Models.Notification.Message), 52,
                ImageColumn("Image"), ImageColumn("StateImage"), TextColumn("CreatedOn", "Created", 150), TextColumn("EmployeeFullName", "Employee", 180),
                TextColumn("To", "To", 200), TextColumn("Subject", "Subject", 300), TextColumn("ProcessedOn", "Processed", 150));
            NotificationMessagesGridView.MasterTemplate.AllowSearchRow = true;

            // Schedule
            AddRow(SchedulePage, 24, EnabledLabel, "Enabled", Enabled, 60);
            AddTip(SchedulePage, GeneralEnabledQuickTip, 330, 25);
            AddRow(SchedulePage, 64, radLabel4, "Run Every", Schedule, 200);
            Schedule.DropDownStyle = RadDropDownStyle.DropDownList;
            AddTip(SchedulePage, GeneralScheduleQuickTip, 470, 65);
            HasTaskGroupBox.HeaderText = "Scheduled Task";
            HasTaskGroupBox.Bounds = new Rectangle(12, 108, 700, 170);
            AddRow(HasTaskGroupBox, 28, TaskStatusLabel, "Status", TaskStatus, 420);
            AddRow(HasTaskGroupBox, 60, radLabel14, "Next Run Time", NextRunTime, 240);
            AddRow(HasTaskGroupBox, 92, radLabel23, "Last Run Time", LastRunTime, 240);
            AddButton(HasTaskGroupBox, RunTask, "Run Now", 260, 124, 120);
            AddButton(HasTaskGroupBox, EndTask, "End Task", 260, 124, 120);
            EndTask.Visible = false;
            SchedulePage.Controls.Add(HasTaskGroupBox);
            radGroupBox1.HeaderText = "Summary";
            radGroupBox1.Bounds = new Rectangle(12, 296, 1000, 260);
            AddRow(radGroupBox1, 28, SummaryLinkLabel, "Link", SummaryLink, 700);
            AddRow(radGroupBox1, 64, radLabel31, "Filter", SummaryFilter, 700);
            AddRow(radGroupBox1, 100, radLabel22, "Provision", SummaryProvision, 700);
            AddRow(radGroupBox1, 136, radLabel25, "Field Mappings", SummaryFieldMappings, 700);
            AddRow(radGroupBox1, 172, SummaryGroupMappingsLabel, "Group Mappings", SummaryGroupMappings, 700);
            AddRow(radGroupBox1, 208, radLabel26, "Notifications", SummaryNotifications, 700);
            SchedulePage.Controls.Add(radGroupBox1);
            TaskTimer.Interval = 5000;

            // Preview: Cancel sits behind Validate and is brought to the front while a preview runs.
            AddButton(PreviewPage, Validate, "Preview", 12, 12, 120);
            AddButton(PreviewPage, CancelValidate, "Cancel", 12, 12, 120);
            AddButton(PreviewPage, LinkExplorer, "Link Explorer", 140, 12, 120);
            ValidateWaitingBar.WaitingIndicators.Add(segmentedRingWaitingBarIndicatorElement1);
            ValidateWaitingBar.Bounds = new Rectangle(280, 16, 140, 24);
            ValidateWaitingBar.Visible = false;
            ValidateMessage.Text = "";
            ValidateMessage.Location = new Point(430, 18);
            ProcessValidationWaitingBar.WaitingIndicators.Add(rotatingRingsWaitingBarIndicatorElement1);
            ProcessValidationWaitingBar.Bounds = new Rectangle(280, 16, 140, 24);
            ProcessValidationWaitingBar.Visible = false;
            PreviewScanOnlyMessage.Text = "A preview only reads: nothing is written to the directory.";
            PreviewScanOnlyMessage.Location = new Point(12, 52);
            PreviewScanOnlyMessage.Visible = false;
            PreviewPage.Controls.AddRange(new Control[] { ValidateWaitingBar, ValidateMessage, ProcessValidationWaitingBar, PreviewScanOnlyMessage });
            FilterPanel.Bounds = new Rectangle(12, 84, 1008, 668);
            FilterPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            radLabel3.Text = "Employee Filter";
            radLabel3.Location = new Point(12, 12);
            Filter.Location = new Point(12, 40);
            FilterPanel.Controls.Add(radLabel3);
            FilterPanel.Controls.Add(Filter);
            PreviewPage.Controls.Add(FilterPanel);
            AddGrid(PreviewPage, ProcessValidationMessagesGridView, ProcessValidationMessagesBindingSource, typeof(RenreLin.Models.ProcessValidationMessage), 84,
                ImageColumn("Image"), TextColumn("Type", "Type", 120), TextColumn("Message", "Message", 600), TextColumn("Container", "Container", 260));
            ProcessValidationMessagesGridView.MasterTemplate.AllowSearchRow = true;
            ProcessValidationMessagesGridView.Visible = false;

            // Logs: the first cell holds the process id, the code opens the process by it.
            AddButton(LogsPage, Refresh, "Refresh", 12, 12, 100);
            AddButton(LogsPage, ClearEnvironmentLog, "Clear Log", 120, 12, 100);
            AddPager(LogsPage, ProcessLogsPreviousPage, ProcessLogsPageInfo, ProcessLogsNextPage);
            AddGrid(LogsPage, ProcessesGridView, ProcessesBindingSource, typeof(RenreLin.Models.ProcessLogging.Process), 52,
                TextColumn("Id", "Id", 60), ImageColumn("HasWarningsOrErrors"), TextColumn("State", "State", 100), TextColumn("Type", "Type", 120),
                TextColumn("Start", "Start", 170), TextColumn("End", "End", 170), TextColumn("RecordCountAfterFilter", "Employees", 100),
                TextColumn("ProcessedCount", "Processed", 100));
            ProcessesGridView.MasterTemplate.AllowSearchRow = true;

            // Options: only the value cell is edited, with the editor OptionsGridView_EditorRequired picks.
            AddGrid(OptionsPage, OptionsGridView, OptionsBindingSource, typeof(Option), 12,
                ImageColumn("Image"), TextColumn("Code", "Option", 220), TextColumn("Value", "Value", 160, false), TextColumn("Desc", "Description", 600));
            OptionsGridView.MasterTemplate.AllowEditRow = true;

            Controls.Add(EnvironmentPageView);
            Controls.Add(radPanel1);

            foreach (var initializable in initializables)
            {
                initializable.EndInit();
            }
            ResumeLayout(false);

            // Events
            Load += Main_Load;
            EnvironmentList.SelectedIndexChanging += EnvironmentList_SelectedIndexChanging;
            EnvironmentList.SelectedIndexChanged += EnvironmentList_SelectedIndexChanged;
            EnvironmentPageView.SelectedPageChanged += EnvironmentPageView_SelectedPageChanged;
            NewEnvironment.Click += NewEnvironment_Click;
            DeleteEnvironment.Click += DeleteEnvironment_Click;
            Save.Click += Save_Click;
            Settings.Click += Settings_Click;
            Help.Click += Help_Click;
            Exit.Click += Exit_Click;

            Description.TextChanged += Description_TextChanged;
            LoggingMode.SelectedIndexChanged += LoggingMode_SelectedIndexChanged;
            SyncTypeFull.ToggleStateChanged += SyncTypeFull_ToggleStateChanged;
            SyncTypeChanges.ToggleStateChanged += SyncTypeChanges_ToggleStateChanged;
            LookbackDays.ValueChanged += LookbackDays_ValueChanged;
            GeneralLookbackDaysQuickTip.Click += GeneralLookbackDaysQuickTip_Click;

            APIInfoHost.TextChanged += APIInfoHost_TextChanged;
            APIInfoUserName.TextChanged += APIInfoUserName_TextChanged;
            APIInfoPassword.TextChanged += APIInfoPassword_TextChanged;
            APIInfoClientAccessKey.TextChanged += APIInfoClientAccessKey_TextChanged;
            APIInfoUserAccessKey.TextChanged += APIInfoUserAccessKey_TextChanged;
            APIInfoIncludeUserDefinedFields.ValueChanged += APIInfoIncludeUserDefinedFields_ValueChanged;
            APIInfoIncludePlatformConfigFields.ValueChanged += APIInfoIncludePlatformConfigFields_ValueChanged;
            APIInfoIncludeAlternatePhones.ValueChanged += APIInfoIncludeAlternatePhones_ValueChanged;
            APIInfoIncludeSecondaryJobs.ValueChanged += APIInfoIncludeSecondaryJobs_ValueChanged;
            UsePaging.SelectedIndexChanged += UsePaging_SelectedIndexChanged;
            APIInfoCheckProConnectionPing.Click += APIInfoCheckProConnectionPing_Click;
            APIInfoCheckProConnectionAdvanced.Click += APIInfoCheckProConnectionAdvanced_Click;
            TALMENEXProConnectionHostQuickTip.Click += TALMENEXProConnectionHostQuickTip_Click;
            TALMENEXProConnectionServiceAccountQuickTip.Click += TALMENEXProConnectionServiceAccountQuickTip_Click;

            APIInfoReadyHost.TextChanged += APIInfoReadyHost_TextChanged;
            APIInfoReadyUserName.TextChanged += APIInfoReadyUserName_TextChanged;
            APIInfoReadyPassword.TextChanged += APIInfoReadyPassword_TextChanged;
            APIInfoReadyCompany.TextChanged += APIInfoReadyCompany_TextChanged;
            APIInfoReadyAppKey.TextChanged += APIInfoReadyAppKey_TextChanged;
            APIInfoReadySavedReportSystemId.TextChanged += APIInfoReadySavedReportSystemId_TextChanged;
            APIInfoCheckReadyConnectionPing.Click += APIInfoCheckReadyConnectionPing_Click;
            APIInfoCheckReadyConnectionAdvanced.Click += APIInfoCheckReadyConnectionAdvanced_Click;
            TALMENEXReadyConnectionHostQuickTip.Click += TALMENEXReadyConnectionHostQuickTip_Click;
            TALMENEXReadyConnectionServiceAccountQuickTip.Click += TALMENEXReadyConnectionServiceAccountQuickTip_Click;

            APIInfoOnboardingHost.TextChanged += APIInfoOnboardingHost_TextChanged;
            APIInfoOnboardingClientID.TextChanged += APIInfoOnboardingClientID_TextChanged;
            APIInfoOnboardingClientSecret.TextChanged += APIInfoOnboardingClientSecret_TextChanged;
            APIInfoOnboardingTenant.TextChanged += APIInfoOnboardingTenant_TextChanged;
            APIInfoOnboardingIdentityHost.SelectedIndexChanged += APIInfoOnboardingIdentityHost_SelectedIndexChanged;
            IncludeTALMENEXProValues.ValueChanged += IncludeTALMENEXProValues_ValueChanged;
            APIInfoCheckOnboardingConnectionPing.Click += APIInfoCheckOnboardingConnection_Click;
            APIInfoCheckOnboardingConnectionAdvanced.Click += APIInfoCheckOnboardingConnection_Click;

            ADInfoDomain.TextChanged += ADInfoDomain_TextChanged;
            ADInfoUserName.TextChanged += ADInfoUserName_TextChanged;
            ADInfoPassword.TextChanged += ADInfoPassword_TextChanged;
            ADInfoUseSSL.ValueChanged += ADInfoUseSSL_ValueChanged;
            ADInfoUseGC.ValueChanged += ADInfoUseGC_ValueChanged;
            ADInfoSetGC.ValueChanged += ADInfoSetGC_ValueChanged;
            ADInfoGCDomain.TextChanged += ADInfoGCDomain_TextChanged;
            ADInfoGCUserName.TextChanged += ADInfoGCUserName_TextChanged;
            ADInfoGCPassword.TextChanged += ADInfoGCPassword_TextChanged;
            ADInfoCheckConnection.Click += ADInfoCheckConnection_Click;
            ADInfoCheckGCConnection.Click += ADInfoCheckGCConnection_Click;
            GetLDAPConnectionString.Click += GetLDAPConnectionString_Click;
            ADConnectionHostQuickTip.Click += ADConnectionHostQuickTip_Click;
            ADConnectionAccountQuickTip.Click += ADConnectionAccountQuickTip_Click;

            CheckEntraConnection.Click += CheckEntraConnection_Click;
            EntraConnectionAccountQuickTip.Click += EntraConnectionAccountQuickTip_Click;

            IdentityMatchQuickTip.Click += IdentityMatchQuickTip_Click;
            AddIdentityMatchExpression.Click += AddIdentityMatchExpression_Click;
            RemoveIdentityMatchExpression.Click += RemoveIdentityMatchExpression_Click;
            IdentityMatchExpressionsGridView.CellDoubleClick += IdentityMatchExpressionsGridView_CellDoubleClick;
            IdentityMatchExpressionsGridView.DataBindingComplete += IdentityMatchExpressionsGridView_DataBindingComplete;
            UseEmployeeFilter.ValueChanged += UseEmployeeFilter_ValueChanged;
            EmployeeFilterQuickTip.Click += EmployeeFilterQuickTip_Click;
            EmployeeFilterRuleGridView.CellDoubleClick += EmployeeFilterRuleGridView_CellDoubleClick;
            EmployeeFilterRuleGridView.DataBindingComplete += EmployeeFilterRuleGridView_DataBindingComplete;
            UseAutoProvision.ValueChanged += UseAutoProvision_ValueChanged;
            UseAutoProvisionQuickTip.Click += UseAutoProvisionQuickTip_Click;
            ProvisionRulesGridView.CellDoubleClick += ProvisionRulesGridView_CellDoubleClick;
            ProvisionRulesGridView.DataBindingComplete += ProvisionRulesGridView_DataBindingComplete;

            AddFieldMapping.Click += AddFieldMapping_Click;
            RemoveFieldMapping.Click += RemoveFieldMapping_Click;
            FieldMappingsGridView.CellDoubleClick += FieldMappingsGridView_CellDoubleClick;
            FieldMappingsGridView.DataBindingComplete += FieldMappingsGridView_DataBindingComplete;
            AddGroupMapping.Click += AddGroupMapping_ClickAsync;
            RemoveGroupMapping.Click += RemoveGroupMapping_Click;
            ReloadGroupMappingNames.Click += ReloadGroupMappingNames_Click;
            GroupMappingsGridView.CellDoubleClick += GroupMappingsGridView_CellDoubleClick;
            GroupMappingsGridView.DataBindingComplete += GroupMappingsGridView_DataBindingComplete;

            AddOnInsertNotification.Click += AddOnInsertNotification_Click;
            RemoveOnInsertNotification.Click += RemoveOnInsertNotification_Click;
            OnInsertNotificationsGridView.CellDoubleClick += OnInsertNotificationsGridView_CellDoubleClick;
            OnInsertNotificationsGridView.DataBindingComplete += OnInsertNotificationsGridView_DataBindingComplete;
            AddOnUpdateNotification.Click += AddOnUpdateNotification_Click;
            RemoveOnUpdateNotification.Click += RemoveOnUpdateNotification_Click;
            OnUpdateNotificationsGridView.CellDoubleClick += OnUpdateNotificationsGridView_CellDoubleClick;
            OnUpdateNotificationsGridView.DataBindingComplete += OnUpdateNotificationsGridView_DataBindingComplete;
            AddOnDisableNotification.Click += AddOnDisableNotification_Click;
            RemoveOnDisableNotification.Click += RemoveOnDisableNotification_Click;
            OnDisableNotificationsGridView.CellDoubleClick += OnDisableNotificationsGridView_CellDoubleClick;
            OnDisableNotificationsGridView.DataBindingComplete += OnDisableNotificationsGridView_DataBindingComplete;
            AddOnCompleteNotification.Click += AddOnCompleteNotification_Click;
            RemoveOnCompleteNotification.Click += RemoveOnCompleteNotification_Click;
            OnCompleteNotificationsGridView.CellDoubleClick += OnCompleteNotificationsGridView_CellDoubleClick;
            OnCompleteNotificationsGridView.DataBindingComplete += OnCompleteNotificationsGridView_DataBindingComplete;
            RefreshNotifications.Click += RefreshNotifications_Click;
            DeleteAllNotifications.Click += DeleteAllNotifications_Click;
            NotificationMessagesPreviousPage.Click += NotificationMessagesPreviousPage_Click;
            NotificationMessagesNextPage.Click += NotificationMessagesNextPage_Click;
            NotificationMessagesGridView.CellDoubleClick += NotificationMessagesGridView_CellDoubleClick;
            NotificationMessagesGridView.DataBindingComplete += NotificationMessagesGridView_DataBindingComplete;

            Enabled.ValueChanged += Enabled_ValueChanged;
            GeneralEnabledQuickTip.Click += GeneralEnabledQuickTip_Click;
            Schedule.SelectedIndexChanged += Schedule_SelectedIndexChanged;
            GeneralScheduleQuickTip.Click += GeneralScheduleQuickTip_Click;
            RunTask.Click += RunTask_Click;
            EndTask.Click += EndTask_Click;
            TaskTimer.Tick += TaskTimer_Tick;
            SchedulePage.Paint += SchedulePage_Paint;

            Validate.Click += Validate_Click;
            CancelValidate.Click += CancelValidate_Click;
            LinkExplorer.Click += LinkExplorer_Click;
            ValidateWaitingBar.WaitingStarted += ValidateWaitingBar_WaitingStarted;
            ValidateWaitingBar.WaitingStopped += ValidateWaitingBar_WaitingStopped;
            ProcessValidationMessagesGridView.DataBindingComplete += ProcessValidationMessagesGridView_DataBindingComplete;

            Refresh.Click += Refresh_Click;
            ClearEnvironmentLog.Click += ClearEnvironmentLog_Click;
            ProcessLogsPreviousPage.Click += ProcessLogsPreviousPage_Click;
            ProcessLogsNextPage.Click += ProcessLogsNextPage_Click;
            ProcessesGridView.CellDoubleClick += ProcessesGridView_CellDoubleClick;
            ProcessesGridView.CellFormatting += ProcessesGridView_CellFormatting;

            OptionsGridView.DataBindingComplete += OptionsGridView_DataBindingComplete;
            OptionsGridView.EditorRequired += OptionsGridView_EditorRequired;

            foreach (var grid in new[] { FieldMappingsGridView, GroupMappingsGridView, ProcessValidationMessagesGridView, IdentityMatchExpressionsGridView,
                EmployeeFilterRuleGridView, ProvisionRulesGridView, NotificationMessagesGridView, OnInsertNotificationsGridView, OnUpdateNotificationsGridView,
                OnDisableNotificationsGridView, OnCompleteNotificationsGridView, ProcessesGridView, OptionsGridView })
            {
                grid.ContextMenuOpening += GridView_ContextMenuOpening;
                grid.ViewCellFormatting += GridView_ViewCellFormatting;
            }
        }

        /// <summary>
        /// Adds the pages to a page view, each sized like the view's content area so anchored
        /// children keep their margins when the window is resized.
        /// </summary>
        private static void AddPages(RadPageView pageView, RadPageViewPage[] pages, string[] texts, Size size)
        {
            for (int i = 0; i < pages.Length; i++)
            {
                pages[i].Text = texts[i];
                pages[i].Size = size;
                pageView.Controls.Add(pages[i]);
            }
        }

        /// <summary>
        /// One form row: the caption at the left margin and its input at the second column.
        /// </summary>
        private static void AddRow(Control parent, int y, RadLabel label, string caption, Control input, int width)
        {
            label.Text = caption;
            label.Location = new Point(24, y + 3);
            input.Bounds = new Rectangle(260, y, width, 24);
            parent.Controls.Add(label);
            parent.Controls.Add(input);
        }

        private static void AddButton(Control parent, RadButton button, string text, int x, int y, int width)
        {
            button.Text = text;
            button.Bounds = new Rectangle(x, y, width, 32);
            parent.Controls.Add(button);
        }

        /// <summary>
        /// A help icon that opens its quick tip when clicked.
        /// </summary>
        private static void AddTip(Control parent, PictureBox tip, int x, int y)
        {
            tip.Image = global::RenreLin.Admin.Properties.Resources.help_green;
            tip.SizeMode = PictureBoxSizeMode.Zoom;
            tip.Cursor = Cursors.Hand;
            tip.Bounds = new Rectangle(x, y, 22, 22);
            parent.Controls.Add(tip);
        }

        /// <summary>
        /// The connection check button with its Ping and Advanced items.
        /// </summary>
        private static void AddMenuButton(Control parent, RadDropDownButton button, int y, RadMenuItem ping, RadMenuItem advanced)
        {
            ping.Text = "Ping";
            advanced.Text = "Advanced";
            button.Items.AddRange(new RadItem[] { ping, advanced });
            button.Text = "Check Connection";
            button.Bounds = new Rectangle(260, y, 180, 32);
            parent.Controls.Add(button);
        }

        /// <summary>
        /// Previous button, page label and next button at the top right of a page.
        /// </summary>
        private static void AddPager(Control parent, RadButton previous, RadLabel info, RadButton next)
        {
            AddButton(parent, previous, "Previous", parent.Width - 320, 12, 100);
            info.Text = "";
            info.Location = new Point(parent.Width - 212, 19);
            AddButton(parent, next, "Next", parent.Width - 112, 12, 100);
            previous.Anchor = info.Anchor = next.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            parent.Controls.Add(info);
        }

        /// <summary>
        /// A read-only grid bound to its binding source with fixed columns, filling the page below
        /// the given top.
        /// </summary>
        private static void AddGrid(Control parent, RadGridView grid, BindingSource source, System.Type itemType, int top, params GridViewDataColumn[] columns)
        {
            grid.Bounds = new Rectangle(12, top, parent.Width - 24, parent.Height - top - 12);
            grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grid.ShowGroupPanel = false;
            grid.MasterTemplate.AutoGenerateColumns = false;
            grid.MasterTemplate.AllowAddNewRow = false;
            grid.MasterTemplate.AllowDeleteRow = false;
            grid.MasterTemplate.AllowEditRow = false;
            grid.MasterTemplate.EnableGrouping = false;
            grid.MasterTemplate.ShowRowHeaderColumn = false;
            grid.MasterTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            grid.MasterTemplate.Columns.AddRange(columns);
            source.DataSource = itemType;
            grid.MasterTemplate.DataSource = source;
            parent.Controls.Add(grid);
        }

        private static void AddNotificationPage(RadPageViewPage page, RadButton add, RadButton remove, RadGridView grid, BindingSource source)
        {
            AddButton(page, add, "Add", 12, 12, 100);
            AddButton(page, remove, "Remove", 120, 12, 100);
            AddGrid(page, grid, source, typeof(RenreLin.Models.Notification.NotificationMappings), 52,
                ImageColumn("Image"), TextColumn("PrettyType", "Event", 120), TextColumn("Condition", "Condition", 300),
                TextColumn("To", "To", 250), TextColumn("Subject", "Subject", 300));
        }

        /// <summary>
        /// An unbound image column: the grids' DataBindingComplete and CellFormatting handlers fill it.
        /// </summary>
        private static GridViewImageColumn ImageColumn(string name)
        {
            return new GridViewImageColumn { Name = name, HeaderText = "", Width = 40 };
        }

        /// <summary>
        /// A text column showing the model property of the same name.
        /// </summary>
        private static GridViewTextBoxColumn TextColumn(string name, string header, int width, bool readOnly = true)
        {
            return new GridViewTextBoxColumn { Name = name, FieldName = name, HeaderText = header, Width = width, ReadOnly = readOnly };
        }
    }
}
