namespace RenreLin.Admin
{
    partial class SourceOfTruthUpdateField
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SourceOfTruthUpdateField));
            this.Help = new Telerik.WinControls.UI.RadButton();
            this.SwitchToConditionalExpression = new Telerik.WinControls.UI.RadButton();
            this.Cancel = new Telerik.WinControls.UI.RadButton();
            this.Apply = new Telerik.WinControls.UI.RadButton();
            this.materialTheme1 = new Telerik.WinControls.Themes.MaterialTheme();
            this.Field = new Telerik.WinControls.UI.RadDropDownList();
            ((System.ComponentModel.ISupportInitialize)(this.Help)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SwitchToConditionalExpression)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Cancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Apply)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Field)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // Help
            // 
            this.Help.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Help.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.Help.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.Help.Image = global::RenreLin.Admin.Properties.Resources.help_green;
            this.Help.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Help.Location = new System.Drawing.Point(12, 111);
            this.Help.Name = "Help";
            this.Help.Size = new System.Drawing.Size(36, 36);
            this.Help.TabIndex = 33;
            this.Help.Text = "radButton2";
            this.Help.ThemeName = "Material";
            this.Help.Click += new System.EventHandler(this.Help_Click);
            // 
            // SwitchToConditionalExpression
            // 
            this.SwitchToConditionalExpression.AccessibleName = "";
            this.SwitchToConditionalExpression.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.SwitchToConditionalExpression.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this.SwitchToConditionalExpression.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.SwitchToConditionalExpression.Location = new System.Drawing.Point(65, 111);
            this.SwitchToConditionalExpression.Name = "SwitchToConditionalExpression";
            this.SwitchToConditionalExpression.Size = new System.Drawing.Size(189, 36);
            this.SwitchToConditionalExpression.TabIndex = 31;
            this.SwitchToConditionalExpression.Text = "Conditional Expression";
            this.SwitchToConditionalExpression.ThemeName = "Material";
            this.SwitchToConditionalExpression.Click += new System.EventHandler(this.SwitchToConditionalExpression_Click);
            // 
            // Cancel
            // 
            this.Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.Cancel.Location = new System.Drawing.Point(406, 111);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(94, 36);
            this.Cancel.TabIndex = 32;
            this.Cancel.Text = "Cancel";
            this.Cancel.ThemeName = "Material";
            // 
            // Apply
            // 
            this.Apply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Apply.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Apply.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.Apply.Location = new System.Drawing.Point(306, 111);
            this.Apply.Name = "Apply";
            this.Apply.Size = new System.Drawing.Size(94, 36);
            this.Apply.TabIndex = 30;
            this.Apply.Text = "Apply";
            this.Apply.ThemeName = "Material";
            this.Apply.Click += new System.EventHandler(this.Apply_Click);
            // 
            // Field
            // 
            this.Field.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.Field.DisplayMember = "DisplayName";
            this.Field.DropDownAnimationEnabled = true;
            this.Field.DropDownHeight = 124;
            this.Field.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.Field.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.Field.ItemHeight = 21;
            this.Field.Location = new System.Drawing.Point(22, 27);
            this.Field.Margin = new System.Windows.Forms.Padding(4);
            this.Field.Name = "Field";
            this.Field.Size = new System.Drawing.Size(378, 36);
            this.Field.TabIndex = 34;
            this.Field.ThemeName = "Material";
            this.Field.ValueMember = "Path";
            this.Field.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.Field_SelectedIndexChanged);
            // 
            // SourceOfTruthUpdateField
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(512, 159);
            this.Controls.Add(this.Field);
            this.Controls.Add(this.Help);
            this.Controls.Add(this.SwitchToConditionalExpression);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.Apply);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SourceOfTruthUpdateField";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "TALMENEX Target Field";
            this.ThemeName = "Material";
            this.Load += new System.EventHandler(this.SourceOfTruthField_Load);
            ((System.ComponentModel.ISupportInitialize)(this.Help)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SwitchToConditionalExpression)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Cancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Apply)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Field)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Telerik.WinControls.UI.RadButton Help;
        public Telerik.WinControls.UI.RadButton SwitchToConditionalExpression;
        private Telerik.WinControls.UI.RadButton Cancel;
        private Telerik.WinControls.UI.RadButton Apply;
        private Telerik.WinControls.Themes.MaterialTheme materialTheme1;
        private Telerik.WinControls.UI.RadDropDownList Field;
    }
}
