namespace RenreLin.Admin
{
    partial class ConditionalExpressionWhenThen 
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConditionalExpressionWhenThen));
            this.ConditionsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.WhenExpression = new Telerik.WinControls.UI.RadTextBox();
            this.radBreadCrumb1 = new Telerik.WinControls.UI.RadBreadCrumb();
            this.materialTheme1 = new Telerik.WinControls.Themes.MaterialTheme();
            this.ThenExpression = new Telerik.WinControls.UI.RadTextBox();
            this.Cancel = new Telerik.WinControls.UI.RadButton();
            this.Apply = new Telerik.WinControls.UI.RadButton();
            this.Validate = new Telerik.WinControls.UI.RadButton();
            this.radGroupBox1 = new Telerik.WinControls.UI.RadGroupBox();
            this.WhenLabel = new Telerik.WinControls.UI.RadLabel();
            this.SelectFieldWhen = new Telerik.WinControls.UI.RadButton();
            this.ThenGroupBox = new Telerik.WinControls.UI.RadGroupBox();
            this.SelectOUThen = new Telerik.WinControls.UI.RadButton();
            this.ThenLabel = new Telerik.WinControls.UI.RadLabel();
            this.SelectFieldThen = new Telerik.WinControls.UI.RadButton();
            this.Help = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.ConditionsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WhenExpression)).BeginInit();
            this.WhenExpression.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radBreadCrumb1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ThenExpression)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Cancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Apply)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Validate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox1)).BeginInit();
            this.radGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WhenLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SelectFieldWhen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ThenGroupBox)).BeginInit();
            this.ThenGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SelectOUThen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ThenLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SelectFieldThen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Help)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // ConditionsBindingSource
            // 
            this.ConditionsBindingSource.DataSource = typeof(global::RenreLin.Models.Condition);
            // 
            // WhenExpression
            // 
            this.WhenExpression.Controls.Add(this.radBreadCrumb1);
            this.WhenExpression.Font = new System.Drawing.Font("Roboto", 10F);
            this.WhenExpression.Location = new System.Drawing.Point(14, 44);
            this.WhenExpression.Multiline = true;
            this.WhenExpression.Name = "WhenExpression";
            this.WhenExpression.NullText = "Insert expression here";
            this.WhenExpression.RootElement.StretchVertically = true;
            this.WhenExpression.ShowClearButton = true;
            this.WhenExpression.ShowNullText = true;
            this.WhenExpression.Size = new System.Drawing.Size(512, 121);
            this.WhenExpression.TabIndex = 19;
            this.WhenExpression.ThemeName = "Material";
            this.WhenExpression.TextChanged += new System.EventHandler(this.WhenExpression_TextChanged);
            // 
            // radBreadCrumb1
            // 
            this.radBreadCrumb1.Location = new System.Drawing.Point(646, 69);
            this.radBreadCrumb1.Name = "radBreadCrumb1";
            this.radBreadCrumb1.Size = new System.Drawing.Size(250, 36);
            this.radBreadCrumb1.TabIndex = 1;
            this.radBreadCrumb1.ThemeName = "Material";
            // 
            // ThenExpression
            // 
            this.ThenExpression.Font = new System.Drawing.Font("Roboto", 10F);
            this.ThenExpression.Location = new System.Drawing.Point(14, 45);
            this.ThenExpression.Multiline = true;
            this.ThenExpression.Name = "ThenExpression";
            this.ThenExpression.NullText = "Insert expression here";
            this.ThenExpression.RootElement.StretchVertically = true;
            this.ThenExpression.ShowClearButton = true;
            this.ThenExpression.ShowNullText = true;
            this.ThenExpression.Size = new System.Drawing.Size(512, 121);
            this.ThenExpression.TabIndex = 20;
            this.ThenExpression.ThemeName = "Material";
            this.ThenExpression.TextChanged += new System.EventHandler(this.ThenExpression_TextChanged);
            // 
            // Cancel
            // 
            this.Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Font = new System.Drawing.Font("Roboto", 10F);
            this.Cancel.Location = new System.Drawing.Point(485, 447);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(94, 36);
            this.Cancel.TabIndex = 27;
            this.Cancel.Text = "Cancel";
            this.Cancel.ThemeName = "Material";
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // Apply
            // 
            this.Apply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Apply.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Apply.Font = new System.Drawing.Font("Roboto", 10F);
            this.Apply.Location = new System.Drawing.Point(385, 447);
            this.Apply.Name = "Apply";
            this.Apply.Size = new System.Drawing.Size(94, 36);
            this.Apply.TabIndex = 26;
            this.Apply.Text = "Apply";
            this.Apply.ThemeName = "Material";
            this.Apply.Click += new System.EventHandler(this.Apply_Click);
            // 
            // Validate
            // 
            this.Validate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Validate.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.Validate.Font = new System.Drawing.Font("Roboto", 10F);
            this.Validate.Image = ((System.Drawing.Image)(resources.GetObject("Validate.Image")));
            this.Validate.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Validate.Location = new System.Drawing.Point(543, 394);
            this.Validate.Name = "Validate";
            this.Validate.Size = new System.Drawing.Size(36, 36);
            this.Validate.TabIndex = 25;
            this.Validate.Text = "Validate";
            this.Validate.ThemeName = "Material";
            this.Validate.Click += new System.EventHandler(this.Validate_Click);
            // 
            // radGroupBox1
            // 
            this.radGroupBox1.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.radGroupBox1.Controls.Add(this.WhenLabel);
            this.radGroupBox1.Controls.Add(this.SelectFieldWhen);
            this.radGroupBox1.Controls.Add(this.WhenExpression);
            this.radGroupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.radGroupBox1.Font = new System.Drawing.Font("Roboto", 10F);
            this.radGroupBox1.HeaderMargin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.radGroupBox1.HeaderText = "                   this condition is true";
            this.radGroupBox1.Location = new System.Drawing.Point(0, 0);
            this.radGroupBox1.Name = "radGroupBox1";
            this.radGroupBox1.Size = new System.Drawing.Size(591, 191);
            this.radGroupBox1.TabIndex = 29;
            this.radGroupBox1.Text = "                   this condition is true";
            this.radGroupBox1.ThemeName = "Material";
            // 
            // WhenLabel
            // 
            this.WhenLabel.BackColor = System.Drawing.Color.MediumSeaGreen;
            this.WhenLabel.BorderVisible = true;
            this.WhenLabel.ForeColor = System.Drawing.Color.White;
            this.WhenLabel.Location = new System.Drawing.Point(25, 9);
            this.WhenLabel.Name = "WhenLabel";
            this.WhenLabel.Padding = new System.Windows.Forms.Padding(4);
            this.WhenLabel.Size = new System.Drawing.Size(52, 29);
            this.WhenLabel.TabIndex = 32;
            this.WhenLabel.Text = "When";
            this.WhenLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.WhenLabel.ThemeName = "Material";
            // 
            // SelectFieldWhen
            // 
            this.SelectFieldWhen.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.SelectFieldWhen.Font = new System.Drawing.Font("Roboto", 10F);
            this.SelectFieldWhen.Image = global::RenreLin.Admin.Properties.Resources.field_selector;
            this.SelectFieldWhen.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.SelectFieldWhen.Location = new System.Drawing.Point(532, 129);
            this.SelectFieldWhen.Name = "SelectFieldWhen";
            this.SelectFieldWhen.Size = new System.Drawing.Size(36, 36);
            this.SelectFieldWhen.TabIndex = 29;
            this.SelectFieldWhen.Text = "Select an Organizational Unit";
            this.SelectFieldWhen.ThemeName = "Material";
            this.SelectFieldWhen.Click += new System.EventHandler(this.SelectFieldWhen_Click);
            // 
            // ThenGroupBox
            // 
            this.ThenGroupBox.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.ThenGroupBox.Controls.Add(this.SelectOUThen);
            this.ThenGroupBox.Controls.Add(this.ThenLabel);
            this.ThenGroupBox.Controls.Add(this.SelectFieldThen);
            this.ThenGroupBox.Controls.Add(this.ThenExpression);
            this.ThenGroupBox.Font = new System.Drawing.Font("Roboto", 10F);
            this.ThenGroupBox.HeaderMargin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.ThenGroupBox.HeaderText = "                  return this value";
            this.ThenGroupBox.Location = new System.Drawing.Point(0, 184);
            this.ThenGroupBox.Name = "ThenGroupBox";
            this.ThenGroupBox.Size = new System.Drawing.Size(591, 183);
            this.ThenGroupBox.TabIndex = 30;
            this.ThenGroupBox.Text = "                  return this value";
            this.ThenGroupBox.ThemeName = "Material";
            // 
            // SelectOUThen
            // 
            this.SelectOUThen.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.SelectOUThen.Font = new System.Drawing.Font("Roboto", 10F);
            this.SelectOUThen.Image = ((System.Drawing.Image)(resources.GetObject("SelectOUThen.Image")));
            this.SelectOUThen.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.SelectOUThen.Location = new System.Drawing.Point(532, 130);
            this.SelectOUThen.Name = "SelectOUThen";
            this.SelectOUThen.Size = new System.Drawing.Size(36, 36);
            this.SelectOUThen.TabIndex = 26;
            this.SelectOUThen.Text = "Select an OU";
            this.SelectOUThen.ThemeName = "Material";
            this.SelectOUThen.Click += new System.EventHandler(this.SelectOUThen_Click);
            // 
            // ThenLabel
            // 
            this.ThenLabel.BackColor = System.Drawing.Color.MediumSeaGreen;
            this.ThenLabel.BorderVisible = true;
            this.ThenLabel.ForeColor = System.Drawing.Color.White;
            this.ThenLabel.Location = new System.Drawing.Point(25, 10);
            this.ThenLabel.Name = "ThenLabel";
            this.ThenLabel.Padding = new System.Windows.Forms.Padding(4);
            this.ThenLabel.Size = new System.Drawing.Size(48, 29);
            this.ThenLabel.TabIndex = 33;
            this.ThenLabel.Text = "Then";
            this.ThenLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.ThenLabel.ThemeName = "Material";
            // 
            // SelectFieldThen
            // 
            this.SelectFieldThen.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.SelectFieldThen.Font = new System.Drawing.Font("Roboto", 10F);
            this.SelectFieldThen.Image = global::RenreLin.Admin.Properties.Resources.field_selector;
            this.SelectFieldThen.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.SelectFieldThen.Location = new System.Drawing.Point(532, 130);
            this.SelectFieldThen.Name = "SelectFieldThen";
            this.SelectFieldThen.Size = new System.Drawing.Size(36, 36);
            this.SelectFieldThen.TabIndex = 29;
            this.SelectFieldThen.Text = "Select an Organizational Unit";
            this.SelectFieldThen.ThemeName = "Material";
            this.SelectFieldThen.Click += new System.EventHandler(this.SelectFieldThen_Click);
            // 
            // Help
            // 
            this.Help.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Help.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.Help.Font = new System.Drawing.Font("Roboto", 10F);
            this.Help.Image = global::RenreLin.Admin.Properties.Resources.help_green;
            this.Help.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Help.Location = new System.Drawing.Point(12, 447);
            this.Help.Name = "Help";
            this.Help.Size = new System.Drawing.Size(36, 36);
            this.Help.TabIndex = 31;
            this.Help.Text = "radButton2";
            this.Help.ThemeName = "Material";
            this.Help.Click += new System.EventHandler(this.Help_Click);
            // 
            // ConditionalExpressionWhenThen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(591, 495);
            this.Controls.Add(this.Help);
            this.Controls.Add(this.ThenGroupBox);
            this.Controls.Add(this.Validate);
            this.Controls.Add(this.radGroupBox1);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.Apply);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IconScaling = Telerik.WinControls.Enumerations.ImageScaling.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConditionalExpressionWhenThen";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Conditional Expression";
            this.ThemeName = "Material";
            this.Load += new System.EventHandler(this.ConditionalExpressionWhenThen_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ConditionsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WhenExpression)).EndInit();
            this.WhenExpression.ResumeLayout(false);
            this.WhenExpression.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radBreadCrumb1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ThenExpression)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Cancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Apply)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Validate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox1)).EndInit();
            this.radGroupBox1.ResumeLayout(false);
            this.radGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WhenLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SelectFieldWhen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ThenGroupBox)).EndInit();
            this.ThenGroupBox.ResumeLayout(false);
            this.ThenGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SelectOUThen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ThenLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SelectFieldThen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Help)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        public RenreLin.Models.Mapping Mapping { get; set; }

        public string When
        {
            get { return WhenExpression.Text; }
            set { WhenExpression.Text = value; }
        }

        public string Then
        {
            get { return ThenExpression.Text; }
            set { ThenExpression.Text = value; }
        }

        public bool AllowUserExpression { get; set; }

        public string SourceType { get; set; }

        public string TargetType { get; set; }

        private Telerik.WinControls.UI.RadTextBox WhenExpression;
        private Telerik.WinControls.UI.RadBreadCrumb radBreadCrumb1;
        private Telerik.WinControls.Themes.MaterialTheme materialTheme1;
        private Telerik.WinControls.UI.RadTextBox ThenExpression;
        private Telerik.WinControls.UI.RadButton Cancel;
        private Telerik.WinControls.UI.RadButton Apply;
        private Telerik.WinControls.UI.RadButton Validate;
        private Telerik.WinControls.UI.RadGroupBox radGroupBox1;
        private Telerik.WinControls.UI.RadButton SelectOUThen;
        private Telerik.WinControls.UI.RadGroupBox ThenGroupBox;
        private Telerik.WinControls.UI.RadButton SelectFieldWhen;
        private Telerik.WinControls.UI.RadButton SelectFieldThen;
        private Telerik.WinControls.UI.RadButton Help;
        private System.Windows.Forms.BindingSource ConditionsBindingSource;
        private Telerik.WinControls.UI.RadLabel WhenLabel;
        private Telerik.WinControls.UI.RadLabel ThenLabel;
    }
}
