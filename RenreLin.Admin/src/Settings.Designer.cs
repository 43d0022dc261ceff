namespace RenreLin.Admin
{
  partial class Settings
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Settings));
      this.materialTheme1 = new Telerik.WinControls.Themes.MaterialTheme();
      this.SettingsPageView = new Telerik.WinControls.UI.RadPageView();
      this.ActivationPage = new Telerik.WinControls.UI.RadPageViewPage();
      this.Help = new Telerik.WinControls.UI.RadButton();
      this.ProductActivationIssuedOn = new Telerik.WinControls.UI.RadLabel();
      this.ProductActivation = new Telerik.WinControls.UI.RadButton();
      this.IssuedOn = new Telerik.WinControls.UI.RadLabel();
      this.ProductActivationExpiresOn = new Telerik.WinControls.UI.RadLabel();
      this.radLabel3 = new Telerik.WinControls.UI.RadLabel();
      this.ProductActivationCompant = new Telerik.WinControls.UI.RadLabel();
      this.radLabel7 = new Telerik.WinControls.UI.RadLabel();
      this.SMTPPage = new Telerik.WinControls.UI.RadPageViewPage();
      this.oAuthPanel = new System.Windows.Forms.Panel();
      this.scopeTextBox = new Telerik.WinControls.UI.RadTextBox();
      this.scopeLabel = new Telerik.WinControls.UI.RadLabel();
      this.clientSecretTextBox = new Telerik.WinControls.UI.RadTextBox();
      this.clientSecretLabel = new Telerik.WinControls.UI.RadLabel();
      this.clientIDTextBox = new Telerik.WinControls.UI.RadTextBox();
      this.authorityTextBox = new Telerik.WinControls.UI.RadTextBox();
      this.panel2 = new System.Windows.Forms.Panel();
      this.clientIDLabel = new Telerik.WinControls.UI.RadLabel();
      this.authorityLabel = new Telerik.WinControls.UI.RadLabel();
      this.SMTPRetryAttempts = new Telerik.WinControls.UI.RadSpinEditor();
      this.radLabel11 = new Telerik.WinControls.UI.RadLabel();
      this.AuthTypeLabel = new Telerik.WinControls.UI.RadLabel();
      this.radLabel12 = new Telerik.WinControls.UI.RadLabel();
      this.authtypeDropDown = new Telerik.WinControls.UI.RadDropDownList();
      this.SMTPIntervalDelaySeconds = new Telerik.WinControls.UI.RadSpinEditor();
      this.SMTPHelp = new Telerik.WinControls.UI.RadButton();
      this.SMTPSecureSocketOptions = new Telerik.WinControls.UI.RadDropDownList();
      this.Exit = new Telerik.WinControls.UI.RadButton();
      this.Test = new Telerik.WinControls.UI.RadButton();
      this.RunningAsTaskUserAccount = new Telerik.WinControls.UI.RadLabel();
      this.radLabel13 = new Telerik.WinControls.UI.RadLabel();
      this.SMTPEnabled = new Telerik.WinControls.UI.RadToggleSwitch();
      this.SaveSMTPSettings = new Telerik.WinControls.UI.RadButton();
      this.radLabel10 = new Telerik.WinControls.UI.RadLabel();
      this.SMTPPort = new Telerik.WinControls.UI.RadSpinEditor();
      this.radLabel8 = new Telerik.WinControls.UI.RadLabel();
      this.SMTPSenderAddress = new Telerik.WinControls.UI.RadTextBox();
      this.radLabel5 = new Telerik.WinControls.UI.RadLabel();
      this.SMTPHost = new Telerik.WinControls.UI.RadTextBox();
      this.DescriptionLabel = new Telerik.WinControls.UI.RadLabel();
      this.basicAuthPanel = new System.Windows.Forms.Panel();
      this.SMTPPassword = new Telerik.WinControls.UI.RadTextBox();
      this.SMTPUserName = new Telerik.WinControls.UI.RadTextBox();
      this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
      this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
      this.AboutPage = new Telerik.WinControls.UI.RadPageViewPage();
      this.Download = new System.Windows.Forms.LinkLabel();
      this.Export = new Telerik.WinControls.UI.RadButton();
      this.DatabaseLocation = new Telerik.WinControls.UI.RadLabel();
      this.radLabel4 = new Telerik.WinControls.UI.RadLabel();
      this.DatabaseVersion = new Telerik.WinControls.UI.RadLabel();
      this.radLabel6 = new Telerik.WinControls.UI.RadLabel();
      this.AppVersion = new Telerik.WinControls.UI.RadLabel();
      this.radLabel9 = new Telerik.WinControls.UI.RadLabel();
      this.LicensePage = new Telerik.WinControls.UI.RadPageViewPage();
      this.radTextBox1 = new Telerik.WinControls.UI.RadTextBox();
      this.saveConfigFileDialog = new System.Windows.Forms.SaveFileDialog();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.SettingsPageView)).BeginInit();
      this.SettingsPageView.SuspendLayout();
      this.ActivationPage.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.Help)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ProductActivationIssuedOn)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ProductActivation)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.IssuedOn)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ProductActivationExpiresOn)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ProductActivationCompant)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).BeginInit();
      this.SMTPPage.SuspendLayout();
      this.oAuthPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.scopeTextBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.scopeLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.clientSecretTextBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.clientSecretLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.clientIDTextBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.authorityTextBox)).BeginInit();
      this.authorityTextBox.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.clientIDLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.authorityLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.SMTPRetryAttempts)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel11)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.AuthTypeLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel12)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.authtypeDropDown)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.SMTPIntervalDelaySeconds)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.SMTPHelp)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.SMTPSecureSocketOptions)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.Exit)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.Test)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.RunningAsTaskUserAccount)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel13)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.SMTPEnabled)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.SaveSMTPSettings)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel10)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.SMTPPort)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel8)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.SMTPSenderAddress)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.SMTPHost)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.DescriptionLabel)).BeginInit();
      this.basicAuthPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.SMTPPassword)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.SMTPUserName)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
      this.AboutPage.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.Export)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.DatabaseLocation)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.DatabaseVersion)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.AppVersion)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel9)).BeginInit();
      this.LicensePage.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.radTextBox1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();
      // 
      // SettingsPageView
      // 
      this.SettingsPageView.Controls.Add(this.ActivationPage);
      this.SettingsPageView.Controls.Add(this.SMTPPage);
      this.SettingsPageView.Controls.Add(this.AboutPage);
      this.SettingsPageView.Controls.Add(this.LicensePage);
      this.SettingsPageView.Dock = System.Windows.Forms.DockStyle.Fill;
      this.SettingsPageView.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
      this.SettingsPageView.Location = new System.Drawing.Point(0, 0);
      this.SettingsPageView.Name = "SettingsPageView";
      this.SettingsPageView.SelectedPage = this.ActivationPage;
      this.SettingsPageView.Size = new System.Drawing.Size(747, 531);
      this.SettingsPageView.TabIndex = 25;
      this.SettingsPageView.ThemeName = "Material";
      this.SettingsPageView.ViewMode = Telerik.WinControls.UI.PageViewMode.Backstage;
      // 
      // ActivationPage
      // 
      this.ActivationPage.Controls.Add(this.Help);
      this.ActivationPage.Controls.Add(this.ProductActivationIssuedOn);
      this.ActivationPage.Controls.Add(this.ProductActivation);
      this.ActivationPage.Controls.Add(this.IssuedOn);
      this.ActivationPage.Controls.Add(this.ProductActivationExpiresOn);
      this.ActivationPage.Controls.Add(this.radLabel3);
      this.ActivationPage.Controls.Add(this.ProductActivationCompant);
      this.ActivationPage.Controls.Add(this.radLabel7);
      this.ActivationPage.ItemSize = new System.Drawing.SizeF(95F, 47F);
      this.ActivationPage.Location = new System.Drawing.Point(206, 5);
      this.ActivationPage.Name = "ActivationPage";
      this.ActivationPage.Size = new System.Drawing.Size(536, 521);
      this.ActivationPage.Text = "Activation";
      // 
      // Help
      // 
      this.Help.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.Help.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
      this.Help.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
      this.Help.Image = global::RenreLin.Admin.Properties.Resources.help_green;
      this.Help.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
      this.Help.Location = new System.Drawing.Point(15, 469);
      this.Help.Name = "Help";
      this.Help.Size = new System.Drawing.Size(36, 36);
      this.Help.TabIndex = 53;
      this.Help.Text = "radButton2";
      this.Help.ThemeName = "Material";
      this.Help.Click += new System.EventHandler(this.Help_Click);
      // 
      // ProductActivationIssuedOn
      // 
      this.ProductActivationIssuedOn.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.ProductActivationIssuedOn.Location = new System.Drawing.Point(139, 138);
      this.ProductActivationIssuedOn.Name = "ProductActivationIssuedOn";
      this.ProductActivationIssuedOn.Size = new System.Drawing.Size(87, 19);
      this.ProductActivationIssuedOn.TabIndex = 52;
      this.ProductActivationIssuedOn.Text = "Not activated";
      this.ProductActivationIssuedOn.ThemeName = "Material";
      // 
      // ProductActivation
      // 
      this.ProductActivation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.ProductActivation.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
      this.ProductActivation.Location = new System.Drawing.Point(404, 469);
      this.ProductActivation.Name = "ProductActivation";
      this.ProductActivation.Size = new System.Drawing.Size(113, 36);
      this.ProductActivation.TabIndex = 46;
      this.ProductActivation.Text = "Activate";
      this.ProductActivation.ThemeName = "Material";
      this.ProductActivation.Click += new System.EventHandler(this.ProductActivation_Click);
      // 
      // IssuedOn
      // 
      this.IssuedOn.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.IssuedOn.Location = new System.Drawing.Point(50, 138);
      this.IssuedOn.Name = "IssuedOn";
      this.IssuedOn.Size = new System.Drawing.Size(78, 19);
      this.IssuedOn.TabIndex = 51;
      this.IssuedOn.Text = "Created On";
      this.IssuedOn.ThemeName = "Material";
      // 
      // ProductActivationExpiresOn
      // 
      this.ProductActivationExpiresOn.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.ProductActivationExpiresOn.Location = new System.Drawing.Point(139, 94);
      this.ProductActivationExpiresOn.Name = "ProductActivationExpiresOn";
      this.ProductActivationExpiresOn.Size = new System.Drawing.Size(87, 19);
      this.ProductActivationExpiresOn.TabIndex = 50;
      this.ProductActivationExpiresOn.Text = "Not activated";
      this.ProductActivationExpiresOn.ThemeName = "Material";
      // 
      // radLabel3
      // 
      this.radLabel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.radLabel3.Location = new System.Drawing.Point(50, 94);
      this.radLabel3.Name = "radLabel3";
      this.radLabel3.Size = new System.Drawing.Size(75, 19);
      this.radLabel3.TabIndex = 48;
      this.radLabel3.Text = "Expires On";
      this.radLabel3.ThemeName = "Material";
      // 
      // ProductActivationCompant
      // 
      this.ProductActivationCompant.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.ProductActivationCompant.Location = new System.Drawing.Point(139, 50);
      this.ProductActivationCompant.Name = "ProductActivationCompant";
      this.ProductActivationCompant.Size = new System.Drawing.Size(87, 19);
      this.ProductActivationCompant.TabIndex = 49;
      this.ProductActivationCompant.Text = "Not activated";
      this.ProductActivationCompant.ThemeName = "Material";
      // 
      // radLabel7
      // 
      this.radLabel7.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.radLabel7.Location = new System.Drawing.Point(50, 50);
      this.radLabel7.Name = "radLabel7";
      this.radLabel7.Size = new System.Drawing.Size(66, 19);
      this.radLabel7.TabIndex = 47;
      this.radLabel7.Text = "Company";
      this.radLabel7.ThemeName = "Material";
      // 
      // SMTPPage
      // 
      this.SMTPPage.Controls.Add(this.oAuthPanel);
      this.SMTPPage.Controls.Add(this.SMTPRetryAttempts);
      this.SMTPPage.Controls.Add(this.radLabel11);
      this.SMTPPage.Controls.Add(this.AuthTypeLabel);
      this.SMTPPage.Controls.Add(this.radLabel12);
      this.SMTPPage.Controls.Add(this.authtypeDropDown);
      this.SMTPPage.Controls.Add(this.SMTPIntervalDelaySeconds);
      this.SMTPPage.Controls.Add(this.SMTPHelp);
      this.SMTPPage.Controls.Add(this.SMTPSecureSocketOptions);
      this.SMTPPage.Controls.Add(this.Exit);
      this.SMTPPage.Controls.Add(this.Test);
      this.SMTPPage.Controls.Add(this.RunningAsTaskUserAccount);
      this.SMTPPage.Controls.Add(this.radLabel13);
      this.SMTPPage.Controls.Add(this.SMTPEnabled);
      this.SMTPPage.Controls.Add(this.SaveSMTPSettings);
      this.SMTPPage.Controls.Add(this.radLabel10);
      this.SMTPPage.Controls.Add(this.SMTPPort);
      this.SMTPPage.Controls.Add(this.radLabel8);
      this.SMTPPage.Controls.Add(this.SMTPSenderAddress);
      this.SMTPPage.Controls.Add(this.radLabel5);
      this.SMTPPage.Controls.Add(this.SMTPHost);
      this.SMTPPage.Controls.Add(this.DescriptionLabel);
      this.SMTPPage.Controls.Add(this.basicAuthPanel);
      this.SMTPPage.ItemSize = new System.Drawing.SizeF(95F, 47F);
      this.SMTPPage.Location = new System.Drawing.Point(206, 5);
      this.SMTPPage.Name = "SMTPPage";
      this.SMTPPage.Size = new System.Drawing.Size(536, 521);
      this.SMTPPage.Text = "SMTP";
      // 
      // oAuthPanel
      // 
      this.oAuthPanel.Controls.Add(this.scopeTextBox);
      this.oAuthPanel.Controls.Add(this.scopeLabel);
      this.oAuthPanel.Controls.Add(this.clientSecretTextBox);
      this.oAuthPanel.Controls.Add(this.clientSecretLabel);
      this.oAuthPanel.Controls.Add(this.clientIDTextBox);
      this.oAuthPanel.Controls.Add(this.authorityTextBox);
      this.oAuthPanel.Controls.Add(this.clientIDLabel);
      this.oAuthPanel.Controls.Add(this.authorityLabel);
      this.oAuthPanel.Location = new System.Drawing.Point(10, 272);
      this.oAuthPanel.Name = "oAuthPanel";
      this.oAuthPanel.Size = new System.Drawing.Size(498, 188);
      this.oAuthPanel.TabIndex = 81;
      // 
      // scopeTextBox
      // 
      this.scopeTextBox.AcceptsTab = true;
      this.scopeTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.scopeTextBox.HideSelection = false;
      this.scopeTextBox.Location = new System.Drawing.Point(165, 132);
      this.scopeTextBox.MaxLength = 65535;
      this.scopeTextBox.Name = "scopeTextBox";
      this.scopeTextBox.NullText = "Scope";
      this.scopeTextBox.Size = new System.Drawing.Size(304, 35);
      this.scopeTextBox.TabIndex = 51;
      this.scopeTextBox.ThemeName = "Material";
      this.scopeTextBox.WordWrap = false;
      // 
      // scopeLabel
      // 
      this.scopeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.scopeLabel.Location = new System.Drawing.Point(33, 140);
      this.scopeLabel.Name = "scopeLabel";
      this.scopeLabel.Size = new System.Drawing.Size(46, 19);
      this.scopeLabel.TabIndex = 52;
      this.scopeLabel.Text = "Scope";
      this.scopeLabel.ThemeName = "Material";
      // 
      // clientSecretTextBox
      // 
      this.clientSecretTextBox.AcceptsTab = true;
      this.clientSecretTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.clientSecretTextBox.HideSelection = false;
      this.clientSecretTextBox.Location = new System.Drawing.Point(165, 89);
      this.clientSecretTextBox.MaxLength = 65535;
      this.clientSecretTextBox.Name = "clientSecretTextBox";
      this.clientSecretTextBox.NullText = "Client Secret";
      this.clientSecretTextBox.PasswordChar = '*';
      this.clientSecretTextBox.Size = new System.Drawing.Size(304, 35);
      this.clientSecretTextBox.TabIndex = 49;
      this.clientSecretTextBox.ThemeName = "Material";
      this.clientSecretTextBox.WordWrap = false;
      // 
      // clientSecretLabel
      // 
      this.clientSecretLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.clientSecretLabel.Location = new System.Drawing.Point(33, 97);
      this.clientSecretLabel.Name = "clientSecretLabel";
      this.clientSecretLabel.Size = new System.Drawing.Size(86, 19);
      this.clientSecretLabel.TabIndex = 50;
      this.clientSecretLabel.Text = "Client Secret";
      this.clientSecretLabel.ThemeName = "Material";
      // 
      // clientIDTextBox
      // 
      this.clientIDTextBox.AcceptsTab = true;
      this.clientIDTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.clientIDTextBox.HideSelection = false;
      this.clientIDTextBox.Location = new System.Drawing.Point(165, 46);
      this.clientIDTextBox.MaxLength = 65535;
      this.clientIDTextBox.Name = "clientIDTextBox";
      this.clientIDTextBox.NullText = "Client ID";
      this.clientIDTextBox.Size = new System.Drawing.Size(304, 35);
      this.clientIDTextBox.TabIndex = 47;
      this.clientIDTextBox.ThemeName = "Material";
      this.clientIDTextBox.WordWrap = false;
      // 
      // authorityTextBox
      // 
      this.authorityTextBox.AcceptsTab = true;
      this.authorityTextBox.Controls.Add(this.panel2);
      this.authorityTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.authorityTextBox.HideSelection = false;
      this.authorityTextBox.Location = new System.Drawing.Point(165, 3);
      this.authorityTextBox.MaxLength = 65535;
      this.authorityTextBox.Name = "authorityTextBox";
      this.authorityTextBox.NullText = "Authority";
      this.authorityTextBox.Size = new System.Drawing.Size(304, 35);
      this.authorityTextBox.TabIndex = 45;
      this.authorityTextBox.ThemeName = "Material";
      this.authorityTextBox.WordWrap = false;
      // 
      // panel2
      // 
      this.panel2.Location = new System.Drawing.Point(221, 8);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(324, 198);
      this.panel2.TabIndex = 82;
      // 
      // clientIDLabel
      // 
      this.clientIDLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.clientIDLabel.Location = new System.Drawing.Point(33, 54);
      this.clientIDLabel.Name = "clientIDLabel";
      this.clientIDLabel.Size = new System.Drawing.Size(60, 19);
      this.clientIDLabel.TabIndex = 48;
      this.clientIDLabel.Text = "Client ID";
      this.clientIDLabel.ThemeName = "Material";
      // 
      // authorityLabel
      // 
      this.authorityLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.authorityLabel.Location = new System.Drawing.Point(33, 11);
      this.authorityLabel.Name = "authorityLabel";
      this.authorityLabel.Size = new System.Drawing.Size(61, 19);
      this.authorityLabel.TabIndex = 46;
      this.authorityLabel.Text = "Authority";
      this.authorityLabel.ThemeName = "Material";
      // 
      // SMTPRetryAttempts
      // 
      this.SMTPRetryAttempts.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
      this.SMTPRetryAttempts.Location = new System.Drawing.Point(175, 190);
      this.SMTPRetryAttempts.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
      this.SMTPRetryAttempts.Name = "SMTPRetryAttempts";
      this.SMTPRetryAttempts.NullableValue = new decimal(new int[] { 5, 0, 0, 0 });
      this.SMTPRetryAttempts.Size = new System.Drawing.Size(56, 35);
      this.SMTPRetryAttempts.TabIndex = 6;
      this.SMTPRetryAttempts.ThemeName = "Material";
      this.SMTPRetryAttempts.Value = new decimal(new int[] { 5, 0, 0, 0 });
      this.SMTPRetryAttempts.ValueChanged += new System.EventHandler(this.SMTPRetryAttempts_ValueChanged);
      // 
      // radLabel11
      // 
      this.radLabel11.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.radLabel11.Location = new System.Drawing.Point(43, 198);
      this.radLabel11.Name = "radLabel11";
      this.radLabel11.Size = new System.Drawing.Size(98, 19);
      this.radLabel11.TabIndex = 54;
      this.radLabel11.Text = "Retry Attempts";
      this.radLabel11.ThemeName = "Material";
      // 
      // AuthTypeLabel
      // 
      this.AuthTypeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.AuthTypeLabel.Location = new System.Drawing.Point(43, 241);
      this.AuthTypeLabel.Name = "AuthTypeLabel";
      this.AuthTypeLabel.Size = new System.Drawing.Size(69, 19);
      this.AuthTypeLabel.TabIndex = 35;
      this.AuthTypeLabel.Text = "Auth Type";
      this.AuthTypeLabel.ThemeName = "Material";
      // 
      // radLabel12
      // 
      this.radLabel12.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.radLabel12.Location = new System.Drawing.Point(244, 198);
      this.radLabel12.Name = "radLabel12";
      this.radLabel12.Size = new System.Drawing.Size(111, 19);
      this.radLabel12.TabIndex = 56;
      this.radLabel12.Text = "Interval Delay (s)";
      this.radLabel12.ThemeName = "Material";
      // 
      // authtypeDropDown
      // 
      this.authtypeDropDown.DropDownAnimationEnabled = true;
      this.authtypeDropDown.Location = new System.Drawing.Point(175, 232);
      this.authtypeDropDown.Name = "authtypeDropDown";
      this.authtypeDropDown.Size = new System.Drawing.Size(247, 36);
      this.authtypeDropDown.TabIndex = 79;
      this.authtypeDropDown.ThemeName = "Material";
      // 
      // SMTPIntervalDelaySeconds
      // 
      this.SMTPIntervalDelaySeconds.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
      this.SMTPIntervalDelaySeconds.Location = new System.Drawing.Point(366, 190);
      this.SMTPIntervalDelaySeconds.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
      this.SMTPIntervalDelaySeconds.Name = "SMTPIntervalDelaySeconds";
      this.SMTPIntervalDelaySeconds.Size = new System.Drawing.Size(56, 35);
      this.SMTPIntervalDelaySeconds.TabIndex = 7;
      this.SMTPIntervalDelaySeconds.ThemeName = "Material";
      this.SMTPIntervalDelaySeconds.ValueChanged += new System.EventHandler(this.SMTPIntervalDelaySeconds_ValueChanged);
      // 
      // SMTPHelp
      // 
      this.SMTPHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.SMTPHelp.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
      this.SMTPHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
      this.SMTPHelp.Image = global::RenreLin.Admin.Properties.Resources.help_green;
      this.SMTPHelp.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
      this.SMTPHelp.Location = new System.Drawing.Point(3, 478);
      this.SMTPHelp.Name = "SMTPHelp";
      this.SMTPHelp.Size = new System.Drawing.Size(36, 36);
      this.SMTPHelp.TabIndex = 78;
      this.SMTPHelp.Text = "radButton2";
      this.SMTPHelp.ThemeName = "Material";
      this.SMTPHelp.Click += new System.EventHandler(this.SMTPHelp_Click);
      // 
      // SMTPSecureSocketOptions
      // 
      this.SMTPSecureSocketOptions.DropDownAnimationEnabled = true;
      this.SMTPSecureSocketOptions.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
      this.SMTPSecureSocketOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
      this.SMTPSecureSocketOptions.Location = new System.Drawing.Point(175, 103);
      this.SMTPSecureSocketOptions.MaxLength = 65535;
      this.SMTPSecureSocketOptions.Name = "SMTPSecureSocketOptions";
      this.SMTPSecureSocketOptions.Size = new System.Drawing.Size(303, 36);
      this.SMTPSecureSocketOptions.TabIndex = 77;
      this.SMTPSecureSocketOptions.ThemeName = "Material";
      // 
      // Exit
      // 
      this.Exit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.Exit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.Exit.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
      this.Exit.Location = new System.Drawing.Point(453, 478);
      this.Exit.Name = "Exit";
      this.Exit.Size = new System.Drawing.Size(76, 36);
      this.Exit.TabIndex = 76;
      this.Exit.Text = "Exit";
      this.Exit.ThemeName = "Material";
      // 
      // Test
      // 
      this.Test.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.Test.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
      this.Test.Location = new System.Drawing.Point(45, 478);
      this.Test.Name = "Test";
      this.Test.Size = new System.Drawing.Size(76, 36);
      this.Test.TabIndex = 75;
      this.Test.Text = "Test";
      this.Test.ThemeName = "Material";
      this.Test.Click += new System.EventHandler(this.Test_Click);
      // 
      // RunningAsTaskUserAccount
      // 
      this.RunningAsTaskUserAccount.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
      this.RunningAsTaskUserAccount.Location = new System.Drawing.Point(253, 26);
      this.RunningAsTaskUserAccount.Name = "RunningAsTaskUserAccount";
      this.RunningAsTaskUserAccount.Size = new System.Drawing.Size(93, 19);
      this.RunningAsTaskUserAccount.TabIndex = 74;
      this.RunningAsTaskUserAccount.Text = "runningastask";
      this.RunningAsTaskUserAccount.ThemeName = "Material";
      // 
      // radLabel13
      // 
      this.radLabel13.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.radLabel13.Location = new System.Drawing.Point(43, 26);
      this.radLabel13.Name = "radLabel13";
      this.radLabel13.Size = new System.Drawing.Size(57, 19);
      this.radLabel13.TabIndex = 58;
      this.radLabel13.Text = "Enabled";
      this.radLabel13.ThemeName = "Material";
      // 
      // SMTPEnabled
      // 
      this.SMTPEnabled.Location = new System.Drawing.Point(175, 25);
      this.SMTPEnabled.Name = "SMTPEnabled";
      this.SMTPEnabled.Size = new System.Drawing.Size(50, 20);
      this.SMTPEnabled.TabIndex = 57;
      this.SMTPEnabled.ThemeName = "Material";
      this.SMTPEnabled.ValueChanged += new System.EventHandler(this.SMTPEnabled_ValueChanged);
      // 
      // SaveSMTPSettings
      // 
      this.SaveSMTPSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.SaveSMTPSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
      this.SaveSMTPSettings.Location = new System.Drawing.Point(371, 478);
      this.SaveSMTPSettings.Name = "SaveSMTPSettings";
      this.SaveSMTPSettings.Size = new System.Drawing.Size(76, 36);
      this.SaveSMTPSettings.TabIndex = 8;
      this.SaveSMTPSettings.Text = "Save";
      this.SaveSMTPSettings.ThemeName = "Material";
      this.SaveSMTPSettings.Click += new System.EventHandler(this.SaveSMTPSettings_Click);
      // 
      // radLabel10
      // 
      this.radLabel10.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.radLabel10.Location = new System.Drawing.Point(43, 112);
      this.radLabel10.Name = "radLabel10";
      this.radLabel10.Size = new System.Drawing.Size(96, 19);
      this.radLabel10.TabIndex = 53;
      this.radLabel10.Text = "Secure Socket";
      this.radLabel10.ThemeName = "Material";
      // 
      // SMTPPort
      // 
      this.SMTPPort.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
      this.SMTPPort.Location = new System.Drawing.Point(422, 61);
      this.SMTPPort.Maximum = new decimal(new int[] { 65536, 0, 0, 0 });
      this.SMTPPort.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
      this.SMTPPort.Name = "SMTPPort";
      this.SMTPPort.NullableValue = new decimal(new int[] { 25, 0, 0, 0 });
      this.SMTPPort.Size = new System.Drawing.Size(56, 35);
      this.SMTPPort.TabIndex = 1;
      this.SMTPPort.ThemeName = "Material";
      this.SMTPPort.Value = new decimal(new int[] { 25, 0, 0, 0 });
      this.SMTPPort.ValueChanged += new System.EventHandler(this.SMTPPort_ValueChanged);
      // 
      // radLabel8
      // 
      this.radLabel8.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.radLabel8.Location = new System.Drawing.Point(345, 69);
      this.radLabel8.Name = "radLabel8";
      this.radLabel8.Size = new System.Drawing.Size(32, 19);
      this.radLabel8.TabIndex = 35;
      this.radLabel8.Text = "Port";
      this.radLabel8.ThemeName = "Material";
      // 
      // SMTPSenderAddress
      // 
      this.SMTPSenderAddress.AcceptsTab = true;
      this.SMTPSenderAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.SMTPSenderAddress.HideSelection = false;
      this.SMTPSenderAddress.Location = new System.Drawing.Point(175, 147);
      this.SMTPSenderAddress.MaxLength = 65535;
      this.SMTPSenderAddress.Name = "SMTPSenderAddress";
      this.SMTPSenderAddress.NullText = "someone@example.com";
      this.SMTPSenderAddress.Size = new System.Drawing.Size(304, 35);
      this.SMTPSenderAddress.TabIndex = 5;
      this.SMTPSenderAddress.ThemeName = "Material";
      this.SMTPSenderAddress.WordWrap = false;
      this.SMTPSenderAddress.TextChanged += new System.EventHandler(this.SMTPSenderAddress_TextChanged);
      // 
      // radLabel5
      // 
      this.radLabel5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.radLabel5.Location = new System.Drawing.Point(43, 155);
      this.radLabel5.Name = "radLabel5";
      this.radLabel5.Size = new System.Drawing.Size(105, 19);
      this.radLabel5.TabIndex = 34;
      this.radLabel5.Text = "Sender Address";
      this.radLabel5.ThemeName = "Material";
      // 
      // SMTPHost
      // 
      this.SMTPHost.AcceptsTab = true;
      this.SMTPHost.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.SMTPHost.HideSelection = false;
      this.SMTPHost.Location = new System.Drawing.Point(175, 61);
      this.SMTPHost.MaxLength = 65535;
      this.SMTPHost.Name = "SMTPHost";
      this.SMTPHost.NullText = "smtp.example.com";
      this.SMTPHost.Size = new System.Drawing.Size(149, 35);
      this.SMTPHost.TabIndex = 0;
      this.SMTPHost.ThemeName = "Material";
      this.SMTPHost.WordWrap = false;
      this.SMTPHost.TextChanged += new System.EventHandler(this.SMTPHost_TextChanged);
      // 
      // DescriptionLabel
      // 
      this.DescriptionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.DescriptionLabel.Location = new System.Drawing.Point(43, 69);
      this.DescriptionLabel.Name = "DescriptionLabel";
      this.DescriptionLabel.Size = new System.Drawing.Size(35, 19);
      this.DescriptionLabel.TabIndex = 28;
      this.DescriptionLabel.Text = "Host";
      this.DescriptionLabel.ThemeName = "Material";
      // 
      // basicAuthPanel
      // 
      this.basicAuthPanel.Controls.Add(this.SMTPPassword);
      this.basicAuthPanel.Controls.Add(this.SMTPUserName);
      this.basicAuthPanel.Controls.Add(this.radLabel1);
      this.basicAuthPanel.Controls.Add(this.radLabel2);
      this.basicAuthPanel.Location = new System.Drawing.Point(14, 273);
      this.basicAuthPanel.Name = "basicAuthPanel";
      this.basicAuthPanel.Size = new System.Drawing.Size(491, 88);
      this.basicAuthPanel.TabIndex = 82;
      // 
      // SMTPPassword
      // 
      this.SMTPPassword.AcceptsTab = true;
      this.SMTPPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.SMTPPassword.HideSelection = false;
      this.SMTPPassword.Location = new System.Drawing.Point(159, 47);
      this.SMTPPassword.MaxLength = 65535;
      this.SMTPPassword.Name = "SMTPPassword";
      this.SMTPPassword.NullText = "password";
      this.SMTPPassword.PasswordChar = '*';
      this.SMTPPassword.Size = new System.Drawing.Size(304, 35);
      this.SMTPPassword.TabIndex = 34;
      this.SMTPPassword.ThemeName = "Material";
      this.SMTPPassword.WordWrap = false;
      // 
      // SMTPUserName
      // 
      this.SMTPUserName.AcceptsTab = true;
      this.SMTPUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.SMTPUserName.HideSelection = false;
      this.SMTPUserName.Location = new System.Drawing.Point(159, 4);
      this.SMTPUserName.MaxLength = 65535;
      this.SMTPUserName.Name = "SMTPUserName";
      this.SMTPUserName.NullText = "user-name";
      this.SMTPUserName.Size = new System.Drawing.Size(304, 35);
      this.SMTPUserName.TabIndex = 33;
      this.SMTPUserName.ThemeName = "Material";
      this.SMTPUserName.WordWrap = false;
      // 
      // radLabel1
      // 
      this.radLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.radLabel1.Location = new System.Drawing.Point(28, 12);
      this.radLabel1.Name = "radLabel1";
      this.radLabel1.Size = new System.Drawing.Size(76, 19);
      this.radLabel1.TabIndex = 35;
      this.radLabel1.Text = "User Name";
      this.radLabel1.ThemeName = "Material";
      // 
      // radLabel2
      // 
      this.radLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.radLabel2.Location = new System.Drawing.Point(28, 55);
      this.radLabel2.Name = "radLabel2";
      this.radLabel2.Size = new System.Drawing.Size(67, 19);
      this.radLabel2.TabIndex = 36;
      this.radLabel2.Text = "Password";
      this.radLabel2.ThemeName = "Material";
      // 
      // AboutPage
      // 
      this.AboutPage.Controls.Add(this.Download);
      this.AboutPage.Controls.Add(this.Export);
      this.AboutPage.Controls.Add(this.DatabaseLocation);
      this.AboutPage.Controls.Add(this.radLabel4);
      this.AboutPage.Controls.Add(this.DatabaseVersion);
      this.AboutPage.Controls.Add(this.radLabel6);
      this.AboutPage.Controls.Add(this.AppVersion);
      this.AboutPage.Controls.Add(this.radLabel9);
      this.AboutPage.ItemSize = new System.Drawing.SizeF(95F, 47F);
      this.AboutPage.Location = new System.Drawing.Point(206, 5);
      this.AboutPage.Name = "AboutPage";
      this.AboutPage.Size = new System.Drawing.Size(536, 521);
      this.AboutPage.Text = "About";
      // 
      // Download
      // 
      this.Download.AutoSize = true;
      this.Download.Location = new System.Drawing.Point(47, 489);
      this.Download.Name = "Download";
      this.Download.Size = new System.Drawing.Size(182, 17);
      this.Download.TabIndex = 53;
      this.Download.TabStop = true;
      this.Download.Text = "Download the latest version";
      this.Download.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Download_LinkClicked);
      // 
      // Export
      // 
      this.Export.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.Export.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
      this.Export.Location = new System.Drawing.Point(445, 478);
      this.Export.Name = "Export";
      this.Export.Size = new System.Drawing.Size(84, 36);
      this.Export.TabIndex = 52;
      this.Export.Text = "Export";
      this.Export.ThemeName = "Material";
      this.Export.Click += new System.EventHandler(this.Export_Click);
      // 
      // DatabaseLocation
      // 
      this.DatabaseLocation.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.DatabaseLocation.Location = new System.Drawing.Point(179, 138);
      this.DatabaseLocation.Name = "DatabaseLocation";
      this.DatabaseLocation.Size = new System.Drawing.Size(199, 19);
      this.DatabaseLocation.TabIndex = 51;
      this.DatabaseLocation.Text = "C:\\RenreLinData\\config.db";
      this.DatabaseLocation.ThemeName = "Material";
      // 
      // radLabel4
      // 
      this.radLabel4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.radLabel4.Location = new System.Drawing.Point(50, 138);
      this.radLabel4.Name = "radLabel4";
      this.radLabel4.Size = new System.Drawing.Size(121, 19);
      this.radLabel4.TabIndex = 50;
      this.radLabel4.Text = "Database Location";
      this.radLabel4.ThemeName = "Material";
      // 
      // DatabaseVersion
      // 
      this.DatabaseVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.DatabaseVersion.Location = new System.Drawing.Point(179, 94);
      this.DatabaseVersion.Name = "DatabaseVersion";
      this.DatabaseVersion.Size = new System.Drawing.Size(49, 19);
      this.DatabaseVersion.TabIndex = 49;
      this.DatabaseVersion.Text = "0.0.0.0";
      this.DatabaseVersion.ThemeName = "Material";
      // 
      // radLabel6
      // 
      this.radLabel6.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.radLabel6.Location = new System.Drawing.Point(50, 94);
      this.radLabel6.Name = "radLabel6";
      this.radLabel6.Size = new System.Drawing.Size(116, 19);
      this.radLabel6.TabIndex = 47;
      this.radLabel6.Text = "Database Version";
      this.radLabel6.ThemeName = "Material";
      // 
      // AppVersion
      // 
      this.AppVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.AppVersion.Location = new System.Drawing.Point(179, 50);
      this.AppVersion.Name = "AppVersion";
      this.AppVersion.Size = new System.Drawing.Size(49, 19);
      this.AppVersion.TabIndex = 48;
      this.AppVersion.Text = "0.0.0.0";
      this.AppVersion.ThemeName = "Material";
      // 
      // radLabel9
      // 
      this.radLabel9.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.radLabel9.Location = new System.Drawing.Point(50, 50);
      this.radLabel9.Name = "radLabel9";
      this.radLabel9.Size = new System.Drawing.Size(82, 19);
      this.radLabel9.TabIndex = 46;
      this.radLabel9.Text = "App Version";
      this.radLabel9.ThemeName = "Material";
      // 
      // LicensePage
      // 
      this.LicensePage.Controls.Add(this.radTextBox1);
      this.LicensePage.ItemSize = new System.Drawing.SizeF(95F, 47F);
      this.LicensePage.Location = new System.Drawing.Point(206, 5);
      this.LicensePage.Name = "LicensePage";
      this.LicensePage.Size = new System.Drawing.Size(536, 521);
      this.LicensePage.Text = "License";
      // 
      // radTextBox1
      // 
      this.radTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.radTextBox1.Location = new System.Drawing.Point(0, 0);
      this.radTextBox1.Multiline = true;
      this.radTextBox1.Name = "radTextBox1";
      this.radTextBox1.RootElement.StretchVertically = true;
      this.radTextBox1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
      this.radTextBox1.Size = new System.Drawing.Size(536, 521);
      this.radTextBox1.TabIndex = 1;
      this.radTextBox1.Text = resources.GetString("radTextBox1.Text");
      this.radTextBox1.ThemeName = "Material";
      this.radTextBox1.WordWrap = false;
      // 
      // Settings
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(747, 531);
      this.Controls.Add(this.SettingsPageView);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.IconScaling = Telerik.WinControls.Enumerations.ImageScaling.None;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "Settings";
      this.RootElement.ApplyShapeToControl = true;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Settings";
      this.ThemeName = "Material";
      this.Load += new System.EventHandler(this.Settings_Load);
      ((System.ComponentModel.ISupportInitialize)(this.SettingsPageView)).EndInit();
      this.SettingsPageView.ResumeLayout(false);
      this.ActivationPage.ResumeLayout(false);
      this.ActivationPage.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.Help)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ProductActivationIssuedOn)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ProductActivation)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.IssuedOn)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ProductActivationExpiresOn)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ProductActivationCompant)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).EndInit();
      this.SMTPPage.ResumeLayout(false);
      this.SMTPPage.PerformLayout();
      this.oAuthPanel.ResumeLayout(false);
      this.oAuthPanel.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.scopeTextBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.scopeLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.clientSecretTextBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.clientSecretLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.clientIDTextBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.authorityTextBox)).EndInit();
      this.authorityTextBox.ResumeLayout(false);
      this.authorityTextBox.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.clientIDLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.authorityLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.SMTPRetryAttempts)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel11)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.AuthTypeLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel12)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.authtypeDropDown)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.SMTPIntervalDelaySeconds)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.SMTPHelp)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.SMTPSecureSocketOptions)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.Exit)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.Test)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.RunningAsTaskUserAccount)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel13)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.SMTPEnabled)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.SaveSMTPSettings)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel10)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.SMTPPort)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel8)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.SMTPSenderAddress)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.SMTPHost)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.DescriptionLabel)).EndInit();
      this.basicAuthPanel.ResumeLayout(false);
      this.basicAuthPanel.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.SMTPPassword)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.SMTPUserName)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
      this.AboutPage.ResumeLayout(false);
      this.AboutPage.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.Export)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.DatabaseLocation)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.DatabaseVersion)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.AppVersion)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel9)).EndInit();
      this.LicensePage.ResumeLayout(false);
      this.LicensePage.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.radTextBox1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion

    private Telerik.WinControls.Themes.MaterialTheme materialTheme1;
    private Telerik.WinControls.UI.RadPageView SettingsPageView;
    private Telerik.WinControls.UI.RadPageViewPage ActivationPage;
    private Telerik.WinControls.UI.RadPageViewPage LicensePage;
    private Telerik.WinControls.UI.RadPageViewPage AboutPage;
    private Telerik.WinControls.UI.RadLabel ProductActivationIssuedOn;
    private Telerik.WinControls.UI.RadButton ProductActivation;
    private Telerik.WinControls.UI.RadLabel IssuedOn;
    private Telerik.WinControls.UI.RadLabel ProductActivationExpiresOn;
    private Telerik.WinControls.UI.RadLabel radLabel3;
    private Telerik.WinControls.UI.RadLabel ProductActivationCompant;
    private Telerik.WinControls.UI.RadLabel radLabel7;
    private Telerik.WinControls.UI.RadTextBox radTextBox1;
    private Telerik.WinControls.UI.RadLabel DatabaseLocation;
    private Telerik.WinControls.UI.RadLabel radLabel4;
    private Telerik.WinControls.UI.RadLabel DatabaseVersion;
    private Telerik.WinControls.UI.RadLabel radLabel6;
    private Telerik.WinControls.UI.RadLabel AppVersion;
    private Telerik.WinControls.UI.RadLabel radLabel9;
    private Telerik.WinControls.UI.RadButton Export;
    private System.Windows.Forms.SaveFileDialog saveConfigFileDialog;
    private System.Windows.Forms.LinkLabel Download;
    private Telerik.WinControls.UI.RadButton Help;
    private Telerik.WinControls.UI.RadPageViewPage SMTPPage;
    private Telerik.WinControls.UI.RadTextBox SMTPSenderAddress;
    private Telerik.WinControls.UI.RadLabel radLabel5;
    private Telerik.WinControls.UI.RadTextBox SMTPHost;
    private Telerik.WinControls.UI.RadLabel DescriptionLabel;
    private Telerik.WinControls.UI.RadLabel radLabel8;
    private Telerik.WinControls.UI.RadSpinEditor SMTPPort;
    private Telerik.WinControls.UI.RadLabel radLabel10;
    private Telerik.WinControls.UI.RadSpinEditor SMTPIntervalDelaySeconds;
    private Telerik.WinControls.UI.RadLabel radLabel12;
    private Telerik.WinControls.UI.RadSpinEditor SMTPRetryAttempts;
    private Telerik.WinControls.UI.RadLabel radLabel11;
    private Telerik.WinControls.UI.RadButton SaveSMTPSettings;
    private Telerik.WinControls.UI.RadLabel radLabel13;
    private Telerik.WinControls.UI.RadToggleSwitch SMTPEnabled;
    private Telerik.WinControls.UI.RadLabel RunningAsTaskUserAccount;
    private System.Windows.Forms.ToolTip toolTip1;
    private Telerik.WinControls.UI.RadButton Test;
    private Telerik.WinControls.UI.RadButton Exit;
    private Telerik.WinControls.UI.RadDropDownList SMTPSecureSocketOptions;
    private Telerik.WinControls.UI.RadButton SMTPHelp;
    private Telerik.WinControls.UI.RadLabel AuthTypeLabel;
    private Telerik.WinControls.UI.RadDropDownList authtypeDropDown;
    private System.Windows.Forms.Panel basicAuthPanel;
    private Telerik.WinControls.UI.RadTextBox SMTPPassword;
    private Telerik.WinControls.UI.RadTextBox SMTPUserName;
    private Telerik.WinControls.UI.RadLabel radLabel1;
    private Telerik.WinControls.UI.RadLabel radLabel2;
    private System.Windows.Forms.Panel oAuthPanel;
    private Telerik.WinControls.UI.RadTextBox scopeTextBox;
    private Telerik.WinControls.UI.RadLabel scopeLabel;
    private Telerik.WinControls.UI.RadTextBox clientSecretTextBox;
    private Telerik.WinControls.UI.RadLabel clientSecretLabel;
    private Telerik.WinControls.UI.RadTextBox clientIDTextBox;
    private Telerik.WinControls.UI.RadTextBox authorityTextBox;
    private System.Windows.Forms.Panel panel2;
    private Telerik.WinControls.UI.RadLabel clientIDLabel;
    private Telerik.WinControls.UI.RadLabel authorityLabel;
  }
}
