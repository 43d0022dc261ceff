namespace RenreLin.Admin
{
    partial class SimpleExpressionMapping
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SimpleExpressionMapping));
            this.materialTheme1 = new Telerik.WinControls.Themes.MaterialTheme();
            this.ExpressionEntry = new Telerik.WinControls.UI.RadTextBox();
            this.GroupAddOnlyPanel = new System.Windows.Forms.Panel();
            this.GroupAddOnlyLabel = new Telerik.WinControls.UI.RadLabel();
            this.GroupAddOnly = new Telerik.WinControls.UI.RadToggleSwitch();
            this.Cancel = new Telerik.WinControls.UI.RadButton();
            this.Apply = new Telerik.WinControls.UI.RadButton();
            this.radThemeManager1 = new Telerik.WinControls.RadThemeManager();
            this.Validate = new Telerik.WinControls.UI.RadButton();
            this.SwitchToConditionalExpression = new Telerik.WinControls.UI.RadButton();
            this.ExpressionGroupBox = new Telerik.WinControls.UI.RadGroupBox();
            this.SelectField = new Telerik.WinControls.UI.RadButton();
            this.SelectContainer = new Telerik.WinControls.UI.RadButton();
            this.SourceOfTruthPanel = new System.Windows.Forms.Panel();
            this.SourceOfTruthMappingSetup = new Telerik.WinControls.UI.RadButton();
            this.SourceOfTruthMappingValueSetup = new Telerik.WinControls.UI.RadButton();
            this.SourceOfTruthHelp = new Telerik.WinControls.UI.RadButton();
            this.SourceOfTruthExpressionLabel = new Telerik.WinControls.UI.RadLabel();
            this.SourceOfTruthUsingLabel = new Telerik.WinControls.UI.RadLabel();
            this.SourceOfTruth = new Telerik.WinControls.UI.RadToggleSwitch();
            this.SourceOfTruthLabel = new Telerik.WinControls.UI.RadLabel();
            this.ExpressionReturnType = new Telerik.WinControls.UI.RadLabel();
            this.Help = new Telerik.WinControls.UI.RadButton();
            this.radMenuItem1 = new Telerik.WinControls.UI.RadMenuItem();
            this.SourceOfTruthMappingSetupToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SourceOfTruthMappingValueSetupToolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ExpressionEntry)).BeginInit();
            this.GroupAddOnlyPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GroupAddOnlyLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupAddOnly)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Cancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Apply)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Validate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SwitchToConditionalExpression)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExpressionGroupBox)).BeginInit();
            this.ExpressionGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SelectField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SelectContainer)).BeginInit();
            this.SourceOfTruthPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SourceOfTruthMappingSetup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourceOfTruthMappingValueSetup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourceOfTruthHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourceOfTruthExpressionLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourceOfTruthUsingLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourceOfTruth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourceOfTruthLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExpressionReturnType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Help)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // ExpressionEntry
            // 
            this.ExpressionEntry.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.ExpressionEntry.Location = new System.Drawing.Point(12, 53);
            this.ExpressionEntry.Multiline = true;
            this.ExpressionEntry.Name = "ExpressionEntry";
            this.ExpressionEntry.NullText = "Insert expression here";
            this.ExpressionEntry.RootElement.StretchVertically = true;
            this.ExpressionEntry.ShowClearButton = true;
            this.ExpressionEntry.ShowNullText = true;
            this.ExpressionEntry.Size = new System.Drawing.Size(595, 167);
            this.ExpressionEntry.TabIndex = 0;
            this.ExpressionEntry.ThemeName = "Material";
            this.ExpressionEntry.TextChanged += new System.EventHandler(this.ExpressionEntry_TextChanged);
            // 
            // GroupAddOnlyPanel
            // 
            this.GroupAddOnlyPanel.Controls.Add(this.GroupAddOnlyLabel);
            this.GroupAddOnlyPanel.Controls.Add(this.GroupAddOnly);
            this.GroupAddOnlyPanel.Location = new System.Drawing.Point(12, 269);
            this.GroupAddOnlyPanel.Name = "GroupAddOnlyPanel";
            this.GroupAddOnlyPanel.Size = new System.Drawing.Size(423, 29);
            this.GroupAddOnlyPanel.TabIndex = 68;
            // 
            // GroupAddOnlyLabel
            // 
            this.GroupAddOnlyLabel.AutoSize = false;
            this.GroupAddOnlyLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GroupAddOnlyLabel.Location = new System.Drawing.Point(5, 6);
            this.GroupAddOnlyLabel.Name = "GroupAddOnlyLabel";
            this.GroupAddOnlyLabel.Size = new System.Drawing.Size(302, 20);
            this.GroupAddOnlyLabel.TabIndex = 62;
            this.GroupAddOnlyLabel.Text = "Add only (do not remove users from this group)";
            this.GroupAddOnlyLabel.ThemeName = "Material";
            // 
            // GroupAddOnly
            // 
            this.GroupAddOnly.Location = new System.Drawing.Point(310, 5);
            this.GroupAddOnly.Name = "GroupAddOnly";
            this.GroupAddOnly.Size = new System.Drawing.Size(60, 20);
            this.GroupAddOnly.TabIndex = 63;
            this.GroupAddOnly.ThemeName = "Material";
            this.GroupAddOnly.Value = false;
            this.GroupAddOnly.ValueChanged += new System.EventHandler(this.GroupAddOnly_ValueChanged);
            // 
            // Cancel
            // 
            this.Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.Cancel.Location = new System.Drawing.Point(624, 339);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(94, 36);
            this.Cancel.TabIndex = 16;
            this.Cancel.Text = "Cancel";
            this.Cancel.ThemeName = "Material";
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // Apply
            // 
            this.Apply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Apply.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Apply.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.Apply.Location = new System.Drawing.Point(524, 339);
            this.Apply.Name = "Apply";
            this.Apply.Size = new System.Drawing.Size(94, 36);
            this.Apply.TabIndex = 15;
            this.Apply.Text = "Apply";
            this.Apply.ThemeName = "Material";
            this.Apply.Click += new System.EventHandler(this.Apply_Click);
            // 
            // Validate
            // 
            this.Validate.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.Validate.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.Validate.Image = global::RenreLin.Admin.Properties.Resources.check_green24;
            this.Validate.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Validate.Location = new System.Drawing.Point(681, 184);
            this.Validate.Name = "Validate";
            this.Validate.Size = new System.Drawing.Size(36, 36);
            this.Validate.TabIndex = 26;
            this.Validate.Text = "Validate";
            this.Validate.ThemeName = "Material";
            this.Validate.Click += new System.EventHandler(this.Validate_Click);
            // 
            // SwitchToConditionalExpression
            // 
            this.SwitchToConditionalExpression.AccessibleName = "";
            this.SwitchToConditionalExpression.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.SwitchToConditionalExpression.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this.SwitchToConditionalExpression.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.SwitchToConditionalExpression.Location = new System.Drawing.Point(54, 339);
            this.SwitchToConditionalExpression.Name = "SwitchToConditionalExpression";
            this.SwitchToConditionalExpression.Size = new System.Drawing.Size(191, 36);
            this.SwitchToConditionalExpression.TabIndex = 16;
            this.SwitchToConditionalExpression.Text = "Conditional Expression";
            this.SwitchToConditionalExpression.ThemeName = "Material";
            this.SwitchToConditionalExpression.Click += new System.EventHandler(this.SwitchToConditionalExpression_Click);
            // 
            // ExpressionGroupBox
            // 
            this.ExpressionGroupBox.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.ExpressionGroupBox.Controls.Add(this.SelectField);
            this.ExpressionGroupBox.Controls.Add(this.SelectContainer);
            this.ExpressionGroupBox.Controls.Add(this.SourceOfTruthPanel);
            this.ExpressionGroupBox.Controls.Add(this.GroupAddOnlyPanel);
            this.ExpressionGroupBox.Controls.Add(this.ExpressionEntry);
            this.ExpressionGroupBox.Controls.Add(this.ExpressionReturnType);
            this.ExpressionGroupBox.Controls.Add(this.Validate);
            this.ExpressionGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.ExpressionGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F);
            this.ExpressionGroupBox.HeaderMargin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.ExpressionGroupBox.HeaderText = "Expression";
            this.ExpressionGroupBox.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.ExpressionGroupBox.Location = new System.Drawing.Point(0, 0);
            this.ExpressionGroupBox.Name = "ExpressionGroupBox";
            this.ExpressionGroupBox.Size = new System.Drawing.Size(730, 328);
            this.ExpressionGroupBox.TabIndex = 33;
            this.ExpressionGroupBox.Text = "Expression";
            this.ExpressionGroupBox.ThemeName = "Material";
            // 
            // SelectField
            // 
            this.SelectField.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.SelectField.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.SelectField.Image = global::RenreLin.Admin.Properties.Resources.field_selector;
            this.SelectField.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.SelectField.Location = new System.Drawing.Point(628, 183);
            this.SelectField.Name = "SelectField";
            this.SelectField.Size = new System.Drawing.Size(36, 36);
            this.SelectField.TabIndex = 28;
            this.SelectField.Text = "Select an Organizational Unit";
            this.SelectField.ThemeName = "Material";
            this.SelectField.Click += new System.EventHandler(this.SelectField_Click);
            // 
            // SelectContainer
            // 
            this.SelectContainer.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.SelectContainer.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.SelectContainer.Image = global::RenreLin.Admin.Properties.Resources.OU24;
            this.SelectContainer.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.SelectContainer.Location = new System.Drawing.Point(629, 185);
            this.SelectContainer.Name = "SelectContainer";
            this.SelectContainer.Size = new System.Drawing.Size(36, 36);
            this.SelectContainer.TabIndex = 27;
            this.SelectContainer.Text = "Select an Organizational Unit";
            this.SelectContainer.ThemeName = "Material";
            this.SelectContainer.Click += new System.EventHandler(this.SelectContainer_Click);
            // 
            // SourceOfTruthPanel
            // 
            this.SourceOfTruthPanel.Controls.Add(this.SourceOfTruthMappingSetup);
            this.SourceOfTruthPanel.Controls.Add(this.SourceOfTruthMappingValueSetup);
            this.SourceOfTruthPanel.Controls.Add(this.SourceOfTruthHelp);
            this.SourceOfTruthPanel.Controls.Add(this.SourceOfTruthExpressionLabel);
            this.SourceOfTruthPanel.Controls.Add(this.SourceOfTruthUsingLabel);
            this.SourceOfTruthPanel.Controls.Add(this.SourceOfTruth);
            this.SourceOfTruthPanel.Controls.Add(this.SourceOfTruthLabel);
            this.SourceOfTruthPanel.Location = new System.Drawing.Point(12, 254);
            this.SourceOfTruthPanel.Name = "SourceOfTruthPanel";
            this.SourceOfTruthPanel.Size = new System.Drawing.Size(752, 63);
            this.SourceOfTruthPanel.TabIndex = 69;
            // 
            // SourceOfTruthMappingSetup
            // 
            this.SourceOfTruthMappingSetup.AutoSize = true;
            this.SourceOfTruthMappingSetup.DisplayStyle = Telerik.WinControls.DisplayStyle.Text;
            this.SourceOfTruthMappingSetup.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SourceOfTruthMappingSetup.Image = global::RenreLin.Admin.Properties.Resources.field24;
            this.SourceOfTruthMappingSetup.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.SourceOfTruthMappingSetup.Location = new System.Drawing.Point(385, 13);
            this.SourceOfTruthMappingSetup.Margin = new System.Windows.Forms.Padding(0);
            this.SourceOfTruthMappingSetup.Name = "SourceOfTruthMappingSetup";
            this.SourceOfTruthMappingSetup.Padding = new System.Windows.Forms.Padding(5, 7, 5, 7);
            this.SourceOfTruthMappingSetup.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.SourceOfTruthMappingSetup.Size = new System.Drawing.Size(50, 31);
            this.SourceOfTruthMappingSetup.TabIndex = 56;
            this.SourceOfTruthMappingSetup.Text = "target";
            this.SourceOfTruthMappingSetup.ThemeName = "Material";
            this.SourceOfTruthMappingSetupToolTip.SetToolTip(this.SourceOfTruthMappingSetup, "TALMENEX Target Field");
            this.SourceOfTruthMappingSetup.Click += new System.EventHandler(this.SourceOfTruthMappingSetup_Click);
            // 
            // SourceOfTruthMappingValueSetup
            // 
            this.SourceOfTruthMappingValueSetup.AutoSize = true;
            this.SourceOfTruthMappingValueSetup.DisplayStyle = Telerik.WinControls.DisplayStyle.Text;
            this.SourceOfTruthMappingValueSetup.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SourceOfTruthMappingValueSetup.Image = global::RenreLin.Admin.Properties.Resources.field24;
            this.SourceOfTruthMappingValueSetup.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.SourceOfTruthMappingValueSetup.Location = new System.Drawing.Point(531, 13);
            this.SourceOfTruthMappingValueSetup.Margin = new System.Windows.Forms.Padding(1);
            this.SourceOfTruthMappingValueSetup.Name = "SourceOfTruthMappingValueSetup";
            this.SourceOfTruthMappingValueSetup.Padding = new System.Windows.Forms.Padding(5, 7, 5, 7);
            this.SourceOfTruthMappingValueSetup.Size = new System.Drawing.Size(56, 31);
            this.SourceOfTruthMappingValueSetup.TabIndex = 69;
            this.SourceOfTruthMappingValueSetup.Text = "source";
            this.SourceOfTruthMappingValueSetup.ThemeName = "Material";
            this.SourceOfTruthMappingValueSetupToolTip.SetToolTip(this.SourceOfTruthMappingValueSetup, "Target Value");
            this.SourceOfTruthMappingValueSetup.Click += new System.EventHandler(this.SourceOfTruthMappingValueSetup_Click);
            // 
            // SourceOfTruthHelp
            // 
            this.SourceOfTruthHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.SourceOfTruthHelp.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.SourceOfTruthHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.SourceOfTruthHelp.Image = global::RenreLin.Admin.Properties.Resources.help_green;
            this.SourceOfTruthHelp.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.SourceOfTruthHelp.Location = new System.Drawing.Point(669, 10);
            this.SourceOfTruthHelp.Name = "SourceOfTruthHelp";
            this.SourceOfTruthHelp.Size = new System.Drawing.Size(36, 36);
            this.SourceOfTruthHelp.TabIndex = 70;
            this.SourceOfTruthHelp.Text = "radButton2";
            this.SourceOfTruthHelp.ThemeName = "Material";
            this.SourceOfTruthHelp.Click += new System.EventHandler(this.SourceOfTruthHelp_Click);
            // 
            // SourceOfTruthExpressionLabel
            // 
            this.SourceOfTruthExpressionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SourceOfTruthExpressionLabel.Location = new System.Drawing.Point(591, 20);
            this.SourceOfTruthExpressionLabel.Name = "SourceOfTruthExpressionLabel";
            this.SourceOfTruthExpressionLabel.Size = new System.Drawing.Size(73, 19);
            this.SourceOfTruthExpressionLabel.TabIndex = 71;
            this.SourceOfTruthExpressionLabel.Text = "expression";
            this.SourceOfTruthExpressionLabel.ThemeName = "Material";
            // 
            // SourceOfTruthUsingLabel
            // 
            this.SourceOfTruthUsingLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SourceOfTruthUsingLabel.Location = new System.Drawing.Point(438, 20);
            this.SourceOfTruthUsingLabel.Name = "SourceOfTruthUsingLabel";
            this.SourceOfTruthUsingLabel.Size = new System.Drawing.Size(98, 19);
            this.SourceOfTruthUsingLabel.TabIndex = 70;
            this.SourceOfTruthUsingLabel.Text = "field, using this";
            this.SourceOfTruthUsingLabel.ThemeName = "Material";
            // 
            // SourceOfTruth
            // 
            this.SourceOfTruth.Location = new System.Drawing.Point(15, 20);
            this.SourceOfTruth.Name = "SourceOfTruth";
            this.SourceOfTruth.Size = new System.Drawing.Size(60, 20);
            this.SourceOfTruth.TabIndex = 54;
            this.SourceOfTruth.ThemeName = "Material";
            this.SourceOfTruth.Value = false;
            this.SourceOfTruth.ValueChanged += new System.EventHandler(this.SourceOfTruth_ValueChanged);
            // 
            // SourceOfTruthLabel
            // 
            this.SourceOfTruthLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SourceOfTruthLabel.Location = new System.Drawing.Point(81, 20);
            this.SourceOfTruthLabel.Margin = new System.Windows.Forms.Padding(1);
            this.SourceOfTruthLabel.Name = "SourceOfTruthLabel";
            this.SourceOfTruthLabel.Size = new System.Drawing.Size(315, 19);
            this.SourceOfTruthLabel.TabIndex = 54;
            this.SourceOfTruthLabel.Text = "Active Directory is the source of truth. Set the TALMENEX";
            this.SourceOfTruthLabel.ThemeName = "Material";
            // 
            // ExpressionReturnType
            // 
            this.ExpressionReturnType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ExpressionReturnType.Location = new System.Drawing.Point(12, 230);
            this.ExpressionReturnType.Name = "ExpressionReturnType";
            this.ExpressionReturnType.Size = new System.Drawing.Size(223, 18);
            this.ExpressionReturnType.TabIndex = 29;
            this.ExpressionReturnType.Text = "This expression must return a string.";
            this.ExpressionReturnType.ThemeName = "Material";
            // 
            // Help
            // 
            this.Help.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Help.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.Help.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.Help.Image = global::RenreLin.Admin.Properties.Resources.help_green;
            this.Help.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Help.Location = new System.Drawing.Point(12, 339);
            this.Help.Name = "Help";
            this.Help.Size = new System.Drawing.Size(36, 36);
            this.Help.TabIndex = 29;
            this.Help.Text = "radButton2";
            this.Help.ThemeName = "Material";
            this.Help.Click += new System.EventHandler(this.Help_Click);
            // 
            // radMenuItem1
            // 
            this.radMenuItem1.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.radMenuItem1.Image = global::RenreLin.Admin.Properties.Resources.field24;
            this.radMenuItem1.Name = "radMenuItem1";
            this.radMenuItem1.StretchVertically = true;
            this.radMenuItem1.Text = "Return";
            this.radMenuItem1.UseCompatibleTextRendering = false;
            // 
            // SimpleExpressionMapping
            // 
            this.AcceptButton = this.Apply;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Cancel;
            this.ClientSize = new System.Drawing.Size(730, 387);
            this.Controls.Add(this.Help);
            this.Controls.Add(this.SwitchToConditionalExpression);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.Apply);
            this.Controls.Add(this.ExpressionGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IconScaling = Telerik.WinControls.Enumerations.ImageScaling.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SimpleExpressionMapping";
            this.RootElement.ApplyShapeToControl = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Simple Expression Mapping";
            this.ThemeName = "Material";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SimpleExpressionMapping_FormClosing);
            this.Load += new System.EventHandler(this.MappingExpression_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ExpressionEntry)).EndInit();
            this.GroupAddOnlyPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GroupAddOnlyLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupAddOnly)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Cancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Apply)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Validate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SwitchToConditionalExpression)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExpressionGroupBox)).EndInit();
            this.ExpressionGroupBox.ResumeLayout(false);
            this.ExpressionGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SelectField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SelectContainer)).EndInit();
            this.SourceOfTruthPanel.ResumeLayout(false);
            this.SourceOfTruthPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SourceOfTruthMappingSetup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourceOfTruthMappingValueSetup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourceOfTruthHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourceOfTruthExpressionLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourceOfTruthUsingLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourceOfTruth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourceOfTruthLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExpressionReturnType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Help)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        private Telerik.WinControls.Themes.MaterialTheme materialTheme1;
        private Telerik.WinControls.UI.RadTextBox ExpressionEntry;
        private Telerik.WinControls.UI.RadButton Cancel;
        private Telerik.WinControls.UI.RadButton Apply;
        private Telerik.WinControls.RadThemeManager radThemeManager1;
        private Telerik.WinControls.UI.RadButton Validate;
        private Telerik.WinControls.UI.RadGroupBox ExpressionGroupBox;
        private Telerik.WinControls.UI.RadButton SelectContainer;
        private Telerik.WinControls.UI.RadButton SelectField;
        private Telerik.WinControls.UI.RadButton Help;
        private Telerik.WinControls.UI.RadLabel ExpressionReturnType;
        public Telerik.WinControls.UI.RadButton SwitchToConditionalExpression;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem1;
        private System.Windows.Forms.Panel GroupAddOnlyPanel;
        public Telerik.WinControls.UI.RadToggleSwitch GroupAddOnly;
        private Telerik.WinControls.UI.RadLabel GroupAddOnlyLabel;
        private System.Windows.Forms.Panel SourceOfTruthPanel;
        public Telerik.WinControls.UI.RadToggleSwitch SourceOfTruth;
        private Telerik.WinControls.UI.RadLabel SourceOfTruthLabel;
        private Telerik.WinControls.UI.RadButton SourceOfTruthMappingValueSetup;
        private Telerik.WinControls.UI.RadButton SourceOfTruthMappingSetup;
        private Telerik.WinControls.UI.RadLabel SourceOfTruthUsingLabel;
        private System.Windows.Forms.ToolTip SourceOfTruthMappingSetupToolTip;
        private System.Windows.Forms.ToolTip SourceOfTruthMappingValueSetupToolTip;
        private Telerik.WinControls.UI.RadLabel SourceOfTruthExpressionLabel;
        private Telerik.WinControls.UI.RadButton SourceOfTruthHelp;
    }
}
