namespace RenreLin.Admin
{
  partial class LinkExplorer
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

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      Telerik.WinControls.UI.GridViewImageColumn gridViewImageColumn1 = new Telerik.WinControls.UI.GridViewImageColumn();
      Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
      Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
      Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
      Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn4 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
      Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn5 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
      Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn6 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
      Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LinkExplorer));
      this.materialTheme1 = new Telerik.WinControls.Themes.MaterialTheme();
      this.ValidateWaitingBar = new Telerik.WinControls.UI.RadWaitingBar();
      this.waitingBarIndicatorElement1 = new Telerik.WinControls.UI.WaitingBarIndicatorElement();
      this.waitingBarIndicatorElement2 = new Telerik.WinControls.UI.WaitingBarIndicatorElement();
      this.ValidateMessage = new Telerik.WinControls.UI.RadLabel();
      this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
      this.rotatingRingsWaitingBarIndicatorElement1 = new Telerik.WinControls.UI.RotatingRingsWaitingBarIndicatorElement();
      this.ProcessValidationMessagesGridView = new Telerik.WinControls.UI.RadGridView();
      this.ProcessValidationMessagesBindingSource = new System.Windows.Forms.BindingSource(this.components);
      this.ExportToCSV = new Telerik.WinControls.UI.RadButton();
      this.rotatingRingsWaitingBarIndicatorElement2 = new Telerik.WinControls.UI.RotatingRingsWaitingBarIndicatorElement();
      this.LayoutControl = new Telerik.WinControls.UI.RadLayoutControl();
      this.layoutControlItem1 = new Telerik.WinControls.UI.LayoutControlItem();
      this.radPanel1 = new Telerik.WinControls.UI.RadPanel();
      this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
      this.saveDataFileDialog = new System.Windows.Forms.SaveFileDialog();
      this.TotalScannedCountLabel = new Telerik.WinControls.UI.RadLabel();
      this.LinkedCountLabel = new Telerik.WinControls.UI.RadLabel();
      this.NotLinkedCountLabel = new Telerik.WinControls.UI.RadLabel();
      this.TotalScannedCount = new Telerik.WinControls.UI.RadLabel();
      this.LinkedCount = new Telerik.WinControls.UI.RadLabel();
      this.NotLinkedCount = new Telerik.WinControls.UI.RadLabel();
      this.ExcludeTerminatedNotLinked = new Telerik.WinControls.UI.RadToggleSwitch();
      this.ExcludeTerminatedNotLinkedLabel = new Telerik.WinControls.UI.RadLabel();
      this.SummaryGroupBox = new Telerik.WinControls.UI.RadGroupBox();
      this.SummaryLink = new Telerik.WinControls.UI.RadLabel();
      this.SummaryLinkLabel = new Telerik.WinControls.UI.RadLabel();
      this.SummaryFilter = new Telerik.WinControls.UI.RadLabel();
      this.radLabel31 = new Telerik.WinControls.UI.RadLabel();
      this.Preview = new Telerik.WinControls.UI.RadButton();
      ((System.ComponentModel.ISupportInitialize)(this.ValidateWaitingBar)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ValidateMessage)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ProcessValidationMessagesGridView)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ProcessValidationMessagesGridView.MasterTemplate)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ProcessValidationMessagesBindingSource)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ExportToCSV)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.LayoutControl)).BeginInit();
      this.LayoutControl.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.radPanel1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.TotalScannedCountLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.LinkedCountLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.NotLinkedCountLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.TotalScannedCount)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.LinkedCount)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.NotLinkedCount)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ExcludeTerminatedNotLinked)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ExcludeTerminatedNotLinkedLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.SummaryGroupBox)).BeginInit();
      this.SummaryGroupBox.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.SummaryLink)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.SummaryLinkLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.SummaryFilter)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel31)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.Preview)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();
      // 
      // ValidateWaitingBar
      // 
      this.ValidateWaitingBar.Location = new System.Drawing.Point(38, 354);
      this.ValidateWaitingBar.Name = "ValidateWaitingBar";
      this.ValidateWaitingBar.Size = new System.Drawing.Size(140, 24);
      this.ValidateWaitingBar.TabIndex = 89;
      this.ValidateWaitingBar.Text = "radWaitingBar1";
      this.ValidateWaitingBar.ThemeName = "Material";
      this.ValidateWaitingBar.Visible = false;
      this.ValidateWaitingBar.WaitingBarElement.WaitingIndicatorSize = new System.Drawing.Size(100, 14);
      this.ValidateWaitingBar.WaitingIndicators.Add(this.waitingBarIndicatorElement1);
      this.ValidateWaitingBar.WaitingIndicators.Add(this.waitingBarIndicatorElement2);
      this.ValidateWaitingBar.WaitingIndicatorSize = new System.Drawing.Size(100, 14);
      this.ValidateWaitingBar.WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.Dash;
      this.ValidateWaitingBar.WaitingStarted += new System.EventHandler(this.ValidateWaitingBar_WaitingStarted);
      this.ValidateWaitingBar.WaitingStopped += new System.EventHandler(this.ValidateWaitingBar_WaitingStopped);
      ((Telerik.WinControls.UI.RadWaitingBarElement)(this.ValidateWaitingBar.GetChildAt(0))).WaitingIndicatorSize = new System.Drawing.Size(100, 14);
      // 
      // waitingBarIndicatorElement1
      // 
      this.waitingBarIndicatorElement1.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
      this.waitingBarIndicatorElement1.Name = "waitingBarIndicatorElement1";
      this.waitingBarIndicatorElement1.StretchHorizontally = false;
      this.waitingBarIndicatorElement1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
      this.waitingBarIndicatorElement1.UseCompatibleTextRendering = false;
      // 
      // waitingBarIndicatorElement2
      // 
      this.waitingBarIndicatorElement2.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
      this.waitingBarIndicatorElement2.Name = "waitingBarIndicatorElement2";
      this.waitingBarIndicatorElement2.StretchHorizontally = false;
      this.waitingBarIndicatorElement2.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
      this.waitingBarIndicatorElement2.UseCompatibleTextRendering = false;
      // 
      // ValidateMessage
      // 
      this.ValidateMessage.Location = new System.Drawing.Point(38, 391);
      this.ValidateMessage.Name = "ValidateMessage";
      this.ValidateMessage.Size = new System.Drawing.Size(242, 21);
      this.ValidateMessage.TabIndex = 90;
      this.ValidateMessage.Text = "Processing messages appear here...";
      this.ValidateMessage.ThemeName = "Material";
      // 
      // radLabel1
      // 
      this.radLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.radLabel1.AutoSize = false;
      this.radLabel1.Location = new System.Drawing.Point(35, 27);
      this.radLabel1.Name = "radLabel1";
      this.radLabel1.Size = new System.Drawing.Size(961, 49);
      this.radLabel1.TabIndex = 91;
      this.radLabel1.Text = "RenreLin requires a link between the employee record in TALMENEX and the user record in Active Directory.";
      this.radLabel1.ThemeName = "Material";
      // 
      // rotatingRingsWaitingBarIndicatorElement1
      // 
      this.rotatingRingsWaitingBarIndicatorElement1.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
      this.rotatingRingsWaitingBarIndicatorElement1.Name = "rotatingRingsWaitingBarIndicatorElement1";
      this.rotatingRingsWaitingBarIndicatorElement1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
      this.rotatingRingsWaitingBarIndicatorElement1.UseCompatibleTextRendering = false;
      // 
      // ProcessValidationMessagesGridView
      // 
      this.ProcessValidationMessagesGridView.AutoScroll = true;
      this.ProcessValidationMessagesGridView.BackColor = System.Drawing.Color.White;
      this.ProcessValidationMessagesGridView.Cursor = System.Windows.Forms.Cursors.Default;
      this.ProcessValidationMessagesGridView.Font = new System.Drawing.Font("Roboto", 10F);
      this.ProcessValidationMessagesGridView.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
      this.ProcessValidationMessagesGridView.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.ProcessValidationMessagesGridView.Location = new System.Drawing.Point(4, 4);
      // 
      // 
      // 
      this.ProcessValidationMessagesGridView.MasterTemplate.AddNewRowPosition = Telerik.WinControls.UI.SystemRowPosition.Bottom;
      this.ProcessValidationMessagesGridView.MasterTemplate.AllowAddNewRow = false;
      this.ProcessValidationMessagesGridView.MasterTemplate.AllowDeleteRow = false;
      this.ProcessValidationMessagesGridView.MasterTemplate.AllowDragToGroup = false;
      this.ProcessValidationMessagesGridView.MasterTemplate.AllowEditRow = false;
      this.ProcessValidationMessagesGridView.MasterTemplate.AllowSearchRow = true;
      this.ProcessValidationMessagesGridView.MasterTemplate.AutoGenerateColumns = false;
      gridViewImageColumn1.AllowSort = false;
      gridViewImageColumn1.EnableExpressionEditor = false;
      gridViewImageColumn1.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
      gridViewImageColumn1.IsPinned = true;
      gridViewImageColumn1.MinWidth = 50;
      gridViewImageColumn1.Name = "Image";
      gridViewImageColumn1.PinPosition = Telerik.WinControls.UI.PinnedColumnPosition.Left;
      gridViewImageColumn1.VisibleInColumnChooser = false;
      gridViewTextBoxColumn1.AllowGroup = false;
      gridViewTextBoxColumn1.AllowSort = false;
      gridViewTextBoxColumn1.EnableExpressionEditor = false;
      gridViewTextBoxColumn1.FieldName = "Employee.Employment.EmployeeNumber";
      gridViewTextBoxColumn1.HeaderText = "Employee No.";
      gridViewTextBoxColumn1.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
      gridViewTextBoxColumn1.IsPinned = true;
      gridViewTextBoxColumn1.Name = "EmployeeNumber";
      gridViewTextBoxColumn1.PinPosition = Telerik.WinControls.UI.PinnedColumnPosition.Left;
      gridViewTextBoxColumn1.ReadOnly = true;
      gridViewTextBoxColumn1.Width = 90;
      gridViewTextBoxColumn2.AllowGroup = false;
      gridViewTextBoxColumn2.AllowSort = false;
      gridViewTextBoxColumn2.EnableExpressionEditor = false;
      gridViewTextBoxColumn2.FieldName = "Container";
      gridViewTextBoxColumn2.HeaderText = "Container";
      gridViewTextBoxColumn2.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
      gridViewTextBoxColumn2.IsPinned = true;
      gridViewTextBoxColumn2.Name = "TargetContainer";
      gridViewTextBoxColumn2.PinPosition = Telerik.WinControls.UI.PinnedColumnPosition.Left;
      gridViewTextBoxColumn2.ReadOnly = true;
      gridViewTextBoxColumn2.Width = 100;
      gridViewTextBoxColumn3.AllowGroup = false;
      gridViewTextBoxColumn3.AllowSort = false;
      gridViewTextBoxColumn3.EnableExpressionEditor = false;
      gridViewTextBoxColumn3.FieldName = "Employee.User.givenName";
      gridViewTextBoxColumn3.HeaderText = "Given Name";
      gridViewTextBoxColumn3.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
      gridViewTextBoxColumn3.IsPinned = true;
      gridViewTextBoxColumn3.Name = "TargetFirstName";
      gridViewTextBoxColumn3.PinPosition = Telerik.WinControls.UI.PinnedColumnPosition.Left;
      gridViewTextBoxColumn3.ReadOnly = true;
      gridViewTextBoxColumn3.Width = 100;
      gridViewTextBoxColumn4.AllowGroup = false;
      gridViewTextBoxColumn4.AllowSort = false;
      gridViewTextBoxColumn4.EnableExpressionEditor = false;
      gridViewTextBoxColumn4.FieldName = "Employee.ADUser.sn";
      gridViewTextBoxColumn4.HeaderText = "Last Name";
      gridViewTextBoxColumn4.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
      gridViewTextBoxColumn4.IsPinned = true;
      gridViewTextBoxColumn4.Name = "ADLastName";
      gridViewTextBoxColumn4.PinPosition = Telerik.WinControls.UI.PinnedColumnPosition.Left;
      gridViewTextBoxColumn4.ReadOnly = true;
      gridViewTextBoxColumn4.Width = 100;
      gridViewTextBoxColumn5.AllowGroup = false;
      gridViewTextBoxColumn5.AllowSort = false;
      gridViewTextBoxColumn5.EnableExpressionEditor = false;
      gridViewTextBoxColumn5.FieldName = "Employee.EntraUser.surname";
      gridViewTextBoxColumn5.HeaderText = "Last Name";
      gridViewTextBoxColumn5.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
      gridViewTextBoxColumn5.IsPinned = true;
      gridViewTextBoxColumn5.Name = "EntraLastName";
      gridViewTextBoxColumn5.PinPosition = Telerik.WinControls.UI.PinnedColumnPosition.Left;
      gridViewTextBoxColumn5.ReadOnly = true;
      gridViewTextBoxColumn5.Width = 100;
      gridViewTextBoxColumn6.AllowGroup = false;
      gridViewTextBoxColumn6.AllowSort = false;
      gridViewTextBoxColumn6.EnableExpressionEditor = false;
      gridViewTextBoxColumn6.FieldName = "Employee.User.mail";
      gridViewTextBoxColumn6.HeaderText = "Email";
      gridViewTextBoxColumn6.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
      gridViewTextBoxColumn6.IsPinned = true;
      gridViewTextBoxColumn6.Name = "TargetEmail";
      gridViewTextBoxColumn6.PinPosition = Telerik.WinControls.UI.PinnedColumnPosition.Left;
      gridViewTextBoxColumn6.ReadOnly = true;
      gridViewTextBoxColumn6.Width = 100;
      this.ProcessValidationMessagesGridView.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            gridViewImageColumn1,
            gridViewTextBoxColumn1,
            gridViewTextBoxColumn2,
            gridViewTextBoxColumn3,
            gridViewTextBoxColumn4,
            gridViewTextBoxColumn5,
            gridViewTextBoxColumn6});
      this.ProcessValidationMessagesGridView.MasterTemplate.DataSource = this.ProcessValidationMessagesBindingSource;
      this.ProcessValidationMessagesGridView.MasterTemplate.EnableGrouping = false;
      this.ProcessValidationMessagesGridView.MasterTemplate.EnableSorting = false;
      this.ProcessValidationMessagesGridView.MasterTemplate.ShowRowHeaderColumn = false;
      this.ProcessValidationMessagesGridView.MasterTemplate.ViewDefinition = tableViewDefinition1;
      this.ProcessValidationMessagesGridView.Name = "ProcessValidationMessagesGridView";
      this.ProcessValidationMessagesGridView.ReadOnly = true;
      this.ProcessValidationMessagesGridView.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.ProcessValidationMessagesGridView.ShowGroupPanel = false;
      this.ProcessValidationMessagesGridView.Size = new System.Drawing.Size(1015, 421);
      this.ProcessValidationMessagesGridView.TabIndex = 93;
      this.ProcessValidationMessagesGridView.ThemeName = "Material";
      this.ProcessValidationMessagesGridView.Visible = false;
      this.ProcessValidationMessagesGridView.CellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.ProcessValidationMessagesGridView_CellFormatting);
      this.ProcessValidationMessagesGridView.ViewCellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.GridView_ViewCellFormatting);
      this.ProcessValidationMessagesGridView.ContextMenuOpening += new Telerik.WinControls.UI.ContextMenuOpeningEventHandler(this.GridView_ContextMenuOpening);
      this.ProcessValidationMessagesGridView.DataBindingComplete += new Telerik.WinControls.UI.GridViewBindingCompleteEventHandler(this.ProcessValidationMessagesGridView_DataBindingComplete);
      // 
      // ExportToCSV
      // 
      this.ExportToCSV.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.ExportToCSV.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
      this.ExportToCSV.Image = global::RenreLin.Admin.Properties.Resources.export;
      this.ExportToCSV.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
      this.ExportToCSV.Location = new System.Drawing.Point(960, 455);
      this.ExportToCSV.Name = "ExportToCSV";
      this.ExportToCSV.Size = new System.Drawing.Size(36, 36);
      this.ExportToCSV.TabIndex = 96;
      this.ExportToCSV.Text = "Export";
      this.ExportToCSV.ThemeName = "Material";
      this.ExportToCSV.Click += new System.EventHandler(this.ExportToCSV_Click);
      // 
      // rotatingRingsWaitingBarIndicatorElement2
      // 
      this.rotatingRingsWaitingBarIndicatorElement2.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
      this.rotatingRingsWaitingBarIndicatorElement2.Name = "rotatingRingsWaitingBarIndicatorElement2";
      this.rotatingRingsWaitingBarIndicatorElement2.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
      this.rotatingRingsWaitingBarIndicatorElement2.UseCompatibleTextRendering = false;
      // 
      // LayoutControl
      // 
      this.LayoutControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.LayoutControl.Controls.Add(this.ProcessValidationMessagesGridView);
      this.LayoutControl.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.layoutControlItem1});
      this.LayoutControl.Location = new System.Drawing.Point(0, 0);
      this.LayoutControl.Name = "LayoutControl";
      this.LayoutControl.Size = new System.Drawing.Size(1023, 429);
      this.LayoutControl.TabIndex = 97;
      this.LayoutControl.ThemeName = "Material";
      this.LayoutControl.Visible = false;
      // 
      // layoutControlItem1
      // 
      this.layoutControlItem1.AssociatedControl = this.ProcessValidationMessagesGridView;
      this.layoutControlItem1.Bounds = new System.Drawing.Rectangle(0, 0, 1021, 427);
      this.layoutControlItem1.Name = "layoutControlItem1";
      this.layoutControlItem1.Text = "";
      // 
      // radPanel1
      // 
      this.radPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.radPanel1.Location = new System.Drawing.Point(35, 143);
      this.radPanel1.Name = "radPanel1";
      this.radPanel1.Size = new System.Drawing.Size(953, 1);
      this.radPanel1.TabIndex = 98;
      this.radPanel1.ThemeName = "Material";
      // 
      // radLabel2
      // 
      this.radLabel2.AutoSize = false;
      this.radLabel2.Location = new System.Drawing.Point(35, 82);
      this.radLabel2.Name = "radLabel2";
      this.radLabel2.Size = new System.Drawing.Size(731, 38);
      this.radLabel2.TabIndex = 99;
      this.radLabel2.Text = "The link explorer scans both TALMENEX and Active Directory and shows the links between the two systems.";
      this.radLabel2.ThemeName = "Material";
      // 
      // TotalScannedCountLabel
      // 
      this.TotalScannedCountLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.TotalScannedCountLabel.Location = new System.Drawing.Point(38, 453);
      this.TotalScannedCountLabel.Name = "TotalScannedCountLabel";
      this.TotalScannedCountLabel.Size = new System.Drawing.Size(100, 21);
      this.TotalScannedCountLabel.TabIndex = 100;
      this.TotalScannedCountLabel.Text = "Total Scanned";
      this.TotalScannedCountLabel.ThemeName = "Material";
      this.TotalScannedCountLabel.Visible = false;
      // 
      // LinkedCountLabel
      // 
      this.LinkedCountLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.LinkedCountLabel.Location = new System.Drawing.Point(201, 453);
      this.LinkedCountLabel.Name = "LinkedCountLabel";
      this.LinkedCountLabel.Size = new System.Drawing.Size(50, 21);
      this.LinkedCountLabel.TabIndex = 101;
      this.LinkedCountLabel.Text = "Linked";
      this.LinkedCountLabel.ThemeName = "Material";
      this.LinkedCountLabel.Visible = false;
      // 
      // NotLinkedCountLabel
      // 
      this.NotLinkedCountLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.NotLinkedCountLabel.Location = new System.Drawing.Point(315, 453);
      this.NotLinkedCountLabel.Name = "NotLinkedCountLabel";
      this.NotLinkedCountLabel.Size = new System.Drawing.Size(77, 21);
      this.NotLinkedCountLabel.TabIndex = 102;
      this.NotLinkedCountLabel.Text = "Not Linked";
      this.NotLinkedCountLabel.ThemeName = "Material";
      this.NotLinkedCountLabel.Visible = false;
      // 
      // TotalScannedCount
      // 
      this.TotalScannedCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.TotalScannedCount.Location = new System.Drawing.Point(140, 453);
      this.TotalScannedCount.Name = "TotalScannedCount";
      this.TotalScannedCount.Size = new System.Drawing.Size(40, 21);
      this.TotalScannedCount.TabIndex = 103;
      this.TotalScannedCount.Text = "1000";
      this.TotalScannedCount.ThemeName = "Material";
      this.TotalScannedCount.Visible = false;
      // 
      // LinkedCount
      // 
      this.LinkedCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.LinkedCount.Location = new System.Drawing.Point(253, 453);
      this.LinkedCount.Name = "LinkedCount";
      this.LinkedCount.Size = new System.Drawing.Size(32, 21);
      this.LinkedCount.TabIndex = 104;
      this.LinkedCount.Text = "500";
      this.LinkedCount.ThemeName = "Material";
      this.LinkedCount.Visible = false;
      // 
      // NotLinkedCount
      // 
      this.NotLinkedCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.NotLinkedCount.Location = new System.Drawing.Point(393, 453);
      this.NotLinkedCount.Name = "NotLinkedCount";
      this.NotLinkedCount.Size = new System.Drawing.Size(32, 21);
      this.NotLinkedCount.TabIndex = 105;
      this.NotLinkedCount.Text = "500";
      this.NotLinkedCount.ThemeName = "Material";
      this.NotLinkedCount.Visible = false;
      // 
      // ExcludeTerminatedNotLinked
      // 
      this.ExcludeTerminatedNotLinked.Location = new System.Drawing.Point(38, 174);
      this.ExcludeTerminatedNotLinked.Name = "ExcludeTerminatedNotLinked";
      this.ExcludeTerminatedNotLinked.Size = new System.Drawing.Size(50, 20);
      this.ExcludeTerminatedNotLinked.TabIndex = 109;
      this.ExcludeTerminatedNotLinked.ThemeName = "Material";
      // 
      // ExcludeTerminatedNotLinkedLabel
      // 
      this.ExcludeTerminatedNotLinkedLabel.Location = new System.Drawing.Point(94, 174);
      this.ExcludeTerminatedNotLinkedLabel.Name = "ExcludeTerminatedNotLinkedLabel";
      this.ExcludeTerminatedNotLinkedLabel.Size = new System.Drawing.Size(454, 21);
      this.ExcludeTerminatedNotLinkedLabel.TabIndex = 110;
      this.ExcludeTerminatedNotLinkedLabel.Text = "Exclude terminated employees that do not have a linked user account";
      this.ExcludeTerminatedNotLinkedLabel.ThemeName = "Material";
      // 
      // SummaryGroupBox
      // 
      this.SummaryGroupBox.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
      this.SummaryGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.SummaryGroupBox.Controls.Add(this.SummaryLink);
      this.SummaryGroupBox.Controls.Add(this.SummaryLinkLabel);
      this.SummaryGroupBox.Controls.Add(this.SummaryFilter);
      this.SummaryGroupBox.Controls.Add(this.radLabel31);
      this.SummaryGroupBox.Font = new System.Drawing.Font("Roboto", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.SummaryGroupBox.HeaderText = "Summary";
      this.SummaryGroupBox.Location = new System.Drawing.Point(38, 217);
      this.SummaryGroupBox.Name = "SummaryGroupBox";
      this.SummaryGroupBox.Size = new System.Drawing.Size(598, 106);
      this.SummaryGroupBox.TabIndex = 113;
      this.SummaryGroupBox.Text = "Summary";
      this.SummaryGroupBox.ThemeName = "Material";
      // 
      // SummaryLink
      // 
      this.SummaryLink.Font = new System.Drawing.Font("Roboto", 10F);
      this.SummaryLink.Location = new System.Drawing.Point(137, 33);
      this.SummaryLink.Name = "SummaryLink";
      this.SummaryLink.Size = new System.Drawing.Size(282, 20);
      this.SummaryLink.TabIndex = 75;
      this.SummaryLink.Text = "employeeID = Employment.EmployeeNumber";
      this.SummaryLink.ThemeName = "Material";
      // 
      // SummaryLinkLabel
      // 
      this.SummaryLinkLabel.Font = new System.Drawing.Font("Roboto", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.SummaryLinkLabel.Location = new System.Drawing.Point(27, 33);
      this.SummaryLinkLabel.Name = "SummaryLinkLabel";
      this.SummaryLinkLabel.Size = new System.Drawing.Size(32, 20);
      this.SummaryLinkLabel.TabIndex = 76;
      this.SummaryLinkLabel.Text = "Link";
      this.SummaryLinkLabel.ThemeName = "Material";
      // 
      // SummaryFilter
      // 
      this.SummaryFilter.Font = new System.Drawing.Font("Roboto", 10F);
      this.SummaryFilter.Location = new System.Drawing.Point(137, 61);
      this.SummaryFilter.Name = "SummaryFilter";
      this.SummaryFilter.Size = new System.Drawing.Size(56, 20);
      this.SummaryFilter.TabIndex = 68;
      this.SummaryFilter.Text = "No filter";
      this.SummaryFilter.ThemeName = "Material";
      this.SummaryFilter.UseMnemonic = false;
      // 
      // radLabel31
      // 
      this.radLabel31.Font = new System.Drawing.Font("Roboto", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.radLabel31.Location = new System.Drawing.Point(27, 61);
      this.radLabel31.Name = "radLabel31";
      this.radLabel31.Size = new System.Drawing.Size(38, 20);
      this.radLabel31.TabIndex = 72;
      this.radLabel31.Text = "Filter";
      this.radLabel31.ThemeName = "Material";
      // 
      // Preview
      // 
      this.Preview.Image = global::RenreLin.Admin.Properties.Resources.run24;
      this.Preview.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
      this.Preview.Location = new System.Drawing.Point(960, 455);
      this.Preview.Name = "Preview";
      this.Preview.Size = new System.Drawing.Size(36, 36);
      this.Preview.TabIndex = 114;
      this.Preview.ThemeName = "Material";
      this.Preview.Click += new System.EventHandler(this.Preview_Click);
      // 
      // LinkExplorer
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(1023, 503);
      this.Controls.Add(this.LayoutControl);
      this.Controls.Add(this.Preview);
      this.Controls.Add(this.SummaryGroupBox);
      this.Controls.Add(this.ExcludeTerminatedNotLinkedLabel);
      this.Controls.Add(this.ExcludeTerminatedNotLinked);
      this.Controls.Add(this.NotLinkedCount);
      this.Controls.Add(this.LinkedCount);
      this.Controls.Add(this.TotalScannedCount);
      this.Controls.Add(this.NotLinkedCountLabel);
      this.Controls.Add(this.LinkedCountLabel);
      this.Controls.Add(this.TotalScannedCountLabel);
      this.Controls.Add(this.radLabel2);
      this.Controls.Add(this.radPanel1);
      this.Controls.Add(this.radLabel1);
      this.Controls.Add(this.ValidateWaitingBar);
      this.Controls.Add(this.ValidateMessage);
      this.Controls.Add(this.ExportToCSV);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "LinkExplorer";
      // 
      // 
      // 
      this.RootElement.ApplyShapeToControl = true;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "TALMENEX to Active Directory Link Explorer";
      this.ThemeName = "Material";
      this.Load += new System.EventHandler(this.LinkExplorer_Load);
      ((System.ComponentModel.ISupportInitialize)(this.ValidateWaitingBar)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ValidateMessage)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ProcessValidationMessagesGridView.MasterTemplate)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ProcessValidationMessagesGridView)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ProcessValidationMessagesBindingSource)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ExportToCSV)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.LayoutControl)).EndInit();
      this.LayoutControl.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.radPanel1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.TotalScannedCountLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.LinkedCountLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.NotLinkedCountLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.TotalScannedCount)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.LinkedCount)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.NotLinkedCount)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ExcludeTerminatedNotLinked)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ExcludeTerminatedNotLinkedLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.SummaryGroupBox)).EndInit();
      this.SummaryGroupBox.ResumeLayout(false);
      this.SummaryGroupBox.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.SummaryLink)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.SummaryLinkLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.SummaryFilter)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel31)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.Preview)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    private Telerik.WinControls.Themes.MaterialTheme materialTheme1;
    private Telerik.WinControls.UI.RadWaitingBar ValidateWaitingBar;
    private Telerik.WinControls.UI.WaitingBarIndicatorElement waitingBarIndicatorElement1;
    private Telerik.WinControls.UI.WaitingBarIndicatorElement waitingBarIndicatorElement2;
    private Telerik.WinControls.UI.RadLabel ValidateMessage;
    private Telerik.WinControls.UI.RadLabel radLabel1;
    private Telerik.WinControls.UI.RotatingRingsWaitingBarIndicatorElement rotatingRingsWaitingBarIndicatorElement1;
    private Telerik.WinControls.UI.RadGridView ProcessValidationMessagesGridView;
    private Telerik.WinControls.UI.RadButton ExportToCSV;
    private Telerik.WinControls.UI.RotatingRingsWaitingBarIndicatorElement rotatingRingsWaitingBarIndicatorElement2;
    private System.Windows.Forms.BindingSource ProcessValidationMessagesBindingSource;
    private Telerik.WinControls.UI.RadLayoutControl LayoutControl;
    private Telerik.WinControls.UI.RadPanel radPanel1;
    private Telerik.WinControls.UI.RadLabel radLabel2;
    private System.Windows.Forms.SaveFileDialog saveDataFileDialog;
    private Telerik.WinControls.UI.RadLabel TotalScannedCountLabel;
    private Telerik.WinControls.UI.RadLabel LinkedCountLabel;
    private Telerik.WinControls.UI.RadLabel NotLinkedCountLabel;
    private Telerik.WinControls.UI.RadLabel TotalScannedCount;
    private Telerik.WinControls.UI.RadLabel LinkedCount;
    private Telerik.WinControls.UI.RadLabel NotLinkedCount;
    private Telerik.WinControls.UI.RadToggleSwitch ExcludeTerminatedNotLinked;
    private Telerik.WinControls.UI.RadLabel ExcludeTerminatedNotLinkedLabel;
    private Telerik.WinControls.UI.LayoutControlItem layoutControlItem1;
    private Telerik.WinControls.UI.RadGroupBox SummaryGroupBox;
    private Telerik.WinControls.UI.RadLabel SummaryLink;
    private Telerik.WinControls.UI.RadLabel SummaryLinkLabel;
    private Telerik.WinControls.UI.RadLabel SummaryFilter;
    private Telerik.WinControls.UI.RadLabel radLabel31;
    private Telerik.WinControls.UI.RadButton Preview;
  }
}
